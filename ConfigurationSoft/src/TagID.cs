namespace ConfigurationSoft
{
    /// <summary>
    /// Language-table keys of the equipment import dialog (Dialog_ImportFromScan). They follow the
    /// System tab's numbering (20101 to 20106 for its tabs, 2012x, 2013x, 2014x for its screens)
    /// in the block of equipment registration, and differ from every N8000.TagID value because
    /// both are cases of one switch.
    /// </summary>
    public enum TagID
    {
        ImportEquipmentList = 20111,
        RegistedNow,
        ScanResult,
        AdditionalExplanation,
        Import,
    }
}

namespace ConfigurationSoft
{
    /// <summary>
    /// Keys of the texts in configurationsoft_&lt;language&gt;.lng that more than one screen reads
    /// by name. OK and the IP address label carry the keys the other screens use for them (51,
    /// 40004).
    /// </summary>
    public enum LNG_CODE
    {
        cmnOK = 51,
        cmnCommIPAddress = 40004,
        cmnSystemName = 40020,
        cmnPassword = 40021,
        dlgConnectionUnauthorizedTitle = 13001,
        dlgConnectionUnauthorizedExplanation = 13002,
    }
}

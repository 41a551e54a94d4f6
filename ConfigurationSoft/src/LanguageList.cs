namespace ConfigurationSoft
{
    /// <summary>
    /// Language-table keys named by screen.
    /// </summary>
    public static class LanguageList
    {
        /// <summary>
        /// System function settings. 20151 to 20165 are the keys the print view gives the same
        /// captions (PrintImage m_20151 "Response Mode" to m_20165 "Time Signal"); the rest follow
        /// on in the same order.
        /// </summary>
        public enum EquipmentFunctionSettings
        {
            EfGr = 20151,
            EfInputMode,
            EfOutMode,
            EfGrTimeAdjust,
            EfGrSummerTime,
            EfSTimeAdjust,
            EfGrSTime,
            EfGrETime,
            EfClkSync,
            EfPWord,
            EfGrPass,
            EfBtnSysPass,
            EfBtnMtrPass,
            EfListMasterClock,
            EfListTimeSignal,
            EfMonth,
            EfWeek,
            EfDay,
            EfTime,
            EfListNTPclient,
            EfGrNTPSet,
            EfNTPsvrAddr,
            EfNTPsvrPort,
            EfNTPsyncTime,
        }

        /// <summary>
        /// Column captions of an equipment list (PrintImage m_40001 "Name", m_40002 "Type").
        /// </summary>
        public enum eq_list_system_name
        {
            EqName = 40001,
            EqType = 40002,
        }
    }
}

/*
 * Holds only constant strings and no logic, so the cfg reader must supply the matching itself.
 * Because tokens are upper-cased before they are compared, every value here is written in
 * capitals; a constant with lower-case letters could never equal an upper-cased token. Renaming a
 * value changes which cfg word is recognised, while renaming a constant changes only the code that
 * refers to it.
 */
namespace ConfigurationSoft
{
    /// <summary>
    /// Words of the cfg file, compared after ToUpper: the keys of [station_attribute], the values
    /// of [function], [bgm] and [station_attribute], and the separators.
    /// </summary>
    public static class Define
    {
        /// <summary>
        /// One of the two separators; it is a single character, so it can be compared as a plain
        /// string.
        /// </summary>
        public const string EQUAL = "=";
        /// <summary>
        /// Same character as the one that splits the "id:x" pairs, such as the AF ext_ctrl_id
        /// column.
        /// </summary>
        public const string COLON = ":";
        /// <summary>
        /// ENABLE, ON and MANUAL are values, not keys, and sit among the keys only for convenience.
        /// </summary>
        public const string ENABLE = "ENABLE";
        public const string ON = "ON";
        public const string MANUAL = "MANUAL";
        public const string STA_ID = "STA_ID";
        public const string STA_TYPE = "STA_TYPE";
        public const string REC_ID = "REC_ID";
        public const string DOOR_REMOTE = "DOOR_REMOTE";
        public const string CALLING_NO = "CALLING_NO";
        public const string CALLED_NO = "CALLED_NO";
        public const string GR_MEMBER = "GR_MEMBER";
        public const string MON_GRP = "MON_GRP";
        /// <summary>
        /// STA1 through STA15 are fifteen numbered keys, each declared as its own constant, so a
        /// sixteenth would need a new line here.
        /// </summary>
        public const string STA1 = "STA1";
        public const string STA2 = "STA2";
        public const string STA3 = "STA3";
        public const string STA4 = "STA4";
        public const string STA5 = "STA5";
        public const string STA6 = "STA6";
        public const string STA7 = "STA7";
        public const string STA8 = "STA8";
        public const string STA9 = "STA9";
        public const string STA10 = "STA10";
        public const string STA11 = "STA11";
        public const string STA12 = "STA12";
        public const string STA13 = "STA13";
        public const string STA14 = "STA14";
        public const string STA15 = "STA15";
        /// <summary>
        /// The IS_ keys below are read as switches, with ENABLE or ON as their set values.
        /// </summary>
        public const string IS_ENABLE_PAG = "IS_ENABLE_PAG";
        public const string IS_ENABLE_EMERG_PAG = "IS_ENABLE_EMERG_PAG";
        public const string IS_ENABLE_CTRL = "IS_ENABLE_CTRL";
        public const string IS_ENABLE_MONITOR = "IS_ENABLE_MONITOR";
        public const string DOOR_STA_TIMER = "DOOR_STA_TIMER";
        public const string IS_ENABLE_EMERG_CALL = "IS_ENABLE_EMERG_CALL";
        public const string IS_TRIGGER_SETTING = "IS_TRIGGER_SETTING";
        public const string RECEIPT_MODE = "RECEIPT_MODE";
        public const string AUTO_CALLSIG = "AUTO_CALLSIG";
        public const string MANUAL_CALLSIG = "MANUAL_CALLSIG";
        public const string PRIORITY_CALL_LEVEL = "PRIORITY_CALL_LEVEL";
        public const string SECOND_CALL_LEVEL = "SECOND_CALL_LEVEL";
        public const string THIRD_CALL_LEVEL = "THIRD_CALL_LEVEL";
        public const string MIC_LEVEL = "MIC_LEVEL";
        public const string SP_LEVEL = "SP_LEVEL";
        public const string SIG_LEVEL = "SIG_LEVEL";
        public const string PRIORITY_STA = "PRIORITY_STA";
        public const string PRIORITY_LIM = "PRIORITY_LIM";
        public const string MON_TIME = "MON_TIME";
        public const string MON_ALERT = "MON_ALERT";
        public const string REC_MODE = "REC_MODE";
        public const string IS_RESTRICTION = "IS_RESTRICTION";
        public const string ACTIVATION_CODE = "ACTIVATION_CODE";
        public const string IS_LONG_PRESS = "IS_LONG_PRESS";
    }
}

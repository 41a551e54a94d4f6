using System;

namespace ConfigurationSoft.Systems.SX2000
{
    /// <summary>
    /// 入力詳細情報を表すクラス
    /// </summary>
    public class CInputInfo
    {
        /// <summary>
        /// Mode(OFF or ON)
        /// </summary>
        public CIN_MODE Mode
        {
            get;
            set;
        }

        /// <summary>
        /// Text
        /// </summary>
        public String Name
        {
            get;
            set;
        }

        /// <summary>
        /// Pattern number
        /// </summary>
        public Int32 PatternNo
        {
            get;
            set;
        }

        /// <summary>
        /// Counter Pattern Number
        /// </summary>
        public Int32 COutPatternNo
        {
            get;
            set;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CInputInfo()
        {
            // Defaults mark an input as unset: empty label, mode OTHER rather than OFF or ON, and
            // -1 for both pattern numbers so no real pattern is linked until one is assigned.
            this.Name = String.Empty;
            this.Mode = CIN_MODE.OTHER;
            this.PatternNo = -1;
            this.COutPatternNo = -1;
        }
    }
}

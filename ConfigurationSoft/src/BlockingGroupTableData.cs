/*
 * Carries one row of the blocking group table. Every identity and display field is fixed by the
 * constructor through private setters, so only BlockNo can change afterwards. Each assignment to
 * BlockNo raises ChangeParameterEvent with the column name "block_gr_no" and the row itself, which
 * a subscriber can use to find the data row to update.
 */
using System;

namespace ConfigurationSoft {
    /// <summary>
    /// One row of the blocking group table: a station, audio line or contact with its blocking
    /// group number.
    /// </summary>
    public class BlockingGroupTableData {
        /// <summary>
        /// Backing value for BlockNo. The constructor sets this field directly, so building a row
        /// raises no change event.
        /// </summary>
        private short m_blockNo;

        /// <summary>
        /// 再設定発生時イベント宣言
        /// </summary>
        public event Action<string, BlockingGroupTableData> ChangeParameterEvent;

        /// <summary>
        /// This shorter form passes false for flagBgColor and forwards every other argument
        /// unchanged.
        /// </summary>
        public BlockingGroupTableData(string pk, int id, int exID, string exType, string exName, int link, int staNo, string staName, int digits, short blockNo)
            : this(pk, id, exID, exType, exName, link, staNo, staName, false, digits, blockNo) {
        }

        public BlockingGroupTableData(string pk, int id, int exID, string exType, string exName, int link, int staNo, string staName, bool flagBgColor, int digits, short blockNo) {
            PK = pk;
            ID = id;
            ExID = exID;
            ExType = exType;
            ExName = exName;
            Link = link;
            StaNo = staNo;
            StaName = staName;
            FlagBgColor = flagBgColor;
            Digits = digits;
            m_blockNo = blockNo;
        }

        public string PK { get; private set; }
        public int ID { get; private set; }
        public int ExID { get; private set; }
        public string ExType { get; private set; }
        public string ExName { get; private set; }
        public int Link { get; private set; }
        public int StaNo { get; private set; }
        public string StaName { get; private set; }
        public bool FlagBgColor { get; private set; }
        public int Digits { get; private set; }

        /// <summary>
        /// ブロックグループ番号; a new value is reported with kind "block_gr_no".
        /// </summary>
        public short BlockNo {
            get { return m_blockNo; }
            set {
                m_blockNo = value;
                // The event fires on every assignment, even when the new value equals the old one.
                // With no subscriber the value is only stored.
                if (ChangeParameterEvent != null) {
                    ChangeParameterEvent("block_gr_no", this);
                }
            }
        }
    }
}

using System;

namespace ConfigurationSoft {
    /// <summary>
    /// One row of the blocking table: a group-call number or a paging number with its 31 flags,
    /// one per blocking group (grp1 to grp31 of the BlockingGroup and BlockingPaging rows).
    /// </summary>
    public class BlockingToTableData {

        // 値変更通知
        public event Action<String, BlockingToTableData> ChangeParameterEvent;

        public BlockingToTableData(string name, int no, bool[] blockInfo)
            : this(name, no, false, blockInfo) {
        }

        public BlockingToTableData(string name, int no, bool flagBgColor, bool[] blockInfo) {
            Name = name;
            No = no;
            FlagBgColor = flagBgColor;
            BlockInfo = blockInfo;
        }

        public string Name { get; private set; }

        public int No { get; private set; }

        public bool FlagBgColor { get; private set; }

        /// <summary>
        /// Flags of groups 1 to 31 at indices 0 to 30.
        /// </summary>
        public bool[] BlockInfo { get; private set; }
    }
}

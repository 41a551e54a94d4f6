/*
 * Holds line-number choices for a combo box as an observable list of exchange ID and line number
 * pairs. Adding or clearing items raises collection change notifications, so a bound control
 * follows the list.
 */
using System.Collections.ObjectModel;

namespace ConfigurationSoft
{
    /// <summary>
    /// コンボボックスにバインディングするオブジェクト。
    /// </summary>
    public class LineNoSelectionBindSource : ObservableCollection<LineNoSelectionBindData>
    {
        /// <summary>
        /// コンボボックスに設定する項目を追加する。
        /// </summary>
        /// <param name="exID"></param>
        /// <param name="lineNo"></param>
        public void AddData(int exID, int lineNo)
        {
            // Each call appends a new item, so adding the same pair twice lists it twice.
            LineNoSelectionBindData dat = new LineNoSelectionBindData(exID, lineNo);
            Add(dat);
        }

        public void ClearData()
        {
            Clear();
        }
    }

    /// <summary>
    /// コンボボックスに設定する項目。
    /// </summary>
    public class LineNoSelectionBindData
    {
        /// <summary>
        /// Read-only from outside; the constructor sets it once.
        /// </summary>
        public int ExID { get; private set; }

        public int ExLineNo { get; private set; }

        public LineNoSelectionBindData(int exID, int lineNo)
        {
            ExID = exID;
            ExLineNo = lineNo;
        }
    }
}

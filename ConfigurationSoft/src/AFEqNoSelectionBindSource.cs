/*
 * Holds the AF unit numbers that a combo box offers. AddData wraps each short in an
 * AFEqNoSelectionBindData item and appends it, and the collection's change notifications then
 * update the bound box.
 */
using System.Collections.ObjectModel;

namespace ConfigurationSoft
{
    /// <summary>
    /// コンボボックスにバインディングするオブジェクト。(録音先AFの装置番号)
    /// </summary>
    public class AFEqNoSelectionBindSource : ObservableCollection<AFEqNoSelectionBindData>
    {
        /// <summary>
        /// コンボボックスに設定する項目を追加する。
        /// </summary>
        /// <param name="afEqNo">AFの装置番号(ex_id)</param>
        public void AddData(short afEqNo)
        {
            // Duplicates are not checked, so adding the same number twice lists it twice.
            Add(new AFEqNoSelectionBindData(afEqNo));
        }
    }

    /// <summary>
    /// コンボボックスに設定する項目。
    /// </summary>
    public class AFEqNoSelectionBindData
    {
        public AFEqNoSelectionBindData(short afEqNo)
        {
            AFEqNo = afEqNo;
        }

        public short AFEqNo { get; set; }
    }
}

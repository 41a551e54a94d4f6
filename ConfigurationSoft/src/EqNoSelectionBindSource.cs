/*
 * Collects equipment numbers for a combo box as an ObservableCollection, so each AddData or
 * ClearData raises change notifications that refresh bound controls.
 */
using System.Collections.ObjectModel;

namespace ConfigurationSoft
{
    /// <summary>
    /// コンボボックスにバインディングするオブジェクト(機器番号)。
    /// </summary>
    public class EqNoSelectionBindSource : ObservableCollection<EqNoSelectionBindData>
    {
        /// <summary>
        /// コンボボックスに設定する項目を追加する。
        /// </summary>
        /// <param name="eqNo">機器番号</param>
        public void AddData(short eqNo)
        {
            Add(new EqNoSelectionBindData(eqNo));
        }

        public void ClearData()
        {
            Clear();
        }
    }

    /// <summary>
    /// コンボボックスに設定する項目。
    /// </summary>
    public class EqNoSelectionBindData
    {
        public EqNoSelectionBindData(short eqNo)
        {
            EqNo = eqNo;
        }

        /// <summary>
        /// Set only in the constructor, so an item's number never changes once it is added.
        /// </summary>
        public short EqNo { get; private set; }
    }
}

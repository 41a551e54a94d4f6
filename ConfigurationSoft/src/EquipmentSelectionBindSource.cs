using System.Collections;
using System.Collections.ObjectModel;
using System.Data;

namespace ConfigurationSoft
{
    /// <summary>
    /// コンボボックスにバインディングするオブジェクト。
    /// </summary>
    public class EquipmentSelectionBindSource : ObservableCollection<EquipmentSelectionBindData>
    {
        /// <summary>
        /// コンボボックスに設定する項目を追加する。
        /// </summary>
        /// <param name="eqNo">WX-800D番号</param>
        /// <param name="eqName">WX-800D名称</param>
        public void AddData(int eqNo, string eqName)
        {
            // Each entry pairs the number with its display name; AddData does not check for a
            // repeated number, so duplicates show twice.
            EquipmentSelectionBindData dat = new EquipmentSelectionBindData(eqNo, eqName);
            Add(dat);
        }

        /// <summary>
        /// Adds every equipment of one system, by number, as the selection dialogs list them.
        /// </summary>
        public void AddSystemEquipment(ConfigDataSet db, string systemName)
        {
            foreach (DataRow row in db.Equipment.Select("system_name = '" + (systemName ?? "").Replace("'", "''") + "'", "ex_id"))
            {
                AddData((short)row["ex_id"], row["ex_name"].ToString());
            }
        }

        /// <summary>
        /// The numbers (ex_id) of the items that selectedItems holds, in list order.
        /// </summary>
        public ObservableCollection<short> GetSelectedEquipmentNo(IList selectedItems)
        {
            ObservableCollection<short> selectedEquipmentNo = new ObservableCollection<short>();
            foreach (EquipmentSelectionBindData item in this)
            {
                if (selectedItems.Contains(item))
                {
                    selectedEquipmentNo.Add((short)item.EqNo);
                }
            }
            return selectedEquipmentNo;
        }

        /// <summary>
        /// Clearing raises a single reset notice, so a bound box empties at once.
        /// </summary>
        public void ClearData()
        {
            Clear();
        }
    }

    /// <summary>
    /// コンボボックスに設定する項目。
    /// </summary>
    public class EquipmentSelectionBindData
    {
        /// <summary>
        /// WX-800D番号。
        /// </summary>
        private int m_eqNo;

        /// <summary>
        /// WX-800D名称。
        /// </summary>
        private string m_eqName; 
        
        /// <summary>
        /// Both values are stored as given; a null name is kept and shows as blank.
        /// </summary>
        public EquipmentSelectionBindData(int eqNo, string eqName)
	    {
            EqNo = eqNo;
            EqName = eqName;
	    }

        public int EqNo
        {
            get { return m_eqNo; }
            set { m_eqNo = value; }
        }

        public string EqName
        {
            get { return m_eqName; }
            set { m_eqName = value; }
        }
    }
}

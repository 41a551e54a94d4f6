using System.Collections.ObjectModel;
using System.Data;
using System.Windows;

namespace ConfigurationSoft
{
    /// <summary>
    /// Lists the equipment of one system by number and name, for the menu's communication jobs
    /// to choose which equipment they talk to.
    /// </summary>
    public partial class Dialog_ConnectEquipmentSelection : Window
    {
        private EquipmentSelectionBindSource m_eqSelectionBindSource;

        /// <param name="isAllSelected">true: every equipment starts selected</param>
        public Dialog_ConnectEquipmentSelection(ConfigDataSet db, string systemName, bool isAllSelected)
        {
            this.InitializeComponent();

            this.m_eqSelectionBindSource = new EquipmentSelectionBindSource();
            foreach (DataRow row in db.Equipment.Select("system_name = '" + EscapeFilterValue(systemName) + "'", "ex_id"))
            {
                this.m_eqSelectionBindSource.AddData((short)row["ex_id"], row["ex_name"].ToString());
            }
            this.listEquipment.ItemsSource = this.m_eqSelectionBindSource;
            if (isAllSelected)
            {
                this.listEquipment.SelectAll();
            }
        }

        /// <summary>
        /// The numbers (ex_id) of the selected equipment, in list order.
        /// </summary>
        public ObservableCollection<short> GetSelectedEquipmentNo()
        {
            ObservableCollection<short> selectedEquipmentNo = new ObservableCollection<short>();
            foreach (EquipmentSelectionBindData item in this.m_eqSelectionBindSource)
            {
                if (this.listEquipment.SelectedItems.Contains(item))
                {
                    selectedEquipmentNo.Add((short)item.EqNo);
                }
            }
            return selectedEquipmentNo;
        }

        public void InitLanguage(Dictionary.LanguageData lngData)
        {
            if (lngData != null)
            {
                foreach (int key in lngData.LngList.GetKeyList())
                {
                    switch (key)
                    {
                        case (int)LNG_CODE.cmnOK:
                            this.btnOK.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 52:
                            this.btnCancel.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                    }
                }
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}

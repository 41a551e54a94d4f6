using System.Collections.ObjectModel;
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
            this.m_eqSelectionBindSource.AddSystemEquipment(db, systemName);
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
            return this.m_eqSelectionBindSource.GetSelectedEquipmentNo(this.listEquipment.SelectedItems);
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
    }
}

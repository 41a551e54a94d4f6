/*
 * Records export choices without writing anything. The caller reads the two check box getters and
 * the selected equipment numbers after a true dialog result, then does the export itself.
 */
using System.Collections.ObjectModel;
using System.Windows;

namespace ConfigurationSoft
{
    /// <summary>
    /// Chooses what Export writes: the system's .pi8 file, a .cfg file for each selected
    /// equipment, or both.
    /// </summary>
    public partial class Dialog_ExportFileSelection : Window
    {
        private EquipmentSelectionBindSource m_eqSelectionBindSource;

        /// <param name="isAllSelected">true: every equipment starts selected</param>
        public Dialog_ExportFileSelection(ConfigDataSet db, string systemName, bool isAllSelected)
        {
            this.InitializeComponent();

            // The bind source is kept in a field because GetSelectedEquipmentNo maps the list's
            // selected items back to equipment numbers through it.
            this.m_eqSelectionBindSource = new EquipmentSelectionBindSource();
            this.m_eqSelectionBindSource.AddSystemEquipment(db, systemName);
            this.listEquipment.ItemsSource = this.m_eqSelectionBindSource;
            // SelectAll runs after ItemsSource is set, so there are items to select; with false,
            // nothing starts selected.
            if (isAllSelected)
            {
                this.listEquipment.SelectAll();
            }
        }

        public bool GetSelection_pi8()
        {
            // IsChecked is a nullable bool, so comparing with true turns both unchecked and the
            // null indeterminate state into false.
            return this.chkPI8.IsChecked == true;
        }

        public bool GetSelection_cfg()
        {
            return this.chkCfg.IsChecked == true;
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

        /// <summary>
        /// Setting DialogResult closes the window; the choices are read afterwards through the
        /// getters.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
    }
}

/*
 * Edits the contact channels of one unit. Initialization puts the unit's Contact rows, filtered by
 * system and id and sorted by ch, into the channel combo box. Selecting a channel fills five
 * equipment boxes from the Contact columns named in their Tag, turning stored "id:x" values into
 * "ex_id:x". When a box loses focus, its text is converted back, written to the selected row and
 * shown again as stored. The page stays disabled while the unit has no contacts.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using Dictionary;
using N8000;

namespace ConfigurationSoft
{
    /// <summary>
    /// ContactInputSettings.xaml の相互作用ロジック
    /// Lists the unit's Contact rows by ch; the selected row is the DataContext of the detail
    /// boxes. The equipment references (Tag = column) are stored as "id:x" and shown as
    /// "ex_id:x".
    /// </summary>
    public partial class ContactInputSettings : UserControl
    {
        /// <summary>
        /// Each box's Tag holds a Contact column name, and the two handlers below read and write
        /// that column through it.
        /// </summary>
        private TextBox[] m_equipmentNoBoxes;

        public ContactInputSettings()
        {
            InitializeComponent();
            m_equipmentNoBoxes = new TextBox[] { InputSignalNo, BridgeEOut, RemoteStn, DirectMaster, DirectStn };
        }

        public ConfigDataSet DB { get; set; }
        public string SystemName { get; set; }
        /// <summary>
        /// The getter is private and this value is read only on Loaded, so it must be set before
        /// the control loads.
        /// </summary>
        public int ID { private get; set; }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Initialization(ID);
        }

        public void InitLanguage(LanguageData lngData)
        {
            if (lngData == null) return;
            foreach (int key in lngData.LngList.GetKeyList())
            {
                switch (key)
                {
                    case 22105: // the caption of the tab that holds this page
                        grpContactInput.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                }
            }
        }

        public void Initialization(int id)
        {
            LayoutRoot.IsEnabled = false;
            // Quotes in SystemName are doubled so the filter string stays valid. A null name
            // matches rows whose system_name is empty.
            DataView contacts = new DataView(DB.Contact, "system_name = '" + (SystemName ?? "").Replace("'", "''") + "' and id = " + id, "ch", DataViewRowState.CurrentRows);
            ComboBoxCh.ItemsSource = contacts;
            if (contacts.Count != 0)
            {
                // Setting the index raises SelectionChanged, which fills the equipment boxes.
                ComboBoxCh.SelectedIndex = 0;
                LayoutRoot.IsEnabled = true;
            }
        }

        private void ComboBoxCh_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView contact = ComboBoxCh.SelectedItem as DataRowView;
            foreach (TextBox box in m_equipmentNoBoxes)
            {
                // With no selected channel, every box is cleared.
                box.Text = contact == null ? "" : ToExIDAndNo(contact[(string)box.Tag].ToString());
            }
        }

        private void EquipmentNo_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox box = (TextBox)sender;
            DataRowView contact = ComboBoxCh.SelectedItem as DataRowView;
            if (contact != null)
            {
                // Text that cannot be converted stores an empty string, so the redisplay shows the
                // box empty. For example, "5:2" with no unit numbered 5 clears the column.
                contact.Row[(string)box.Tag] = ToIDAndNo(box.Text);
                box.Text = ToExIDAndNo(contact.Row[(string)box.Tag].ToString());
            }
        }

        /// <summary>"id:x" to "ex_id:x"; "" when nothing is set.</summary>
        private string ToExIDAndNo(string idAndNo)
        {
            stEquipmentAndSomeNo eq = new CommonFunctions().GetEquipmentAndNoFromStringWithID(idAndNo, DB.Equipment, SystemName);
            int colon = idAndNo.IndexOf(':');
            // For example, stored "12:3" whose unit id 12 has number 4 shows "4:3". An empty
            // value, one without a colon, or an unresolved id shows "".
            return (eq.equipment > 0 && colon != -1) ? eq.equipment.ToString() + idAndNo.Substring(colon) : "";
        }

        /// <summary>"ex_id:x" to "id:x", as the cfg importer stores it; "" when ex_id is unknown.</summary>
        private string ToIDAndNo(string exIdAndNo)
        {
            int colon = exIdAndNo.IndexOf(':');
            short exId;
            // The part from the colon onward is copied as typed, without any check.
            if (colon != -1 && short.TryParse(exIdAndNo.Substring(0, colon), out exId))
            {
                short id = new CommonFunctions().EquipmentNotoIDConverter(exId, DB.Equipment, SystemName);
                // A result of -1 means no unit in this system has that number.
                if (id != -1)
                {
                    return id.ToString() + exIdAndNo.Substring(colon);
                }
            }
            return "";
        }
    }
}

/*
 * Edits the contact outputs of one unit. The channel combo box lists the unit's Contact rows
 * sorted by ch. ShowSurveillance fills two boxes from the selected row, turning stored unit ids
 * into unit numbers. When either box loses focus, its text is turned back into ids and written to
 * the row, and ShowSurveillance runs again, so both boxes then show the stored values.
 * network_surveillance is a single short, while line_surveillance is an "id:x" string. In both, a
 * unit id of 0 is passed through in either direction without lookup.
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
    /// ContactOutputSettings.xaml の相互作用ロジック
    /// Lists the unit's Contact rows by ch; the selected row is the DataContext of the detail
    /// boxes. network_surveillance holds an equipment id (0 and -1 as they are) and
    /// line_surveillance "id:x" ("0:x" as it is); both are shown with the ex_id, as the cfg
    /// importer reads them.
    /// </summary>
    public partial class ContactOutputSettings : UserControl
    {
        public ContactOutputSettings()
        {
            InitializeComponent();
        }

        public ConfigDataSet DB { get; set; }
        public string SystemName { get; set; }
        public int ID { private get; set; }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The value comes from the write-only ID property, so it must be set before the
            // control loads.
            Initialization(ID);
        }

        public void InitLanguage(LanguageData lngData)
        {
            if (lngData == null) return;
            foreach (int key in lngData.LngList.GetKeyList())
            {
                switch (key)
                {
                    case 22106: // the caption of the tab that holds this page
                        grpContactOutput.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                }
            }
        }

        public void Initialization(int id)
        {
            LayoutRoot.IsEnabled = false;
            // Quotes in SystemName are doubled so the filter stays valid. The view is sorted by
            // ch.
            DataView contacts = new DataView(DB.Contact, "system_name = '" + (SystemName ?? "").Replace("'", "''") + "' and id = " + id, "ch", DataViewRowState.CurrentRows);
            ComboBoxCh.ItemsSource = contacts;
            if (contacts.Count != 0)
            {
                // Setting the index raises SelectionChanged, which runs ShowSurveillance.
                ComboBoxCh.SelectedIndex = 0;
                LayoutRoot.IsEnabled = true;
            }
        }

        private void ComboBoxCh_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ShowSurveillance();
        }

        private void ShowSurveillance()
        {
            DataRowView contact = ComboBoxCh.SelectedItem as DataRowView;
            // Both boxes are cleared first, so a negative id or an unresolved line value leaves
            // them empty.
            NetSurveillance.Text = "";
            LineSurveillance.Text = "";
            if (contact != null)
            {
                CommonFunctions cf = new CommonFunctions();
                short net = (short)contact.Row["network_surveillance"];
                // Cases: 0 shows "0", a positive id shows its unit number, and -1 or any other
                // negative value shows nothing.
                if (net == 0)
                {
                    NetSurveillance.Text = "0";
                }
                else if (net > 0)
                {
                    NetSurveillance.Text = cf.IDtoEquipmentNoConverter(net, DB.Equipment, SystemName).ToString();
                }

                string line = contact.Row["line_surveillance"].ToString();
                int colon = line.IndexOf(':');
                // A "0:" prefix is shown as stored, with no lookup. For example, "0:5" stays
                // "0:5", while "7:5" shows the number of unit id 7 followed by ":5".
                if (line.StartsWith("0:"))
                {
                    LineSurveillance.Text = line;
                }
                else if (colon != -1)
                {
                    stEquipmentAndSomeNo eq = cf.GetEquipmentAndNoFromStringWithID(line, DB.Equipment, SystemName);
                    // An id that resolves to no unit leaves the box empty.
                    if (eq.equipment > 0)
                    {
                        LineSurveillance.Text = eq.equipment.ToString() + line.Substring(colon);
                    }
                }
            }
        }

        private void NetSurveillance_LostFocus(object sender, RoutedEventArgs e)
        {
            DataRowView contact = ComboBoxCh.SelectedItem as DataRowView;
            if (contact != null)
            {
                short exId;
                // Text that does not parse as a short, including empty text, stores -1, which
                // ShowSurveillance then shows as empty.
                if (!short.TryParse(NetSurveillance.Text, out exId))
                {
                    contact.Row["network_surveillance"] = (short)-1;
                }
                else if (exId == 0)
                {
                    contact.Row["network_surveillance"] = exId;
                }
                else
                {
                    // Any other number, including a negative one, goes through the converter, and
                    // its result is stored as it comes back.
                    contact.Row["network_surveillance"] = new CommonFunctions().EquipmentNotoIDConverter(exId, DB.Equipment, SystemName);
                }
                ShowSurveillance();
            }
        }

        private void LineSurveillance_LostFocus(object sender, RoutedEventArgs e)
        {
            DataRowView contact = ComboBoxCh.SelectedItem as DataRowView;
            if (contact != null)
            {
                string value = "";
                int colon = LineSurveillance.Text.IndexOf(':');
                short exId;
                // For example, "3:2" where unit number 3 has id 9 stores "9:2", and "0:2" stores
                // "0:2". Text without a colon or with a non-numeric prefix stores "".
                if (colon != -1 && short.TryParse(LineSurveillance.Text.Substring(0, colon), out exId))
                {
                    short id = exId == 0 ? exId : new CommonFunctions().EquipmentNotoIDConverter(exId, DB.Equipment, SystemName);
                    if (id != -1)
                    {
                        value = id.ToString() + LineSurveillance.Text.Substring(colon);
                    }
                }
                // The value is stored even when empty, so unreadable text clears the column.
                contact.Row["line_surveillance"] = value;
                ShowSurveillance();
            }
        }
    }
}

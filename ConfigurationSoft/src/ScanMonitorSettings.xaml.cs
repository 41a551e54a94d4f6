/*
 * Edits the scan monitor groups of one station line. Initialization filters Station and
 * ScanMonitorGroup by system name, id and line. The first station row becomes the DataContext of
 * the monitor group box, and the group rows, sorted by group_no, fill the combo. Choosing a group
 * fills the sixteen boxes with station numbers converted from the stored "id:line_no" text.
 * Leaving a box converts its number back and redisplays what was stored. The page stays disabled
 * unless a Station row matches.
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
    /// ScanMonitorSettings.xaml の相互作用ロジック
    /// One station line (ID and Line): its Station row is the DataContext of the monitor boxes,
    /// and its ScanMonitorGroup rows are chosen by group_no. The 16 members (Tag = column) are
    /// shown as sta_no and stored as "id:line_no", as the cfg importer stores them.
    /// </summary>
    public partial class ScanMonitorSettings : UserControl
    {
        /// <summary>
        /// The member boxes in column order. Each Tag must hold a ScanMonitorGroup column name,
        /// since both handlers index the group row with it.
        /// </summary>
        private TextBox[] m_boxes;

        public ScanMonitorSettings()
        {
            InitializeComponent();
            m_boxes = new TextBox[] { MonGrpSta1, MonGrpSta2, MonGrpSta3, MonGrpSta4, MonGrpSta5, MonGrpSta6, MonGrpSta7, MonGrpSta8, MonGrpSta9, MonGrpSta10, MonGrpSta11, MonGrpSta12, MonGrpSta13, MonGrpSta14, MonGrpSta15, MonGrpSta16 };
        }

        public ConfigDataSet DB { get; set; }
        public string SystemName { get; set; }
        /// <summary>
        /// ID and Line are read only when the control loads. Later changes take effect only through
        /// a direct call to Initialization.
        /// </summary>
        public int ID { private get; set; }
        public int Line { private get; set; }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Initialization(ID, Line);
        }

        public void InitLanguage(LanguageData lngData)
        {
            if (lngData == null) return;
            foreach (int key in lngData.LngList.GetKeyList())
            {
                switch (key)
                {
                    case 24105: // the caption of the tab that holds this page
                        grpScanMonitor.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 40016:
                        tbStaNo.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                }
            }
        }

        public void Initialization(int id, int line)
        {
            // Disabled first, so a line with no Station row leaves the page locked.
            LayoutRoot.IsEnabled = false;
            // Single quotes in the system name are doubled so the filter expression stays valid.
            // The id and line are numbers and go in unquoted.
            string filter = "system_name = '" + (SystemName ?? "").Replace("'", "''") + "' and id = " + id + " and line_no = " + line;
            DataView station = new DataView(DB.Station, filter, "", DataViewRowState.CurrentRows);
            DataView groups = new DataView(DB.ScanMonitorGroup, filter, "group_no", DataViewRowState.CurrentRows);
            grpMonitor.DataContext = station.Count != 0 ? station[0] : null;
            ComboBoxGroup.ItemsSource = groups;
            // Selecting the first group raises SelectionChanged, which fills the boxes from that
            // group's row.
            ComboBoxGroup.SelectedIndex = groups.Count != 0 ? 0 : -1;
            if (station.Count != 0)
            {
                LayoutRoot.IsEnabled = true;
            }
        }

        private void ComboBoxGroup_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DataRowView group = ComboBoxGroup.SelectedItem as DataRowView;
            CommonFunctions cf = new CommonFunctions();
            foreach (TextBox box in m_boxes)
            {
                // Each box is cleared first, so with no group selected all of them show empty.
                box.Text = "";
                if (group != null)
                {
                    int staNo = cf.IDLineNoToStaNoConverter(group.Row[(string)box.Tag].ToString(), DB.Station, SystemName);
                    // A negative result from the converter shows as an empty box.
                    box.Text = staNo < 0 ? "" : staNo.ToString();
                }
            }
        }

        /// <summary>
        /// A station number that no station has clears the member.
        /// </summary>
        private void MonGrpSta_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox box = (TextBox)sender;
            DataRowView group = ComboBoxGroup.SelectedItem as DataRowView;
            if (group != null)
            {
                CommonFunctions cf = new CommonFunctions();
                int staNo;
                // Text that is not an integer stores "", clearing the member. A number is turned
                // into "id:line_no" by the converter.
                group.Row[(string)box.Tag] = int.TryParse(box.Text, out staNo) ? cf.StaNoToIDLineNoConverter(staNo, DB.Station, SystemName) : "";
                // Reads the stored value back, so typing "abc" or an unknown number leaves the box
                // empty rather than showing the rejected text.
                staNo = cf.IDLineNoToStaNoConverter(group.Row[(string)box.Tag].ToString(), DB.Station, SystemName);
                box.Text = staNo < 0 ? "" : staNo.ToString();
            }
        }
    }
}

/*
 * Shows the stations of one unit, chosen by system name and ID, in a combo box and binds the
 * setting group to the Station row of the selected entry. Initialization fills the combo box from
 * DB.Station and selects the first entry. The selection handler then looks up that station's row
 * again by its pk and makes the row view the group's DataContext. DB, SystemName and ID must be
 * set before the control loads, because the Loaded handler runs Initialization with them. When no
 * station is listed, the group stays disabled and unbound.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Dictionary;

namespace ConfigurationSoft
{
    /// <summary>
    /// SubStationCommonSettings.xaml の相互作用ロジック
    /// Lists the numbered stations (lines) of the RS unit; the Station row of the one selected is
    /// the DataContext of the setting boxes, so each box reads and writes its own column.
    /// </summary>
    public partial class SubStationCommonSettings : UserControl
    {
        private SubStationSelectionBindSource m_subStationBindSource;

        public SubStationCommonSettings()
        {
            InitializeComponent();
            m_subStationBindSource = new SubStationSelectionBindSource();
            ComboBoxSubStation.ItemsSource = m_subStationBindSource;
        }

        public ConfigDataSet DB { get; set; }
        public string SystemName { get; set; }
        /// <summary>
        /// The value can only be set from outside; the Loaded handler reads it and passes it to
        /// Initialization.
        /// </summary>
        public int ID { private get; set; }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Initialization(ID);
        }

        /// <summary>
        /// Each language key that matches one of the listed numbers sets the text of its label,
        /// header or check box. Other keys are ignored, and a null table changes nothing.
        /// </summary>
        public void InitLanguage(LanguageData lngData)
        {
            if (lngData == null) return;
            foreach (int key in lngData.LngList.GetKeyList())
            {
                switch (key)
                {
                    case 23103: grpSubStation.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 40016: tbSubStaNo.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 51206: tbMicLevel.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 51207: tbSpLevel.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 51208: tbSigLevel.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 51230: tbPriorityLevel.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 51227: chkAccessPag.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 51228: chkEnableCtrl.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 51247: chkAccessEmergPag.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 51248: chkAccessMonitor.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                }
            }
        }

        public void Initialization(int id)
        {
            // The group stays disabled unless at least one station is listed below.
            LayoutRoot.IsEnabled = false;
            m_subStationBindSource.ClearData();
            // Single quotes are doubled so the name can sit inside the quoted DataTable filter
            // literal, and a null name is treated as empty.
            string systemName = (SystemName ?? "").Replace("'", "''");
            DataRow[] system = DB.SystemInfo.Select("system_name = '" + systemName + "'");
            // When there is no SystemInfo row for the name, digits falls back to 0.
            byte digits = system.Count() != 0 ? (byte)system.ElementAt(0)["sta_no_digits"] : (byte)0;
            // Rows come back sorted by line_no, so the combo box lists the lines in that order.
            foreach (DataRow station in DB.Station.Select("system_name = '" + systemName + "' and id = " + id, "line_no"))
            {
                // Lines whose sta_no is -1 are skipped and never listed.
                if ((int)station["sta_no"] != -1)
                {
                    m_subStationBindSource.AddData(station["pk"].ToString(), (byte)station["line_no"], (int)station["sta_no"], station["sta_name"].ToString(), digits);
                }
            }
            if (m_subStationBindSource.Count != 0)
            {
                // Selecting the first entry raises SelectionChanged, which binds the group to that
                // station's row.
                ComboBoxSubStation.SelectedIndex = 0;
                LayoutRoot.IsEnabled = true;
            }
            else
            {
                grpSubStation.DataContext = null;
            }
        }

        private void ComboBoxSubStation_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SubStationSelectionBindData subStation = ComboBoxSubStation.SelectedItem as SubStationSelectionBindData;
            // The old row is unbound first, so a lookup that finds no row leaves the group without
            // a DataContext.
            grpSubStation.DataContext = null;
            if (subStation != null)
            {
                // The pk is quote-escaped for the filter, and only current rows are searched, so a
                // deleted row is not found.
                DataView station = new DataView(DB.Station, "pk = '" + subStation.PK.Replace("'", "''") + "'", "", DataViewRowState.CurrentRows);
                grpSubStation.DataContext = station.Count != 0 ? station[0] : null;
            }
        }
    }
}

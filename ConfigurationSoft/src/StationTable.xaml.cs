using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Dictionary;

namespace ConfigurationSoft
{
    /// <summary>
    /// StationTable.xaml の相互作用ロジック
    /// </summary>
    /// <remarks>
    /// Lists every station line (Station rows) of the units that have stations, as the print view
    /// does, and writes sta_type, sta_no and sta_name back to the Station row, and the number of
    /// station-number digits to SystemInfo.sta_no_digits.
    /// </remarks>
    public partial class StationTable : UserControl
    {
        private StationTableSource m_staBindSource;
        private StationTypeConverter m_stationTypeConverter;

        public StationTable()
        {
            InitializeComponent();
            m_staBindSource = new StationTableSource();
            m_staBindSource.ChangeParameterEvent += new Action<string, StationTableData>(ReceiveChangeParameterEvent);
            m_stationTypeConverter = new StationTypeConverter();
            listStation.DataContext = m_staBindSource;
        }

        // DB
        public ConfigDataSet DB { get; set; }

        // システム名
        public string SystemName { get; set; }

        private string EscapedSystemName
        {
            get { return (SystemName ?? "").Replace("'", "''"); }
        }

        /// <summary>
        /// 言語切り替え
        /// </summary>
        public void InitLanguage(LanguageData lngData)
        {
            if (lngData == null) return;

            foreach (int key in lngData.LngList.GetKeyList())
            {
                switch (key)
                {
                    case 20121:
                        tbStaNoDigits.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 40002:
                        lsthdrEqType.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 40015:
                        lsthdrEqNo.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 40016:
                        lsthdrStaNo.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 40017:
                        lsthdrLineNo.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 40018:
                        lsthdrStaName.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 40019:
                        lsthdrStaType.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                }
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Initialization();
        }

        /// <summary>
        /// 設定値初期化。DB と SystemName が設定されていなければ何もしない。
        /// </summary>
        public void Initialization()
        {
            if (DB == null || SystemName == null) return;

            DataRow[] system_dr = DB.SystemInfo.Select("system_name = '" + EscapedSystemName + "'");
            if (system_dr.Count() != 0)
            {
                // Items run from 1, so the index is the digit count less one.
                comboStaNoDigits.SelectedIndex = (byte)system_dr.ElementAt(0)["sta_no_digits"] - 1;
            }
            UpdateStationList();
        }

        /// <summary>
        /// Rebuilds the list from the Station rows, unit by unit in ex_id order and line by line.
        /// CO, AF, MI and DI are left out, as in the print view.
        /// </summary>
        public void UpdateStationList()
        {
            m_staBindSource.ClearData();

            DataRow[] system_dr = DB.SystemInfo.Select("system_name = '" + EscapedSystemName + "'");
            if (system_dr.Count() == 0) return;
            int digits = (byte)system_dr.ElementAt(0)["sta_no_digits"];

            foreach (DataRow eq in DB.Equipment.Select("system_name = '" + EscapedSystemName + "'", "ex_id"))
            {
                switch (eq["ex_type"].ToString())
                {
                    case "N-8000CO":
                    case "N-8000AF":
                    case "N-8000MI":
                    case "N-8000DI":
                        continue;
                }
                foreach (DataRow sta in DB.Station.Select("system_name = '" + EscapedSystemName + "' and id = " + eq["id"].ToString(), "line_no"))
                {
                    m_staBindSource.AddData((short)sta["id"], (short)eq["ex_id"], eq["ex_type"].ToString(), eq["ex_name"].ToString(),
                        (byte)sta["line_no"], sta["sta_type"].ToString(), (int)sta["sta_no"], sta["sta_name"].ToString(), digits);
                }
            }
        }

        /// <summary>
        /// 局番桁数の変更
        /// </summary>
        private void comboStaNoDigits_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DB == null || comboStaNoDigits.SelectedIndex < 0) return;

            DataRow[] system_dr = DB.SystemInfo.Select("system_name = '" + EscapedSystemName + "'");
            if (system_dr.Count() == 0) return;

            byte digits = (byte)(comboStaNoDigits.SelectedIndex + 1);
            if ((byte)system_dr.ElementAt(0)["sta_no_digits"] != digits)
            {
                system_dr.ElementAt(0)["sta_no_digits"] = digits;
                UpdateStationList();
            }
        }

        /// <summary>
        /// Writes one edited cell to its Station row (id and line_no).
        /// </summary>
        private void ReceiveChangeParameterEvent(string kind, StationTableData obj)
        {
            DataRow[] sta_dr = DB.Station.Select("system_name = '" + EscapedSystemName + "' and id = " + obj.ID.ToString() + " and line_no = " + obj.Link.ToString());
            if (sta_dr.Count() == 0) return;
            DataRow sta = sta_dr.ElementAt(0);

            switch (kind)
            {
                case "StaType":
                    // The combo gives the names of the chosen position in every unit family, joined
                    // by "_" (StationTypeSelectionConverter); the one this unit offers is stored.
                    List<string> selectable = (List<string>)m_stationTypeConverter.Convert(obj.ExType, typeof(List<string>), null, CultureInfo.CurrentCulture);
                    if (selectable == null || obj.StaType == null) break;
                    foreach (string staType in obj.StaType.Split('_'))
                    {
                        if (selectable.Contains(staType))
                        {
                            sta["sta_type"] = staType;
                            break;
                        }
                    }
                    break;
                case "StaNo":
                    // A station number must fit the digits and belong to no other line, since
                    // lines are looked up by their number; an empty entry clears it (-1). The list
                    // is rebuilt so the cell shows the stored number.
                    int staNo = obj.GetStaNo();
                    if (staNo < 0)
                    {
                        sta["sta_no"] = -1;
                    }
                    else if (staNo < Math.Pow(10, obj.Digits) &&
                        DB.Station.Select("system_name = '" + EscapedSystemName + "' and sta_no = " + staNo.ToString()).All(r => r == sta))
                    {
                        sta["sta_no"] = staNo;
                    }
                    UpdateStationList();
                    break;
                case "StaName":
                    sta["sta_name"] = obj.StaName;
                    break;
            }
        }
    }
}

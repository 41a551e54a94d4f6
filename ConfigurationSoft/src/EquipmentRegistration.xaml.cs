using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ConfigurationSoft.Systems.N8000;
using Dictionary;

namespace ConfigurationSoft
{
    /// <summary>
    /// EquipmentRegistration.xaml の相互作用ロジック
    /// </summary>
    /// <remarks>
    /// Registers a unit with DBDataConverter.AddData, which writes every default row of the new
    /// unit, and removes a unit with all rows of its id. N-8600MS/N-8610RM units also get an
    /// N8600MS entry and SX-200IP units an SX200IP entry, as Dialog_ConfigurationMode builds them
    /// when a system is loaded. The number and name columns write Equipment.ex_id and ex_name; the
    /// import button opens Dialog_ImportFromScan, which writes the scanned network settings.
    /// </remarks>
    public partial class EquipmentRegistration : UserControl
    {
        /// <summary>
        /// Ids and equipment numbers run from 1 to this (DBDataConverter.MaxEquipmentSize).
        /// </summary>
        private const short MaxEquipmentSize = 192;

        private EquipmentRegistListSource m_eqListBindSource;
        private EqNoSelectionBindSource m_eqNoBindSource;
        private SortedList<int, N8600MS> m_n8600MSInfo;
        private ISX200IPManager m_iSX200IPInfo;
        private LanguageData LngData { get; set; }

        public EquipmentRegistration()
        {
            InitializeComponent();
            m_eqListBindSource = new EquipmentRegistListSource();
            m_eqListBindSource.ChangeParameterEvent += new Action<string, EquipmentRegistListData>(ReceiveChangeParameterEvent);
            m_eqNoBindSource = new EqNoSelectionBindSource();
            listEquipment.DataContext = m_eqListBindSource;
            comboEquipmentNo.DataContext = m_eqNoBindSource;
        }

        // DB
        public ConfigDataSet DB { get; set; }

        // システム名
        public string SystemName { get; set; }

        /// <summary>
        /// N-8600MS機器情報
        /// </summary>
        public SortedList<int, N8600MS> N8600MSInfo
        {
            set { m_n8600MSInfo = value; }
        }

        /// <summary>
        /// SX-200IP機器情報
        /// </summary>
        public ISX200IPManager SX200IPInfo
        {
            set { m_iSX200IPInfo = value; }
        }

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
            LngData = lngData;

            foreach (int key in lngData.LngList.GetKeyList())
            {
                switch (key)
                {
                    case (int)N8000.TagID.EquipmentName:
                        lsthdrName.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case (int)N8000.TagID.EquipmentType:
                        tbEquipmentType.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        lsthdrType.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case (int)N8000.TagID.IPAddress:
                        lsthdrIPAddress.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case (int)N8000.TagID.WebPort:
                        lsthdrWebPort.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 40011:
                        lsthdrIPAddressWan.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 40012:
                        lsthdrWebPortWan.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case (int)N8000.TagID.EquipmentNo:
                        tbEquipmentNo.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        lsthdrEquipmentNo.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case (int)TagID.ImportEquipmentList:
                        btnImport.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                }
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateEquipmentList();
            InitBeginEquipmentNo();
        }

        /// <summary>
        /// Rebuilds the unit list (Equipment rows by ex_id) and the equipment numbers still free.
        /// DB and SystemName must be set; otherwise nothing happens.
        /// </summary>
        public void UpdateEquipmentList()
        {
            if (DB == null || SystemName == null) return;

            m_eqListBindSource.Clear();
            m_eqNoBindSource.ClearData();

            DataRow[] equipment_dr = DB.Equipment.Select("system_name = '" + EscapedSystemName + "'", "ex_id");
            foreach (DataRow dr in equipment_dr)
            {
                m_eqListBindSource.AddData((short)dr["id"], false, (short)dr["ex_id"], dr["ex_name"].ToString(), dr["ex_type"].ToString(),
                    dr["ip_address"].ToString(), dr["webs_port"].ToString(), dr["wan_ip_addr"].ToString(), dr["wan_webs_port"].ToString(),
                    dr["gateway"].ToString(), dr["subnet"].ToString());
            }

            for (short eqNo = 1; eqNo <= MaxEquipmentSize; eqNo++)
            {
                if (!equipment_dr.Any(dr => (short)dr["ex_id"] == eqNo))
                {
                    m_eqNoBindSource.AddData(eqNo);
                }
            }
        }

        /// <summary>
        /// Selects the lowest free equipment number for the next registration.
        /// </summary>
        public void InitBeginEquipmentNo()
        {
            comboEquipmentNo.SelectedIndex = (m_eqNoBindSource.Count > 0) ? 0 : -1;
        }

        /// <summary>
        /// Registers a unit of the chosen type under the chosen equipment number and the lowest free
        /// id. An SX-200IP is first added to the SX-200IP manager, which refuses past its limit.
        /// </summary>
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            if (DB == null || comboEquipmentNo.SelectedIndex < 0 || comboEquipmentType.SelectedItem == null) return;

            string type = ((ComboBoxItem)comboEquipmentType.SelectedItem).Content.ToString();
            short eqNo = m_eqNoBindSource.ElementAt(comboEquipmentNo.SelectedIndex).EqNo;

            DataRow[] equipment_dr = DB.Equipment.Select("system_name = '" + EscapedSystemName + "'");
            short id = 1;
            while (id <= MaxEquipmentSize && equipment_dr.Any(dr => (short)dr["id"] == id)) id++;
            if (id > MaxEquipmentSize) return;

            if (type == "SX-200IP")
            {
                SX200IP sx200IP = new SX200IP(id);
                sx200IP.EquipmentNumber = eqNo;
                if (m_iSX200IPInfo == null || !m_iSX200IPInfo.Add(sx200IP)) return;
            }

            DBDataConverter converter = new DBDataConverter(DB, SystemName);
            if (converter.AddData(type, id, eqNo) && (type == "N-8600MS" || type == "N-8610RM") &&
                m_n8600MSInfo != null && !m_n8600MSInfo.ContainsKey(id))
            {
                // The entry takes the defaults that AddData wrote to the unit's Station row, as
                // Dialog_ConfigurationMode.SetN8600MSSettings fills it when a system is loaded.
                N8600MS n8600MS = new N8600MS();
                DataRow row = DB.Station.Select("system_name = '" + EscapedSystemName + "' and id = " + id.ToString()).FirstOrDefault();
                if (row != null) Dialog_ConfigurationMode.SetN8600MSStationSettings(n8600MS, row);
                m_n8600MSInfo.Add(id, n8600MS);
            }

            UpdateEquipmentList();
            InitBeginEquipmentNo();
        }

        /// <summary>
        /// Removes the selected unit: every row of its id in the per-unit tables, its N8600MS or
        /// SX200IP entry, and any system role (master clock, time signal, NTP client) it held.
        /// </summary>
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            EquipmentRegistListData selected = listEquipment.SelectedItem as EquipmentRegistListData;
            if (DB == null || selected == null) return;

            string filter = "system_name = '" + EscapedSystemName + "' and id = " + selected.ID.ToString();
            DataTable[] tables = { DB.Equipment, DB.EquipmentPagSetting, DB.SamplingAdjust, DB.Func, DB.Station,
                                   DB.ScanMonitorGroup, DB.Transfer, DB.AudioTrigger, DB.AudioMI, DB.CO, DB.AF,
                                   DB.AFExternalCtrl, DB.TimeEvent, DB.Contact, DB.ExtSysInfo, DB.RMFuncKey, DB.RMPattern };
            foreach (DataTable table in tables)
            {
                foreach (DataRow dr in table.Select(filter))
                {
                    table.Rows.Remove(dr);
                }
            }

            DataRow[] system_dr = DB.SystemInfo.Select("system_name = '" + EscapedSystemName + "'");
            if (system_dr.Count() != 0)
            {
                foreach (string column in new string[] { "master_clock_id", "time_signal_id", "NTP_client_id" })
                {
                    if ((short)system_dr.ElementAt(0)[column] == selected.ID) system_dr.ElementAt(0)[column] = (short)0;
                }
            }

            if (m_n8600MSInfo != null) m_n8600MSInfo.Remove(selected.ID);
            if (m_iSX200IPInfo != null && m_iSX200IPInfo.GetFromID(selected.ID) != null)
            {
                m_iSX200IPInfo.Remove(m_iSX200IPInfo.GetFromID(selected.ID));
            }

            UpdateEquipmentList();
            InitBeginEquipmentNo();
        }

        /// <summary>
        /// Opens the scan import; on OK the imported names and network settings are written to DB.
        /// </summary>
        private void btnImport_Click(object sender, RoutedEventArgs e)
        {
            if (DB == null) return;

            Dialog_ImportFromScan dlgImport = new Dialog_ImportFromScan();
            dlgImport.Owner = Window.GetWindow(this);
            dlgImport.DB = DB;
            dlgImport.SystemName = SystemName;
            dlgImport.InitLanguage(LngData);
            dlgImport.Initialization();

            if (dlgImport.ShowDialog() == true)
            {
                dlgImport.UpdateDBData();
                UpdateEquipmentList();
            }
        }

        /// <summary>
        /// Writes an edited name to Equipment.ex_name, or an edited equipment number to ex_id (and
        /// the multicast port AddData derives from it) when it is 1 to 192 and no other unit has
        /// it. Other tables refer to a unit by id, so only the
        /// SX-200IP lists, which are keyed by number, follow (as SXInfoPanel has them do).
        /// </summary>
        private void ReceiveChangeParameterEvent(string kind, EquipmentRegistListData obj)
        {
            DataRow[] equipment_dr = DB.Equipment.Select("system_name = '" + EscapedSystemName + "' and id = " + obj.ID.ToString());
            if (equipment_dr.Count() == 0) return;

            switch (kind)
            {
                case "Name":
                    equipment_dr.ElementAt(0)["ex_name"] = obj.Name;
                    break;
                case "EquipmentNo":
                    if (1 <= obj.EquipmentNo && obj.EquipmentNo <= MaxEquipmentSize &&
                        DB.Equipment.Select("system_name = '" + EscapedSystemName + "' and ex_id = " + obj.EquipmentNo.ToString()).Count() == 0)
                    {
                        equipment_dr.ElementAt(0)["ex_id"] = (short)obj.EquipmentNo;
                        equipment_dr.ElementAt(0)["multicast_port"] = 6000 + 4 * (obj.EquipmentNo - 1);
                        if (m_iSX200IPInfo is SX200IPManager)
                        {
                            (m_iSX200IPInfo as SX200IPManager).UpdateEquipmentNumber();
                        }
                    }
                    UpdateEquipmentList();
                    InitBeginEquipmentNo();
                    break;
            }
        }
    }
}

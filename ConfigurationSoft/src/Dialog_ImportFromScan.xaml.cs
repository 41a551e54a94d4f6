/*
 * A dialog that copies network settings from devices found by a LAN scan onto equipment rows
 * already stored for one system. Initialization fills the left list from DB.Equipment rows whose
 * system_name equals SystemName. The scan button searches from every local address through two
 * callbacks, which keep devices by model prefix and MAC address and show them in the right list.
 * Import copies name, addresses and web port from the selected scanned item onto the selected
 * registered item when their types are compatible. UpdateDBData then writes the edited list items
 * back into the matching data rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;

namespace ConfigurationSoft {
    /// <summary>
    /// Dialog_ImportFromScan.xaml の相互作用ロジック
    /// </summary>
    public partial class Dialog_ImportFromScan : Window {
        /// <summary>
        /// Registered equipment loaded from the data set; Import edits these items in place, and
        /// UpdateDBData reads them back.
        /// </summary>
        EquipmentRegistListSource m_dbUnitListBindSource;
        EquipmentRegistListSource m_scanUnitListBindSource;
        /// <summary>
        /// Model-name prefixes a scanned device must start with; stays null until the first scan,
        /// which fills it before any search callback can read it.
        /// </summary>
        ObservableCollection<string> m_searchUnit;
        /// <summary>
        /// MAC addresses already shown in the current scan, so a device reported more than once
        /// appears only once; it is emptied at each scan start.
        /// </summary>
        ObservableCollection<UInt64> m_recvMac;

        #region プロパティ

        /// <summary>
        /// Initialization and UpdateDBData read DB.Equipment without a null check, so this must be
        /// set before either is called.
        /// </summary>
        public ConfigDataSet DB { get; set; }
        /// <summary>
        /// A null name is treated as an empty string when the filter expression is built.
        /// </summary>
        public String SystemName { get; set; }

        #endregion

        /// <summary>
        /// Each ListView gets its own bind source as DataContext, so items added to those sources
        /// later appear without further binding work.
        /// </summary>
        public Dialog_ImportFromScan() {
            InitializeComponent();

            m_dbUnitListBindSource = new EquipmentRegistListSource();
            m_scanUnitListBindSource = new EquipmentRegistListSource();

            this.listEquipment.DataContext = m_dbUnitListBindSource;
            this.listScanResult.DataContext = m_scanUnitListBindSource;

            m_recvMac = new ObservableCollection<UInt64>();
        }

        #region OK/CANCELボタン

        /// <summary>
        /// Setting DialogResult closes a dialog shown with ShowDialog and becomes that call's
        /// return value.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e) {
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e) {
            this.DialogResult = false;
        }

        #endregion

        #region スキャン開始ボタン

        /// <summary>
        /// The prefix list is rebuilt on every scan; matching is a case-insensitive StartsWith, so
        /// "N-8" accepts both "N-8510MS" and "N-8515MS".
        /// </summary>
        private void btnScanStart_Click(object sender, RoutedEventArgs e) {
            if (m_searchUnit == null) {
                m_searchUnit = new ObservableCollection<string>();
            }
            else {
                m_searchUnit.Clear();
            }
            m_searchUnit.Add("N-8");
            m_searchUnit.Add("SX-200IP");

            // Clearing the seen MACs lets devices from an earlier scan be listed again.
            m_recvMac.Clear();

            this.SearchStart();
        }

        #endregion

        #region 設置ボタン

        private void btnImport_Click(object sender, RoutedEventArgs e) {
            btnImport.IsEnabled = false;
            // The handlers enable Import only while both lists have a selection, so both casts
            // expect non-null items.
            EquipmentRegistListData equipment = (EquipmentRegistListData)this.listEquipment.SelectedItem;
            EquipmentRegistListData scan = (EquipmentRegistListData)this.listScanResult.SelectedItem;

            // A scanned N-8510MS or N-8515MS may only go onto a registered "N-8510/5MS"; any other
            // type must match exactly, e.g. "SX-200IP" onto "SX-200IP". On a mismatch nothing is
            // copied and Import stays disabled.
            switch (scan.Type) {
                case "N-8510MS":
                case "N-8515MS":
                    if (equipment.Type != "N-8510/5MS") {
                        return;
                    }
                    break;
                default:
                    if (equipment.Type != scan.Type) {
                        return;
                    }
                    break;
            }

            // Only the list item changes here; the data set is not written until UpdateDBData
            // runs.
            equipment.Name = scan.Name;
            equipment.IPAddress = scan.IPAddress;
            equipment.SubnetMask = scan.SubnetMask;
            equipment.DefaultGateway = scan.DefaultGateway;
            equipment.WebPort = scan.WebPort;


            // Setting DataContext to a fresh source and back makes the list rebind its items, so
            // the copied values show in the list.
            EqNoSelectionBindSource eqNoBindSource = new EqNoSelectionBindSource();
            listEquipment.DataContext = eqNoBindSource;
            listEquipment.DataContext = m_dbUnitListBindSource;

            // Import stays disabled until either list's selection changes again.
            btnImport.IsEnabled = false;
        }

        #endregion

        #region 検索結果リストビューの選択イベント

        /// <summary>
        /// Both selection handlers apply the same rule: Import is enabled only while each list has
        /// a selection (SelectedIndex is -1 when none).
        /// </summary>
        private void listEquipment_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (this.listScanResult.SelectedIndex < 0 || this.listEquipment.SelectedIndex < 0) {
                this.btnImport.IsEnabled = false;
                return;
            }

            this.btnImport.IsEnabled = true;
        }

        private void listScanResult_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (this.listEquipment.SelectedIndex < 0 || this.listScanResult.SelectedIndex < 0) {
                this.btnImport.IsEnabled = false;
                return;
            }

            this.btnImport.IsEnabled = true;
        }

        #endregion

        #region 言語設定処理

        /// <summary>
        /// For each key in the language table that the switch knows, the text is found with
        /// IndexOfKey and GetByIndex and put on the matching control; controls whose key is absent
        /// keep their XAML text, and a null table changes nothing.
        /// </summary>
        public void InitLanguage(Dictionary.LanguageData lngData) {
            if (lngData == null) {
                return;
            }

            foreach (int key in lngData.LngList.GetKeyList()) {
                switch (key) {
                    case (int)N8000.TagID.OK:
                        btnOK.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey((int)key));
                        break;
                    case (int)N8000.TagID.Cancel:
                        btnCancel.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey((int)key));
                        break;
                    case (int)TagID.ImportEquipmentList:
                        this.Title = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey((int)key));
                        break;
                    case (int)TagID.RegistedNow:
                        this.tbRegistedNow.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey((int)key));
                        break;
                    case (int)TagID.ScanResult:
                        this.tbScanResult.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey((int)key));
                        break;
                    case (int)TagID.AdditionalExplanation:
                        this.tbExplanation.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey((int)key));
                        break;
                    case (int)N8000.TagID.ScanStart:
                        this.btnScanStart.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey((int)key));
                        break;
                    case (int)TagID.Import:
                        this.btnImport.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey((int)key));
                        break;
                    // Type, name, IP address and web port headers are shared by both lists;
                    // equipment number is only on the registered list, and subnet and gateway only
                    // on the scan list.
                    case (int)N8000.TagID.EquipmentType:
                        this.lsthdrDBType.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey((int)key));
                        this.lsthdrScanType.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey((int)key));
                        break;
                    case (int)N8000.TagID.EquipmentNo:
                        this.lsthdrDBEquipmentNo.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey((int)key));
                        break;
                    case (int)N8000.TagID.EquipmentName:
                        this.lsthdrDBName.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey((int)key));
                        this.lsthdrScanName.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey((int)key));
                        break;
                    case (int)N8000.TagID.IPAddress:
                        this.lsthdrDBIPAddress.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey((int)key));
                        this.lsthdrScanIPAddress.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey((int)key));
                        break;
                    case (int)N8000.TagID.SubnetMask:
                        this.lsthdrScanSubnetMask.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey((int)key));
                        break;
                    case (int)N8000.TagID.DefaultGateway:
                        this.lsthdrScanDefaultGW.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey((int)key));
                        break;
                    case (int)N8000.TagID.WebPort:
                        this.lsthdrDBWebPort.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey((int)key));
                        this.lsthdrScanWebPort.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey((int)key));
                        break;
                    // These tags are recognized but have no control in this dialog.
                    case (int)N8000.TagID.HostName:
                    case (int)N8000.TagID.WastZonePara:
                    case (int)N8000.TagID.AutoFireResetTime:
                    default:
                        break;
                }
            }
        }

        #endregion

        #region 初期化メソッド

        /// <summary>
        /// Clears the registered list and reloads it, so calling it again does not duplicate items.
        /// </summary>
        public void Initialization() {
            #region 登録済み機器リスト

            m_dbUnitListBindSource.Clear();

            // EquipmentテーブルのEx_idでソートした値が戻ってくるので、基本的にはex_idの昇順に表示される。
            DataRow[] selectDB = DB.Equipment.Select("system_name = '" + (SystemName ?? String.Empty).Replace("'", "''") + "'", "ex_id");
            if (selectDB.Count() != 0) {
                foreach (DataRow dr in selectDB) {
                    // The id and ex_id values are unboxed as short, so the columns must hold Int16
                    // values or the cast throws.
                    short id = (short)dr["id"];
                    short exid = (short)dr["ex_id"];
                    string ipAddress = dr["ip_address"].ToString();
                    string subnet = dr["subnet"].ToString();
                    string defaultGW = dr["gateway"].ToString();
                    string type = dr["ex_type"].ToString();
                    string name = dr["ex_name"].ToString();
                    string webPort = dr["webs_port"].ToString();
                    string ipAddress_wan = dr["wan_ip_addr"].ToString();
                    string webPort_wan = dr["wan_webs_port"].ToString();

                    // Each item keeps the row id, which UpdateDBData uses to find the row to write
                    // back.
                    this.m_dbUnitListBindSource.AddData((int)id, false, (int)exid, name, type, ipAddress, webPort, ipAddress_wan, webPort_wan, defaultGW, subnet);
                }
            }

            #endregion
        }

        #endregion

        #region DBリストの更新メソッド

        /// <summary>
        /// For each row of this system, the list item with the same ID supplies the values; rows
        /// with no matching item stay unchanged.
        /// </summary>
        public void UpdateDBData() {
            DataRow[] selectDB = DB.Equipment.Select("system_name = '" + (SystemName ?? String.Empty).Replace("'", "''") + "'");

            if (selectDB.Count() != 0) {
                foreach (DataRow dr in selectDB) {

                    foreach (EquipmentRegistListData registed in m_dbUnitListBindSource) {
                        if ((short)dr["id"] == registed.ID) {
                            dr["ex_name"] = registed.Name;
                            dr["ip_address"] = registed.IPAddress;
                            dr["subnet"] = registed.SubnetMask;
                            dr["gateway"] = registed.DefaultGateway;
                            // The WAN address column gets the same value as the LAN address, and
                            // the two port columns likewise get one shared value.
                            dr["wan_ip_addr"] = registed.IPAddress;

                            int port;
                            // A web port that is not an integer, such as an empty string, skips
                            // both port columns, while the name and address columns written above
                            // keep their new values; "80" writes 80 to both.
                            if (!int.TryParse(registed.WebPort, out port)) {
                                break;
                            }
                            dr["webs_port"] = port;
                            dr["wan_webs_port"] = port;
                            break;
                        }
                    }

                }
            }
        }

        #endregion

        #region 機器検索メソッド

        /// <summary>
        /// With no local address nothing happens, and the scan list keeps its previous contents.
        /// </summary>
        private void SearchStart() {
            IPAddress[] localAddress = MELDARIA.IPConfigHelper.IPConfig.EnumLocalAddress();
            if (localAddress.Length > 0) {
                m_scanUnitListBindSource.Clear();
                btnImport.IsEnabled = false;

                foreach (IPAddress host in localAddress) {
                    // Each local address gets two searches, one for each configuration format, and
                    // each format has its own callback.
                    MELDARIA.IPConfigHelper.IPConfig.Search(host, new Action<MELDARIA.IPConfigHelper.TOAIPCFG>(this.DoResultSearch));
                    MELDARIA.IPConfigHelper.IPConfig.Search(host, new Action<MELDARIA.IPConfigHelper.NXIPCFG>(this.DoResultSearch_NX));
                }
            }
        }

        /// <summary>
        /// Null results are ignored; the break stops after the first matching prefix, so one result
        /// is added at most once.
        /// </summary>
        private void DoResultSearch(MELDARIA.IPConfigHelper.TOAIPCFG meldariaIPCFG) {
            if (meldariaIPCFG !=  null) {
                string ipAddress = meldariaIPCFG.HostAddress.ToString();
                string subnet = meldariaIPCFG.SubnetMask.ToString();
                string type = meldariaIPCFG.ModelName.ToString();
                string name = meldariaIPCFG.UnitName.ToString();
                string defaultGW = meldariaIPCFG.DefaultGW.ToString();
                UInt64 macAddress = meldariaIPCFG.MACAddress;

                foreach (string target in this.m_searchUnit) {
                    if (type.ToUpper().StartsWith(target.ToUpper())) {
                        AddSearchedUnit(ipAddress, subnet, meldariaIPCFG.WEBPort, type, name, defaultGW, macAddress);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors DoResultSearch for the second configuration format and uses the same prefix
        /// filter.
        /// </summary>
        private void DoResultSearch_NX(MELDARIA.IPConfigHelper.NXIPCFG nxIPCFG) {
            if (nxIPCFG != null) {
                string ipAddress = nxIPCFG.HostAddress.ToString();
                string subnet = nxIPCFG.SubnetMask.ToString();
                string type = nxIPCFG.ModelName.ToString();
                string name = nxIPCFG.UnitName.ToString();
                string defaultGW = nxIPCFG.DefaultGW.ToString();
                UInt64 macAddress = nxIPCFG.MACAddress;

                foreach (string target in this.m_searchUnit) {
                    if (type.ToUpper().StartsWith(target.ToUpper())) {
                        AddSearchedUnit(ipAddress, subnet, nxIPCFG.WEBPort, type, name, defaultGW, macAddress);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The first report of a MAC wins; the same device found by both searches or from two local
        /// addresses is listed once.
        /// </summary>
        private void AddSearchedUnit(string ipAddress, string subnet, int webPort, string type, string name, string defaultGW, UInt64 macAddress) {
            foreach (UInt64 mac in m_recvMac) {
                if (mac == macAddress) {
                    return;
                }
            }

            m_recvMac.Add(macAddress);

            // The port is stored as text, and UpdateDBData parses it back into an integer.
            m_scanUnitListBindSource.AddData(ipAddress, subnet, webPort.ToString(), type, name, defaultGW);
        }

        #endregion
    }
}

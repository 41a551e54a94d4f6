/*
 * Edits one SamplingAdjust row through a WPF form: the sync mode, sixteen destination IP and port
 * pairs, a receive address and a multicast receive address. When the control loads, Initialization
 * finds the row and the Equipment subnet by system name and ID, sets the mode radio buttons, and
 * makes an FSSettingsBindSource built from the row the DataContext. The text box handlers check
 * input on Enter or on focus loss. They write accepted values to both the row and the bind source,
 * and on rejection copy the stored row value back into the bind source. The bind source's
 * ChangeParameterEvent also copies changed properties into the row, matched by name.
 */
namespace ConfigurationSoft {
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    using System.Data;
    using Dictionary;
    using N8000;
    using System.Data.Linq;

    /// <summary>
    /// FSSettings.xaml の相互作用ロジック
    /// </summary>
    public partial class FSSettings : UserControl {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FSSettings() {
            // InitializeComponent has to run before anything else, because it creates the named
            // controls that the other members read and write.
            this.InitializeComponent();           
            // This starting mask is used by the IP checks until Initialization finds an Equipment
            // row and replaces it with that row's subnet column.
            this.SubnetMask = "128.0.0.1";
        }
        /// <summary>データベースアクセスクラス</summary>
        public ConfigDataSet DB { get; set; }

        /// <summary>
        /// A new one is created on each Initialization call from m_samplingAdjust. The handlers set
        /// its IP, Port, RecvIP and RecvMCastIP properties so that the bound boxes show either the
        /// accepted value or the restored one.
        /// </summary>
        private FSSettingsBindSource m_fsBindSource;// バインドソース

        /// <summary>システム名</summary> 
        public string SystemName { get { return m_systemName; } set { m_systemName = value; } }
        /// <summary>
        /// A null name is treated as an empty name when Initialization builds its row filters.
        /// </summary>
        private string m_systemName;
        /// <summary>サブネットマスク</summary> 
        public string SubnetMask { get; set; }

        /// <summary>システム内ID</summary> 
        public int ID { private get; set; }

        /// <summary>
        /// Every handler below shares this SamplingAdjust row and writes it in place, so edits land
        /// in the DataTable held by DB. It is null when Initialization finds no matching row, and
        /// LayoutRoot then stays disabled.
        /// </summary>
        private DataRow m_samplingAdjust;// サンプリング調整テーブル

        /// <summary>
        /// Each key in lngData's key list is turned back into its value with IndexOfKey and
        /// GetByIndex, then matched against a fixed set of numeric keys. Keys outside that set are
        /// skipped, and a null lngData leaves every control's text unchanged.
        /// </summary>
        public void InitLanguage(LanguageData lngData){
            if (lngData == null) return;
            foreach (int key in lngData.LngList.GetKeyList()) {
                switch (key) {
                    case 40004:
                        // One value fills both tbIP1_8 and tbIP9_16. The port key below fills its
                        // two controls the same way.
                        tbIP1_8.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        tbIP9_16.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 40013:
                        tbPortNo1_8.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        tbPortNo9_16.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 40014:
                        tbMCastAddr.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 50201:
                        // Header and Content accept any object, so these values go in without the
                        // string cast that the Text assignments above need.
                        grpFSSettings.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 50202:
                        SelectAuto.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 50203:
                        SelectSource.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 50204:
                        SelectDest.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 50205:
                        groupBox.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 50207:
                        SelectMCastRecv.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 50206:
                        tbRecvIP.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>設定値初期化関数</summary> 
        /// <param name="id">システム内ID</param> 
        public void Initialization(int id) {
            // コントロールを操作不可にする
            this.LayoutRoot.IsEnabled = false;

            // Single quotes are doubled so that the name can sit inside the quoted literal of a
            // DataTable.Select filter expression. For example, A'B becomes A''B. The same escaped
            // name is reused for the Equipment filter below.
            string systemName = (SystemName ?? "").Replace("'", "''");

            //// DBからサンプリング調整パラメータを取ってくる
            var query = DB.SamplingAdjust.Select("system_name = " + "'" + systemName + "'" +
                    " and " + "id = " + id.ToString());
            // With SystemName "SYS" and id 3, the filter reads system_name = 'SYS' and id = 3.
            // Count() walks the DataRow array that Select returns, and zero means there are no
            // settings for that pair.
            if(query.Count() != 0){
                // If several rows share the name and id, only the first is used. The row is
                // assigned before any radio button is checked below, so a Checked handler that
                // writes syn_mode into it finds it already set.
                m_samplingAdjust = query.ElementAt(0);

                // ToString turns a DBNull mode into an empty string, which falls to the default
                // case.
                switch(m_samplingAdjust["syn_mode"].ToString()){
                    case "AUTO":
                        this.SelectAuto.IsChecked = true;
                        break;
                    case "SOURCE":
                        this.SelectSource.IsChecked = true;
                        break;
                    case "DESTINATION":
                        this.SelectDest.IsChecked = true;
                        break;
                    // An unrecognised mode checks no radio button and leaves whichever one was
                    // checked before.
                    default:
                        break;
                }

                // サブネットマスクを取ってくる
                query = DB.Equipment.Select("system_name = " + "'" + systemName + "'" +
                    " and " + "id = " + id.ToString()
                );
                // This requires an Equipment row for the same name and id, because ElementAt(0)
                // throws on an empty result. Its subnet then replaces SubnetMask for the IP checks
                // in the text box handlers.
                SubnetMask = query.ElementAt(0)["subnet"].ToString();

                // The form is enabled only here, after both lookups succeed. If either lookup
                // throws, the form stays disabled.
                this.LayoutRoot.IsEnabled = true;
            }
            else {// nullの場合はコントロールを無効にしておく
                // The bind source below is still constructed from this null row and set as the
                // DataContext, while LayoutRoot stays disabled.
                m_samplingAdjust = null;
            }

            // バインドソースクラスのインスタンスを生成
            m_fsBindSource = new FSSettingsBindSource(m_samplingAdjust);
            // イベント時のバインドソースのプロパティ変更デリゲートを追加する
            m_fsBindSource.ChangeParameterEvent += new Action<string>(this.ReceiveChangeParameterEvent);

            // トップレベル要素のデータコンテキストをセットする
            DataContext = m_fsBindSource;
            return;
        }
        /// <summary>サンプリングモード変更時のコールバック</summary> 
        private void SelectMode_Checked(object sender, RoutedEventArgs e) {
            // The sender is cast to RadioButton, and its Name picks the mode string written into
            // syn_mode. A name matching no case changes nothing.
            RadioButton targetRadioButton = (RadioButton)sender;

            switch (targetRadioButton.Name) {
                case "SelectAuto":
                    m_samplingAdjust["syn_mode"] = "AUTO";
                    break;
                case "SelectSource":
                    m_samplingAdjust["syn_mode"] = "SOURCE";
                    break;
                case "SelectDest":
                    m_samplingAdjust["syn_mode"] = "DESTINATION";
                    // Under DESTINATION, SelectMCastRecv follows syn_multi. It is checked when
                    // that column holds any text, and unchecked when the column is empty or
                    // DBNull, since DBNull's ToString is empty.
                    if (m_samplingAdjust["syn_multi"].ToString() != "") {
                        this.SelectMCastRecv.IsChecked = true;
                    }
                    else {
                        this.SelectMCastRecv.IsChecked = false;
                    }
                    break;
            }
        }
        /// <summary>データコンテキストのプロパティ変更デリゲート</summary> 
        private void ReceiveChangeParameterEvent(string kind) {
            // The kind string the event passes picks which bind source property is copied into
            // which column. IPn goes to synn_dest_ip and Portn to synn_dest_port for n from 1 to
            // 16, so "IP7" writes IP7 into syn7_dest_ip. Nothing is checked here; the value is
            // taken as the bind source holds it.
            switch (kind) {
                case "IP1":
                    m_samplingAdjust["syn1_dest_ip"] = m_fsBindSource.IP1;
                    break;
                case "IP2":
                    m_samplingAdjust["syn2_dest_ip"] = m_fsBindSource.IP2;
                    break;
                case "IP3":
                    m_samplingAdjust["syn3_dest_ip"] = m_fsBindSource.IP3;
                    break;
                case "IP4":
                    m_samplingAdjust["syn4_dest_ip"] = m_fsBindSource.IP4;
                    break;
                case "IP5":
                    m_samplingAdjust["syn5_dest_ip"] = m_fsBindSource.IP5;
                    break;
                case "IP6":
                    m_samplingAdjust["syn6_dest_ip"] = m_fsBindSource.IP6;
                    break;
                case "IP7":
                    m_samplingAdjust["syn7_dest_ip"] = m_fsBindSource.IP7;
                    break;
                case "IP8":
                    m_samplingAdjust["syn8_dest_ip"] = m_fsBindSource.IP8;
                    break;
                case "IP9":
                    m_samplingAdjust["syn9_dest_ip"] = m_fsBindSource.IP9;
                    break;
                case "IP10":
                    m_samplingAdjust["syn10_dest_ip"] = m_fsBindSource.IP10;
                    break;
                case "IP11":
                    m_samplingAdjust["syn11_dest_ip"] = m_fsBindSource.IP11;
                    break;
                case "IP12":
                    m_samplingAdjust["syn12_dest_ip"] = m_fsBindSource.IP12;
                    break;
                case "IP13":
                    m_samplingAdjust["syn13_dest_ip"] = m_fsBindSource.IP13;
                    break;
                case "IP14":
                    m_samplingAdjust["syn14_dest_ip"] = m_fsBindSource.IP14;
                    break;
                case "IP15":
                    m_samplingAdjust["syn15_dest_ip"] = m_fsBindSource.IP15;
                    break;
                case "IP16":
                    m_samplingAdjust["syn16_dest_ip"] = m_fsBindSource.IP16;
                    break;
                // Ports arrive here as the bind source holds them, without the 1 to 65535 range
                // check that the port text box handlers apply.
                case "Port1":
                    m_samplingAdjust["syn1_dest_port"] = m_fsBindSource.Port1;
                    break;
                case "Port2":
                    m_samplingAdjust["syn2_dest_port"] = m_fsBindSource.Port2;
                    break;
                case "Port3":
                    m_samplingAdjust["syn3_dest_port"] = m_fsBindSource.Port3;
                    break;
                case "Port4":
                    m_samplingAdjust["syn4_dest_port"] = m_fsBindSource.Port4;
                    break;
                case "Port5":
                    m_samplingAdjust["syn5_dest_port"] = m_fsBindSource.Port5;
                    break;
                case "Port6":
                    m_samplingAdjust["syn6_dest_port"] = m_fsBindSource.Port6;
                    break;
                case "Port7":
                    m_samplingAdjust["syn7_dest_port"] = m_fsBindSource.Port7;
                    break;
                case "Port8":
                    m_samplingAdjust["syn8_dest_port"] = m_fsBindSource.Port8;
                    break;
                case "Port9":
                    m_samplingAdjust["syn9_dest_port"] = m_fsBindSource.Port9;
                    break;
                case "Port10":
                    m_samplingAdjust["syn10_dest_port"] = m_fsBindSource.Port10;
                    break;
                case "Port11":
                    m_samplingAdjust["syn11_dest_port"] = m_fsBindSource.Port11;
                    break;
                case "Port12":
                    m_samplingAdjust["syn12_dest_port"] = m_fsBindSource.Port12;
                    break;
                case "Port13":
                    m_samplingAdjust["syn13_dest_port"] = m_fsBindSource.Port13;
                    break;
                case "Port14":
                    m_samplingAdjust["syn14_dest_port"] = m_fsBindSource.Port14;
                    break;
                case "Port15":
                    m_samplingAdjust["syn15_dest_port"] = m_fsBindSource.Port15;
                    break;
                case "Port16":
                    m_samplingAdjust["syn16_dest_port"] = m_fsBindSource.Port16;
                    break;
                // RecvIP and RecvMCastIP map to the differently named syn_source and syn_multi
                // columns.
                case "RecvIP":
                    m_samplingAdjust["syn_source"] = m_fsBindSource.RecvIP;
                    break;
                case "RecvMCastIP":
                    m_samplingAdjust["syn_multi"] = m_fsBindSource.RecvMCastIP;
                    break;
                // Any other kind string, including unknown property names, is ignored.
                default:
                    break;
            }
        }
        /// <summary>ロード完了時のコールバック</summary> 
        private void UserControl_Loaded(object sender, RoutedEventArgs e) {
            // ID has to be set before the control loads, because its getter is private and it
            // defaults to 0 when never set. DB must also be set, since Initialization reads its
            // tables.
            Initialization(this.ID);
        }
        /// <summary>パラメータ変更時のコールバック</summary> 
        private void TextBox_KeyDown(object sender, KeyEventArgs e) {
            // Only Enter commits here and other keys do nothing. TextBox_LostFocus applies the
            // same checks when focus leaves the box.
            if (e.Key == Key.Enter) {
                string str;
                CommonFunctions cmFunc = new CommonFunctions();
                // The address is classified against the current SubnetMask, which Initialization
                // may already have replaced with the Equipment subnet.
                KindOfIPAddr kindOfAddr = cmFunc.CheckIPAddress(((TextBox)sender).Text, this.SubnetMask);
                // 正しいアドレスの時
                if (kindOfAddr == KindOfIPAddr.IPv4Global &&
                    ((TextBox)sender).Text != "0.0.1.1" && ((TextBox)sender).Text != "127.1.1.1") {
                    // The text is accepted only when it is classified as IPv4Global and is neither
                    // of the two literal addresses excluded in the condition.
                    str = ((TextBox)sender).Text;
                }
                else if (((TextBox)sender).Text == "") {//nullの可能性もある
                    // An empty box counts as a value, so pressing Enter on a cleared box writes an
                    // empty string into the column.
                    str = "";
                }
                else {
                    // A null str marks rejected input. The switch then restores the bind source
                    // from the row and does not write to the row.
                    str = null;
                }

                // 設定値を変更する
                switch (((TextBox)sender).Name.ToUpper()) {
                    // Names are upper-cased before matching, so tbIP1, TBIP1 and tbip1 all select
                    // this case.
                    case "TBIP1":
                        if (str != null) {
                            // The row is written first and then the bind source, so both hold the
                            // same text. On rejection only the bind source changes, back to the
                            // stored column value.
                            m_samplingAdjust["syn1_dest_ip"] = str;
                            m_fsBindSource.IP1 = str;
                        }
                        else m_fsBindSource.IP1 = m_samplingAdjust["syn1_dest_ip"].ToString();
                        break;
                    case "TBIP2":
                        if (str != null) {
                            m_samplingAdjust["syn2_dest_ip"] = str;
                            m_fsBindSource.IP2 = str;
                        }
                        else m_fsBindSource.IP2 = m_samplingAdjust["syn2_dest_ip"].ToString();
                        break;
                    case "TBIP3":
                        if (str != null) {
                            m_samplingAdjust["syn3_dest_ip"] = str;
                            m_fsBindSource.IP3 = str;
                        }
                        else m_fsBindSource.IP3 = m_samplingAdjust["syn3_dest_ip"].ToString();
                        break;
                    case "TBIP4":
                        if (str != null) {
                            m_samplingAdjust["syn4_dest_ip"] = str;
                            m_fsBindSource.IP4 = str;
                        }
                        else m_fsBindSource.IP4 = m_samplingAdjust["syn4_dest_ip"].ToString();
                        break;
                    case "TBIP5":
                        if (str != null) {
                            m_samplingAdjust["syn5_dest_ip"] = str;
                            m_fsBindSource.IP5 = str;
                        }
                        else m_fsBindSource.IP5 = m_samplingAdjust["syn5_dest_ip"].ToString();
                        break;
                    case "TBIP6":
                        if (str != null) {
                            m_samplingAdjust["syn6_dest_ip"] = str;
                            m_fsBindSource.IP6 = str;
                        }
                        else m_fsBindSource.IP6 = m_samplingAdjust["syn6_dest_ip"].ToString();
                        break;
                    case "TBIP7":
                        if (str != null) {
                            m_samplingAdjust["syn7_dest_ip"] = str;
                            m_fsBindSource.IP7 = str;
                        }
                        else m_fsBindSource.IP7 = m_samplingAdjust["syn7_dest_ip"].ToString();
                        break;
                    case "TBIP8":
                        if (str != null) {
                            m_samplingAdjust["syn8_dest_ip"] = str;
                            m_fsBindSource.IP8 = str;
                        }
                        else m_fsBindSource.IP8 = m_samplingAdjust["syn8_dest_ip"].ToString();
                        break;
                    case "TBIP9":
                        if (str != null) {
                            m_samplingAdjust["syn9_dest_ip"] = str;
                            m_fsBindSource.IP9 = str;
                        }
                        else m_fsBindSource.IP9 = m_samplingAdjust["syn9_dest_ip"].ToString();
                        break;
                    case "TBIP10":
                        if (str != null) {
                            m_samplingAdjust["syn10_dest_ip"] = str;
                            m_fsBindSource.IP10 = str;
                        }
                        else m_fsBindSource.IP10 = m_samplingAdjust["syn10_dest_ip"].ToString();
                        break;
                    case "TBIP11":
                        if (str != null) {
                            m_samplingAdjust["syn11_dest_ip"] = str;
                            m_fsBindSource.IP11 = str;
                        }
                        else m_fsBindSource.IP11 = m_samplingAdjust["syn11_dest_ip"].ToString();
                        break;
                    case "TBIP12":
                        if (str != null) {
                            m_samplingAdjust["syn12_dest_ip"] = str;
                            m_fsBindSource.IP12 = str;
                        }
                        else m_fsBindSource.IP12 = m_samplingAdjust["syn12_dest_ip"].ToString();
                        break;
                    case "TBIP13":
                        if (str != null) {
                            m_samplingAdjust["syn13_dest_ip"] = str;
                            m_fsBindSource.IP13 = str;
                        }
                        else m_fsBindSource.IP13 = m_samplingAdjust["syn13_dest_ip"].ToString();
                        break;
                    case "TBIP14":
                        if (str != null) {
                            m_samplingAdjust["syn14_dest_ip"] = str;
                            m_fsBindSource.IP14 = str;
                        }
                        else m_fsBindSource.IP14 = m_samplingAdjust["syn14_dest_ip"].ToString();
                        break;
                    case "TBIP15":
                        if (str != null) {
                            m_samplingAdjust["syn15_dest_ip"] = str;
                            m_fsBindSource.IP15 = str;
                        }
                        else m_fsBindSource.IP15 = m_samplingAdjust["syn15_dest_ip"].ToString();
                        break;
                    case "TBIP16":
                        if (str != null) {
                            m_samplingAdjust["syn16_dest_ip"] = str;
                            m_fsBindSource.IP16 = str;
                        }
                        else m_fsBindSource.IP16 = m_samplingAdjust["syn16_dest_ip"].ToString();
                        break;
                    // This case matches the name TBRCVIP, which differs from tbRecvIP, the control
                    // whose text InitLanguage sets. Its value goes to syn_source.
                    case "TBRCVIP":
                        if (str != null) {
                            m_samplingAdjust["syn_source"] = str;
                            m_fsBindSource.RecvIP = str;
                        }
                        else m_fsBindSource.RecvIP = m_samplingAdjust["syn_source"].ToString();
                        break;
                    // Boxes with any other name fall through unchanged, even though the address
                    // check above has already run.
                    default:
                        break;
                }
            }
        }
        /// <summary>パラメータ変更時(LostFocus)のコールバック</summary> 
        private void TextBox_LostFocus(object sender, RoutedEventArgs e) {
            // Same checks and write-back as TextBox_KeyDown, but with no key test, on every focus
            // loss. Pressing Enter and then leaving the box checks and writes the same text twice,
            // with the same result while SubnetMask is unchanged.
            string str;
            CommonFunctions cmFunc = new CommonFunctions();
            // For empty text, str ends up as "" whatever CheckIPAddress returns, because both
            // accepting branches below yield the text itself.
            KindOfIPAddr kindOfAddr = cmFunc.CheckIPAddress(((TextBox)sender).Text, this.SubnetMask);
            // 正しいアドレスの時
            if (kindOfAddr == KindOfIPAddr.IPv4Global &&
                ((TextBox)sender).Text != "0.0.1.1" && ((TextBox)sender).Text != "127.1.1.1") {
                str = ((TextBox)sender).Text;
            }
            else if (((TextBox)sender).Text == "") {//nullの可能性もある
                str = "";
            }
            else {
                str = null;
            }

            // 設定値を変更する
            switch (((TextBox)sender).Name.ToUpper()) {
                // Each TBIPn case either writes synn_dest_ip and IPn, or restores IPn from the row
                // when str is null. The mapping is the same as in TextBox_KeyDown.
                case "TBIP1":
                    if (str != null) {
                        m_samplingAdjust["syn1_dest_ip"] = str;
                        m_fsBindSource.IP1 = str;
                    }
                    else m_fsBindSource.IP1 = m_samplingAdjust["syn1_dest_ip"].ToString();
                    break;
                case "TBIP2":
                    if (str != null) {
                        m_samplingAdjust["syn2_dest_ip"] = str;
                        m_fsBindSource.IP2 = str;
                    }
                    else m_fsBindSource.IP2 = m_samplingAdjust["syn2_dest_ip"].ToString();
                    break;
                case "TBIP3":
                    if (str != null) {
                        m_samplingAdjust["syn3_dest_ip"] = str;
                        m_fsBindSource.IP3 = str;
                    }
                    else m_fsBindSource.IP3 = m_samplingAdjust["syn3_dest_ip"].ToString();
                    break;
                case "TBIP4":
                    if (str != null) {
                        m_samplingAdjust["syn4_dest_ip"] = str;
                        m_fsBindSource.IP4 = str;
                    }
                    else m_fsBindSource.IP4 = m_samplingAdjust["syn4_dest_ip"].ToString();
                    break;
                case "TBIP5":
                    if (str != null) {
                        m_samplingAdjust["syn5_dest_ip"] = str;
                        m_fsBindSource.IP5 = str;
                    }
                    else m_fsBindSource.IP5 = m_samplingAdjust["syn5_dest_ip"].ToString();
                    break;
                case "TBIP6":
                    if (str != null) {
                        m_samplingAdjust["syn6_dest_ip"] = str;
                        m_fsBindSource.IP6 = str;
                    }
                    else m_fsBindSource.IP6 = m_samplingAdjust["syn6_dest_ip"].ToString();
                    break;
                case "TBIP7":
                    if (str != null) {
                        m_samplingAdjust["syn7_dest_ip"] = str;
                        m_fsBindSource.IP7 = str;
                    }
                    else m_fsBindSource.IP7 = m_samplingAdjust["syn7_dest_ip"].ToString();
                    break;
                case "TBIP8":
                    if (str != null) {
                        m_samplingAdjust["syn8_dest_ip"] = str;
                        m_fsBindSource.IP8 = str;
                    }
                    else m_fsBindSource.IP8 = m_samplingAdjust["syn8_dest_ip"].ToString();
                    break;
                case "TBIP9":
                    if (str != null) {
                        m_samplingAdjust["syn9_dest_ip"] = str;
                        m_fsBindSource.IP9 = str;
                    }
                    else m_fsBindSource.IP9 = m_samplingAdjust["syn9_dest_ip"].ToString();
                    break;
                case "TBIP10":
                    if (str != null) {
                        m_samplingAdjust["syn10_dest_ip"] = str;
                        m_fsBindSource.IP10 = str;
                    }
                    else m_fsBindSource.IP10 = m_samplingAdjust["syn10_dest_ip"].ToString();
                    break;
                case "TBIP11":
                    if (str != null) {
                        m_samplingAdjust["syn11_dest_ip"] = str;
                        m_fsBindSource.IP11 = str;
                    }
                    else m_fsBindSource.IP11 = m_samplingAdjust["syn11_dest_ip"].ToString();
                    break;
                case "TBIP12":
                    if (str != null) {
                        m_samplingAdjust["syn12_dest_ip"] = str;
                        m_fsBindSource.IP12 = str;
                    }
                    else m_fsBindSource.IP12 = m_samplingAdjust["syn12_dest_ip"].ToString();
                    break;
                case "TBIP13":
                    if (str != null) {
                        m_samplingAdjust["syn13_dest_ip"] = str;
                        m_fsBindSource.IP13 = str;
                    }
                    else m_fsBindSource.IP13 = m_samplingAdjust["syn13_dest_ip"].ToString();
                    break;
                case "TBIP14":
                    if (str != null) {
                        m_samplingAdjust["syn14_dest_ip"] = str;
                        m_fsBindSource.IP14 = str;
                    }
                    else m_fsBindSource.IP14 = m_samplingAdjust["syn14_dest_ip"].ToString();
                    break;
                case "TBIP15":
                    if (str != null) {
                        m_samplingAdjust["syn15_dest_ip"] = str;
                        m_fsBindSource.IP15 = str;
                    }
                    else m_fsBindSource.IP15 = m_samplingAdjust["syn15_dest_ip"].ToString();
                    break;
                case "TBIP16":
                    if (str != null) {
                        m_samplingAdjust["syn16_dest_ip"] = str;
                        m_fsBindSource.IP16 = str;
                    }
                    else m_fsBindSource.IP16 = m_samplingAdjust["syn16_dest_ip"].ToString();
                    break;
                // Rejected text resets RecvIP from syn_source. A DBNull there comes back as an
                // empty string through ToString.
                case "TBRCVIP":
                    if (str != null) {
                        m_samplingAdjust["syn_source"] = str;
                        m_fsBindSource.RecvIP = str;
                    }
                    else m_fsBindSource.RecvIP = m_samplingAdjust["syn_source"].ToString();
                    break;
                default:
                    break;
            }

        }
        /// <summary>パラメータ変更時のコールバック</summary> 
        private void TextBox_KeyDown_1(object sender, KeyEventArgs e) {
            // Unlike the IP handlers, this handler ignores the sender's name and always targets
            // syn_multi and RecvMCastIP.
            if (e.Key == Key.Enter) {
                CommonFunctions cmFunc = new CommonFunctions();
                if (cmFunc.CheckIPAddress(((TextBox)sender).Text, "255.0.0.0") == KindOfIPAddr.IPv4MultiCast &&
                    ((TextBox)sender).Text != "224.0.0.1" || ((TextBox)sender).Text == "") {
                    // Storing syn_multi here does not update SelectMCastRecv. In this code that
                    // box follows syn_multi only when SelectDest is checked.
                    m_samplingAdjust["syn_multi"] = ((TextBox)sender).Text;
                    m_fsBindSource.RecvMCastIP = ((TextBox)sender).Text;
                }
                else {
                    // Rejected input restores the box from syn_multi and drops what was typed.
                    m_fsBindSource.RecvMCastIP = m_samplingAdjust["syn_multi"].ToString();
                }
            }
        }
        /// <summary>パラメータ変更時(LostFocus)のコールバック</summary> 
        private void TextBox_LostFocus_1(object sender, RoutedEventArgs e) {
            // Runs on focus loss with the same combined condition and the same fixed mask as
            // TextBox_KeyDown_1.
            CommonFunctions cmFunc = new CommonFunctions();
            if (cmFunc.CheckIPAddress(((TextBox)sender).Text, "255.0.0.0") == KindOfIPAddr.IPv4MultiCast &&
                ((TextBox)sender).Text != "224.0.0.1" || ((TextBox)sender).Text == "") {
                m_samplingAdjust["syn_multi"] = ((TextBox)sender).Text;
                m_fsBindSource.RecvMCastIP = ((TextBox)sender).Text;
            }
            else {
                // DBNull in syn_multi comes back as an empty box.
                m_fsBindSource.RecvMCastIP = m_samplingAdjust["syn_multi"].ToString();
            }
        }
        /// <summary>パラメータ変更時のコールバック</summary> 
        private void tbPort_KeyDown(object sender, KeyEventArgs e) {
            // Port boxes commit on Enter. The upper-cased box name picks the column, as with the
            // IP boxes.
            if (e.Key == Key.Enter) {
                int port;
                // ポート番号を変更する
                switch (((TextBox)sender).Name.ToUpper()) {
                    case "TBPORT1":
                        // TryParse together with 0 < port < 65536 accepts 1 to 65535. "8080" is
                        // stored as 8080, while "0", "65536", "-1", "" and "abc" all fail and
                        // reset the box from the stored column. Unlike the IP boxes, an empty port
                        // box is never stored. The restore unboxes with (int), so the column has
                        // to hold an Int32.
                        if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                            // The parsed int is stored, not the text, so a sign or leading zeros
                            // vanish: "+080" is saved as 80.
                            m_samplingAdjust["syn1_dest_port"] = port;
                            m_fsBindSource.Port1 = port;
                        }
                        else m_fsBindSource.Port1 = (int)m_samplingAdjust["syn1_dest_port"];
                        break;
                    case "TBPORT2":
                        if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                            m_samplingAdjust["syn2_dest_port"] = port;
                            m_fsBindSource.Port2 = port;
                        }
                        else m_fsBindSource.Port2 = (int)m_samplingAdjust["syn2_dest_port"];
                        break;
                    case "TBPORT3":
                        if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                            m_samplingAdjust["syn3_dest_port"] = port;
                            m_fsBindSource.Port3 = port;
                        }
                        else m_fsBindSource.Port3 = (int)m_samplingAdjust["syn3_dest_port"];
                        break;
                    case "TBPORT4":
                        if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                            m_samplingAdjust["syn4_dest_port"] = port;
                            m_fsBindSource.Port4 = port;
                        }
                        else m_fsBindSource.Port4 = (int)m_samplingAdjust["syn4_dest_port"];
                        break;
                    case "TBPORT5":
                        if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                            m_samplingAdjust["syn5_dest_port"] = port;
                            m_fsBindSource.Port5 = port;
                        }
                        else m_fsBindSource.Port5 = (int)m_samplingAdjust["syn5_dest_port"];
                        break;
                    case "TBPORT6":
                        if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                            m_samplingAdjust["syn6_dest_port"] = port;
                            m_fsBindSource.Port6 = port;
                        }
                        else m_fsBindSource.Port6 = (int)m_samplingAdjust["syn6_dest_port"];
                        break;
                    case "TBPORT7":
                        if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                            m_samplingAdjust["syn7_dest_port"] = port;
                            m_fsBindSource.Port7 = port;
                        }
                        else m_fsBindSource.Port7 = (int)m_samplingAdjust["syn7_dest_port"];
                        break;
                    case "TBPORT8":
                        if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                            m_samplingAdjust["syn8_dest_port"] = port;
                            m_fsBindSource.Port8 = port;
                        }
                        else m_fsBindSource.Port8 = (int)m_samplingAdjust["syn8_dest_port"];
                        break;
                    case "TBPORT9":
                        if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                            m_samplingAdjust["syn9_dest_port"] = port;
                            m_fsBindSource.Port9 = port;
                        }
                        else m_fsBindSource.Port9 = (int)m_samplingAdjust["syn9_dest_port"];
                        break;
                    case "TBPORT10":
                        if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                            m_samplingAdjust["syn10_dest_port"] = port;
                            m_fsBindSource.Port10 = port;
                        }
                        else m_fsBindSource.Port10 = (int)m_samplingAdjust["syn10_dest_port"];
                        break;
                    case "TBPORT11":
                        if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                            m_samplingAdjust["syn11_dest_port"] = port;
                            m_fsBindSource.Port11 = port;
                        }
                        else m_fsBindSource.Port11 = (int)m_samplingAdjust["syn11_dest_port"];
                        break;
                    case "TBPORT12":
                        if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                            m_samplingAdjust["syn12_dest_port"] = port;
                            m_fsBindSource.Port12 = port;
                        }
                        else m_fsBindSource.Port12 = (int)m_samplingAdjust["syn12_dest_port"];
                        break;
                    case "TBPORT13":
                        if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                            m_samplingAdjust["syn13_dest_port"] = port;
                            m_fsBindSource.Port13 = port;
                        }
                        else m_fsBindSource.Port13 = (int)m_samplingAdjust["syn13_dest_port"];
                        break;
                    case "TBPORT14":
                        if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                            m_samplingAdjust["syn14_dest_port"] = port;
                            m_fsBindSource.Port14 = port;
                        }
                        else m_fsBindSource.Port14 = (int)m_samplingAdjust["syn14_dest_port"];
                        break;
                    case "TBPORT15":
                        if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                            m_samplingAdjust["syn15_dest_port"] = port;
                            m_fsBindSource.Port15 = port;
                        }
                        else m_fsBindSource.Port15 = (int)m_samplingAdjust["syn15_dest_port"];
                        break;
                    case "TBPORT16":
                        if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                            m_samplingAdjust["syn16_dest_port"] = port;
                            m_fsBindSource.Port16 = port;
                        }
                        else m_fsBindSource.Port16 = (int)m_samplingAdjust["syn16_dest_port"];
                        break;
                    // Names that match no TBPORTn case change nothing.
                    default:
                        break;
                }
            }
        }
        /// <summary>パラメータ変更時(LostFocus)のコールバック</summary> 
        private void tbPort_LostFocus(object sender, RoutedEventArgs e) {
            // Focus-loss version of tbPort_KeyDown with the same per-box checks. Pressing Enter
            // and then leaving the box parses and writes the same value twice.
            int port;
            // ポート番号を変更する
            switch (((TextBox)sender).Name.ToUpper()) {
                case "TBPORT1":
                    // Same range rule as on Enter: "65535" is kept, and "65536" restores the
                    // stored port.
                    if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                        m_samplingAdjust["syn1_dest_port"] = port;
                        m_fsBindSource.Port1 = port;
                    }
                    else m_fsBindSource.Port1 = (int)m_samplingAdjust["syn1_dest_port"];
                    break;
                case "TBPORT2":
                    if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                        m_samplingAdjust["syn2_dest_port"] = port;
                        m_fsBindSource.Port2 = port;
                    }
                    else m_fsBindSource.Port2 = (int)m_samplingAdjust["syn2_dest_port"];
                    break;
                case "TBPORT3":
                    if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                        m_samplingAdjust["syn3_dest_port"] = port;
                        m_fsBindSource.Port3 = port;
                    }
                    else m_fsBindSource.Port3 = (int)m_samplingAdjust["syn3_dest_port"];
                    break;
                case "TBPORT4":
                    if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                        m_samplingAdjust["syn4_dest_port"] = port;
                        m_fsBindSource.Port4 = port;
                    }
                    else m_fsBindSource.Port4 = (int)m_samplingAdjust["syn4_dest_port"];
                    break;
                case "TBPORT5":
                    if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                        m_samplingAdjust["syn5_dest_port"] = port;
                        m_fsBindSource.Port5 = port;
                    }
                    else m_fsBindSource.Port5 = (int)m_samplingAdjust["syn5_dest_port"];
                    break;
                case "TBPORT6":
                    if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                        m_samplingAdjust["syn6_dest_port"] = port;
                        m_fsBindSource.Port6 = port;
                    }
                    else m_fsBindSource.Port6 = (int)m_samplingAdjust["syn6_dest_port"];
                    break;
                case "TBPORT7":
                    if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                        m_samplingAdjust["syn7_dest_port"] = port;
                        m_fsBindSource.Port7 = port;
                    }
                    else m_fsBindSource.Port7 = (int)m_samplingAdjust["syn7_dest_port"];
                    break;
                case "TBPORT8":
                    if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                        m_samplingAdjust["syn8_dest_port"] = port;
                        m_fsBindSource.Port8 = port;
                    }
                    else m_fsBindSource.Port8 = (int)m_samplingAdjust["syn8_dest_port"];
                    break;
                case "TBPORT9":
                    if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                        m_samplingAdjust["syn9_dest_port"] = port;
                        m_fsBindSource.Port9 = port;
                    }
                    else m_fsBindSource.Port9 = (int)m_samplingAdjust["syn9_dest_port"];
                    break;
                case "TBPORT10":
                    if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                        m_samplingAdjust["syn10_dest_port"] = port;
                        m_fsBindSource.Port10 = port;
                    }
                    else m_fsBindSource.Port10 = (int)m_samplingAdjust["syn10_dest_port"];
                    break;
                case "TBPORT11":
                    if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                        m_samplingAdjust["syn11_dest_port"] = port;
                        m_fsBindSource.Port11 = port;
                    }
                    else m_fsBindSource.Port11 = (int)m_samplingAdjust["syn11_dest_port"];
                    break;
                case "TBPORT12":
                    if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                        m_samplingAdjust["syn12_dest_port"] = port;
                        m_fsBindSource.Port12 = port;
                    }
                    else m_fsBindSource.Port12 = (int)m_samplingAdjust["syn12_dest_port"];
                    break;
                case "TBPORT13":
                    if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                        m_samplingAdjust["syn13_dest_port"] = port;
                        m_fsBindSource.Port13 = port;
                    }
                    else m_fsBindSource.Port13 = (int)m_samplingAdjust["syn13_dest_port"];
                    break;
                case "TBPORT14":
                    if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                        m_samplingAdjust["syn14_dest_port"] = port;
                        m_fsBindSource.Port14 = port;
                    }
                    else m_fsBindSource.Port14 = (int)m_samplingAdjust["syn14_dest_port"];
                    break;
                case "TBPORT15":
                    if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                        m_samplingAdjust["syn15_dest_port"] = port;
                        m_fsBindSource.Port15 = port;
                    }
                    else m_fsBindSource.Port15 = (int)m_samplingAdjust["syn15_dest_port"];
                    break;
                case "TBPORT16":
                    // Last port box. The columns run from syn1_dest_port to syn16_dest_port with
                    // no gaps.
                    if (int.TryParse(((TextBox)sender).Text, out port) && 0 < port && port < 65536) {
                        m_samplingAdjust["syn16_dest_port"] = port;
                        m_fsBindSource.Port16 = port;
                    }
                    else m_fsBindSource.Port16 = (int)m_samplingAdjust["syn16_dest_port"];
                    break;
                // Names outside TBPORT1 to TBPORT16 are ignored.
                default:
                    break;
            }
        }
    }
}

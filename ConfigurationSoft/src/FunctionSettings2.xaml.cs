/*
 * A WPF panel that shows and edits one station's function settings, taken from a ConfigDataSet. A
 * host sets DB, SystemName, ID and Line; on Loaded, Initialization finds the station row. It
 * enables or disables each group according to the system's response mode and the station type. It
 * then fills the equipment and channel combo boxes and wraps the station and transfer rows in a
 * StationSettingsBindSource that becomes the DataContext. Until the m_flagUpdate flag is raised at
 * the end of a successful load, the handlers that check the flag write nothing back, so the
 * programmatic selections made while loading do not overwrite stored values.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Dictionary;
using N8000;

namespace ConfigurationSoft
{
    /// <summary>
    /// FunctionSettings2.xaml の相互作用ロジック
    /// </summary>
    public partial class FunctionSettings2 : UserControl
    {
        /// <summary>
        /// Data set that every lookup reads, by filtering its Station, SystemInfo, Equipment,
        /// Transfer, AF and AudioTrigger tables on SystemName. It must be assigned before the
        /// control loads.
        /// </summary>
        public ConfigDataSet DB { get; set; }
        /// <summary>
        /// System whose rows are shown. Its value is quoted straight into every DataTable.Select
        /// filter string.
        /// </summary>
        public string SystemName { get; set; }
        /// <summary>
        /// Station id and line number of the station to show. Other classes can only set them;
        /// UserControl_Loaded reads them and passes them to Initialization, so they must be set
        /// before the control is loaded.
        /// </summary>
        public int ID { private get; set; }
        public int Line { private get; set; }

        /// <summary>
        /// Binding object built from the current station and transfer rows. It receives every edit
        /// and serves as the DataContext. It is null when no station row matched.
        /// </summary>
        StationSettingsBindSource m_staBindSource = null;
        /// <summary>
        /// Ordered list of AF equipment numbers offered by SelectRecAF. Position n in this list is
        /// item n of the combo box, which the record handlers rely on when they call ElementAt with
        /// a selected index.
        /// </summary>
        AFEqNoSelectionBindSource m_recAFNoBindSource = null;

        /// <summary>
        /// Raised only as the last step of a successful Initialization, and lowered at the start of
        /// each one. The selection and check handlers that test it push values into m_staBindSource
        /// only while it is true.
        /// </summary>
        bool m_flagUpdate = false;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FunctionSettings2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 録音先変更
        /// </summary>
        void SelectRecAF_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // The index must fall within the AF list's count, because ElementAt would throw for an
            // index at or past the end. Index -1, when nothing is selected, is filtered out the
            // same way.
            if (m_flagUpdate &&
                m_staBindSource != null &&
                m_recAFNoBindSource != null &&
                SelectRecAF.SelectedIndex > -1 &&
                m_recAFNoBindSource.Count > SelectRecAF.SelectedIndex)
            {
                // The selected position maps straight to the AF equipment number stored at that
                // position of m_recAFNoBindSource.
                m_staBindSource.SetStaRecSettings(m_recAFNoBindSource.ElementAt(SelectRecAF.SelectedIndex).AFEqNo);
            }
        }

        /// <summary>
        /// 録音チェックボックス変更（Check）
        /// </summary>
        void EnableRec_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Turning recording on defaults to the first AF in the list. With an empty list
            // nothing is stored and nothing is selected.
            if (m_flagUpdate &&
                m_recAFNoBindSource != null &&
                m_recAFNoBindSource.Count > 0)
            {
                m_staBindSource.SetStaRecSettings(m_recAFNoBindSource.ElementAt(0).AFEqNo);
                // Selecting index 0 can raise SelectRecAF_SelectionChanged, which stores the same
                // first AF number again.
                SelectRecAF.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 録音チェックボックス変更（Unchecked）
        /// </summary>
        void EnableRec_Unchecked(object sender, System.Windows.RoutedEventArgs e)
        {
            // Unchecking recording stores -1 as the recording target.
            if (m_flagUpdate &&
                m_staBindSource != null)
            {
                m_staBindSource.SetStaRecSettings(-1);
            }
        }

        /// <summary>
        /// 制御端子出力先Eqの変更
        /// </summary>
        void SelectExternalCtrlEquipmentNo_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // 端子No.をコンボボックスに設定
            if (SelectExternalCtrlEquipmentNo.SelectedIndex > 0)
            {
                // Index 0 is the blank item that each Init method inserts first, so only indexes
                // above 0 name a real equipment id. The item's text is that id.
                ComboBoxItem cmb = (ComboBoxItem)SelectExternalCtrlEquipmentNo.SelectedItem;
                // The id text is placed unquoted into the filter, so the ex_id comparison is
                // numeric. Only the first matching row's type is used.
                DataRow[] rows = DB.Equipment.Select("system_name = '" + this.SystemName + "' and ex_id = " + cmb.Content.ToString());
                if (rows.Count() > 0)
                {
                    int maxCh = 0;
                    // The channel count depends on the equipment type: 16 for N-8000MI and 32 for
                    // N-8000DI. Any other type leaves maxCh at 0, which yields an empty channel
                    // list. This output target offers no N-8000AF case, which matches
                    // InitAudioTriggerContactSelection listing only MI and DI units.
                    switch (rows.ElementAt(0)["ex_type"].ToString())
                    {
                        case "N-8000MI": maxCh = 16; break;
                        case "N-8000DI": maxCh = 32; break;
                    }

                    int i = 0;
                    // The channel list is rebuilt with items "1" to maxCh. A DI unit, for example,
                    // gets "1" to "32", and item index n shows channel n+1.
                    SelectExternalCtrlEquipmentCh.Items.Clear();
                    for (i = 0; i < maxCh; i++)
                    {
                        var item = new ComboBoxItem();
                        item.Content = (i + 1).ToString();
                        SelectExternalCtrlEquipmentCh.Items.Add(item);
                    }

                    // After the loop, i equals maxCh, so channel 1 is selected only when the list
                    // is not empty. The store for a real equipment happens through
                    // SelectExternalCtrlEquipmentCh_SelectionChanged, which this selection raises,
                    // and not in this handler.
                    if (i > 0 )
                    {
                        SelectExternalCtrlEquipmentCh.SelectedIndex = 0;
                    }
                }
            }
            else
            {
                // Choosing the blank equipment clears the channel list and stores an empty target,
                // but only once loading has finished.
                SelectExternalCtrlEquipmentCh.SelectedIndex = -1;
                SelectExternalCtrlEquipmentCh.Items.Clear();
                if (m_flagUpdate &&
                    m_staBindSource != null)
                {
                    m_staBindSource.SetTriggerEOutSettings("");
                }


            }
        }

        /// <summary>
        /// 制御端子出力先Chの変更
        /// </summary>
        void SelectExternalCtrlEquipmentCh_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Builds the stored target from both combo boxes, so it runs after every channel
            // change, including the one raised when the equipment handler selects channel 1.
            if (m_flagUpdate &&
                m_staBindSource != null)
            {
                if (SelectExternalCtrlEquipmentNo.SelectedIndex > 0)
                {
                    ComboBoxItem cmbNo = (ComboBoxItem)SelectExternalCtrlEquipmentNo.SelectedItem;
                    // The target text is the equipment id, a colon and the 1-based channel. For
                    // example, equipment "3" with channel index 4 selected gives "3:5".
                    m_staBindSource.SetTriggerEOutSettings(cmbNo.Content.ToString() + ":" +
                             (SelectExternalCtrlEquipmentCh.SelectedIndex + 1).ToString());
                }
                else
                {
                    // With no equipment chosen, the target is stored as an empty string, whatever
                    // channel index is set.
                    m_staBindSource.SetTriggerEOutSettings("");
                }

            }
        }

        /// <summary>
        /// ドアリモート先変更
        /// </summary>
        void SelectDoorRemoteEquipmentNo_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // 端子No.をコンボボックスに設定
            if (SelectDoorRemoteEquipmentNo.SelectedIndex > 0)
            {
                // Works like the external-control equipment handler, except that it drives the
                // door-remote combo boxes and SetDoorRemoteSettings.
                ComboBoxItem cmb = (ComboBoxItem)SelectDoorRemoteEquipmentNo.SelectedItem;
                DataRow[] rows = DB.Equipment.Select("system_name = '" + this.SystemName + "' and ex_id = " + cmb.Content.ToString());
                if (rows.Count() > 0)
                {
                    int maxCh = 0;
                    switch (rows.ElementAt(0)["ex_type"].ToString())
                    {
                        case "N-8000MI": maxCh = 16; break;
                        case "N-8000DI": maxCh = 32; break;
                        // Door-remote targets can also be N-8000AF units, which get 8 channels.
                        // This matches InitSelectDoorRemoteComboBox, which lists MI, DI and AF
                        // units.
                        case "N-8000AF": maxCh = 8; break;
                    }

                    int i = 0;
                    SelectDoorRemoteEquipmentCh.Items.Clear();
                    for (i = 0; i < maxCh; i++)
                    {
                        var item = new ComboBoxItem();
                        item.Content = (i + 1).ToString();
                        SelectDoorRemoteEquipmentCh.Items.Add(item);
                    }

                    // With a known type, channel 1 is selected. This raises the door-remote
                    // channel handler, which stores "id:1" when loading is finished.
                    if (i > 0)
                    {
                        SelectDoorRemoteEquipmentCh.SelectedIndex = 0;
                    }
                }
            }
            else
            {
                // The blank equipment empties the channel list and, after loading, stores an empty
                // door-remote target.
                SelectDoorRemoteEquipmentCh.SelectedIndex = -1;
                SelectDoorRemoteEquipmentCh.Items.Clear();
                if (m_flagUpdate &&
                    m_staBindSource != null)
                {
                    m_staBindSource.SetDoorRemoteSettings("");
                }
            }
        }

        /// <summary>
        /// ドアリモートCh変更
        /// </summary>
        void SelectDoorRemoteEquipmentCh_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Stores the door-remote target in the same "equipment:channel" form as the other
            // channel handlers. For example, equipment "12" with channel index 0 gives "12:1".
            if (m_flagUpdate &&
                m_staBindSource != null)
            {
                if (SelectDoorRemoteEquipmentNo.SelectedIndex > 0)
                {
                    ComboBoxItem cmbNo = (ComboBoxItem)SelectDoorRemoteEquipmentNo.SelectedItem;
                    m_staBindSource.SetDoorRemoteSettings(cmbNo.Content.ToString() + ":" +
                             (SelectDoorRemoteEquipmentCh.SelectedIndex + 1).ToString());
                }
                else
                {
                    m_staBindSource.SetDoorRemoteSettings("");
                }

            }
        }


        /// <summary>
        /// 呼出応答指示先Eqの変更
        /// </summary>
        void SelectContactOutEquipmentNo_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // 端子No.をコンボボックスに設定
            if (SelectContactOutEquipmentNo.SelectedIndex > 0)
            {
                // Same flow as the door-remote equipment handler, for the contact-output target.
                // MI, DI and AF units give 16, 32 and 8 channels, and any other type gives none.
                ComboBoxItem cmb = (ComboBoxItem)SelectContactOutEquipmentNo.SelectedItem;
                DataRow[] rows = DB.Equipment.Select("system_name = '" + this.SystemName + "' and ex_id = " + cmb.Content.ToString());
                if (rows.Count() > 0)
                {
                    int maxCh = 0;
                    switch (rows.ElementAt(0)["ex_type"].ToString())
                    {
                        case "N-8000MI": maxCh = 16; break;
                        case "N-8000DI": maxCh = 32; break;
                        case "N-8000AF": maxCh = 8; break;
                    }

                    int i = 0;
                    SelectContactOutEquipmentCh.Items.Clear();
                    for (i = 0; i < maxCh; i++)
                    {
                        var item = new ComboBoxItem();
                        item.Content = (i + 1).ToString();
                        SelectContactOutEquipmentCh.Items.Add(item);
                    }

                    if (i > 0)
                    {
                        SelectContactOutEquipmentCh.SelectedIndex = 0;
                    }
                }
            }
            else
            {
                // Clearing the equipment clears the channel list and, once loading is finished,
                // stores an empty contact-output setting.
                SelectContactOutEquipmentCh.SelectedIndex = -1;
                SelectContactOutEquipmentCh.Items.Clear();
                if (m_flagUpdate &&
                    m_staBindSource != null)
                {
                    m_staBindSource.SetContactOutSettings("");
                }
            }
        }

        /// <summary>
        /// 呼出応答指示先Chの変更
        /// </summary>
        void SelectContactOutEquipmentCh_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Writes the contact-output target as equipment id and 1-based channel joined by a
            // colon, or an empty string when the blank equipment is selected.
            if (m_flagUpdate &&
                m_staBindSource != null)
            {
                if (SelectContactOutEquipmentNo.SelectedIndex > 0)
                {
                    ComboBoxItem cmbNo = (ComboBoxItem)SelectContactOutEquipmentNo.SelectedItem;
                    m_staBindSource.SetContactOutSettings(cmbNo.Content.ToString() + ":" +
                             (SelectContactOutEquipmentCh.SelectedIndex + 1).ToString());
                }
                else
                {
                    m_staBindSource.SetContactOutSettings("");
                }

            }
        }

        /// <summary>
        /// 画面読み込み後
        /// </summary>
        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Reloads everything for the station given by the ID and Line properties each time the
            // control raises Loaded.
            Initialization(ID, Line);
        }

        /// <summary>
        /// ラジオボタンチェック
        /// </summary>
        void chkRadioButton_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            // One handler serves several radio buttons and tells them apart by their upper-cased
            // Name, so XAML names are matched without regard to case. It does not test
            // m_flagUpdate, so it also writes when Initialization sets these buttons.
            RadioButton radio = (RadioButton)sender;

            switch (radio.Name.ToUpper())
            {
                case "CHKAUTOCONNECT":
                    // The buttons form three exclusive sets: auto/continuous call,
                    // call-master/monitor/remote-contact, and level/audio. Checking one sets the
                    // matching mode on the bind source and unchecks the others in its set by code.
                    m_staBindSource.AutoMode = true;
                    chkContinuousCall.IsChecked = false;
                    break;
                case "CHKCONTINUOUSCALL":
                    m_staBindSource.ManualMode = true;
                    chkAutoConnect.IsChecked = false;
                    break;

                // In this set, each of the three buttons unchecks the other two, so exactly one
                // trigger mode stays checked.
                case "CHKCALLMASTER":
                    m_staBindSource.ModeCall = true;
                    chkMonitor.IsChecked = false;
                    SelectRemoteContactMode.IsChecked = false;
                    break;
                case "CHKMONITOR":
                    m_staBindSource.ModeMonitor = true;
                    chkCallMaster.IsChecked = false;
                    SelectRemoteContactMode.IsChecked = false;
                    break;
                case "SELECTREMOTECONTACTMODE":
                    m_staBindSource.ModeRemoteContact = true;
                    chkCallMaster.IsChecked = false;
                    chkMonitor.IsChecked = false;
                    break;

                // Level and audio detection are the last pair. A name that matches no case falls
                // through to default and changes nothing.
                case "CHKLEVEL":
                    m_staBindSource.DetectLevel = true;
                    chkAudio.IsChecked = false;
                    break;
                case "CHKAUDIO":
                    m_staBindSource.DetectAudio = true;
                    chkLevel.IsChecked = false;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// テキストボックスのキーダウン
        /// </summary>
        void TextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Return commits the box's text at once, without waiting for focus to leave.
            // TextBox_LostFocus uses the same name-to-property mapping for the case where focus
            // moves away.
            if (e.Key == Key.Return)
            {
                TextBox tbox = (TextBox)sender;

                // Each text box is identified by its upper-cased Name and sets one string property
                // of the bind source: group members 1 to 15, the four transfer targets, called
                // numbers 1 to 8, the E-in dial number and the activation code.
                switch (tbox.Name.ToUpper())
                {
                    case "TBGRPMEMBER1":
                        m_staBindSource.GroupMember1 = tbox.Text;
                        break;
                    case "TBGRPMEMBER2":
                        m_staBindSource.GroupMember2 = tbox.Text;
                        break;
                    case "TBGRPMEMBER3":
                        m_staBindSource.GroupMember3 = tbox.Text;
                        break;
                    case "TBGRPMEMBER4":
                        m_staBindSource.GroupMember4 = tbox.Text;
                        break;
                    case "TBGRPMEMBER5":
                        m_staBindSource.GroupMember5 = tbox.Text;
                        break;
                    case "TBGRPMEMBER6":
                        m_staBindSource.GroupMember6 = tbox.Text;
                        break;
                    case "TBGRPMEMBER7":
                        m_staBindSource.GroupMember7 = tbox.Text;
                        break;
                    case "TBGRPMEMBER8":
                        m_staBindSource.GroupMember8 = tbox.Text;
                        break;
                    case "TBGRPMEMBER9":
                        m_staBindSource.GroupMember9 = tbox.Text;
                        break;
                    case "TBGRPMEMBER10":
                        m_staBindSource.GroupMember10 = tbox.Text;
                        break;
                    case "TBGRPMEMBER11":
                        m_staBindSource.GroupMember11 = tbox.Text;
                        break;
                    case "TBGRPMEMBER12":
                        m_staBindSource.GroupMember12 = tbox.Text;
                        break;
                    case "TBGRPMEMBER13":
                        m_staBindSource.GroupMember13 = tbox.Text;
                        break;
                    case "TBGRPMEMBER14":
                        m_staBindSource.GroupMember14 = tbox.Text;
                        break;
                    case "TBGRPMEMBER15":
                        m_staBindSource.GroupMember15 = tbox.Text;
                        break;
                    case "TBXFERABS":
                        m_staBindSource.XferAbs = tbox.Text;
                        break;
                    case "TBXFERTIME":
                        m_staBindSource.XferTime = tbox.Text;
                        break;
                    case "TBXFERBUSY":
                        m_staBindSource.XferBusy = tbox.Text;
                        break;
                    case "TBXFERNOANS":
                        m_staBindSource.XferNoAns = tbox.Text;
                        break;
                    case "TBCALLEDNO1":
                        m_staBindSource.CalledNo1 = tbox.Text;
                        break;
                    case "TBCALLEDNO2":
                        m_staBindSource.CalledNo2 = tbox.Text;
                        break;
                    case "TBCALLEDNO3":
                        m_staBindSource.CalledNo3 = tbox.Text;
                        break;
                    case "TBCALLEDNO4":
                        m_staBindSource.CalledNo4 = tbox.Text;
                        break;
                    case "TBCALLEDNO5":
                        m_staBindSource.CalledNo5 = tbox.Text;
                        break;
                    case "TBCALLEDNO6":
                        m_staBindSource.CalledNo6 = tbox.Text;
                        break;
                    case "TBCALLEDNO7":
                        m_staBindSource.CalledNo7 = tbox.Text;
                        break;
                    case "TBCALLEDNO8":
                        m_staBindSource.CalledNo8 = tbox.Text;
                        break;
                    case "TBEINDIAL":
                        m_staBindSource.EInDial = tbox.Text;
                        break;
                    case "TBSTAACTIVATIONCODE":
                        m_staBindSource.StaActivationCode = tbox.Text;
                        break;
                    // Names not listed, and every key other than Return, leave the bind source
                    // untouched.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// テキストボックスのLostFocus
        /// </summary>
        void TextBox_LostFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            // Commits the text when focus leaves, so edits reach the bind source even without
            // pressing Return. The name mapping must stay in step with TextBox_KeyDown.
            TextBox tbox = (TextBox)sender;

            switch (tbox.Name.ToUpper())
            {
                case "TBGRPMEMBER1":
                    m_staBindSource.GroupMember1 = tbox.Text; break;
                case "TBGRPMEMBER2":
                    m_staBindSource.GroupMember2 = tbox.Text; break;
                case "TBGRPMEMBER3":
                    m_staBindSource.GroupMember3 = tbox.Text; break;
                case "TBGRPMEMBER4":
                    m_staBindSource.GroupMember4 = tbox.Text; break;
                case "TBGRPMEMBER5":
                    m_staBindSource.GroupMember5 = tbox.Text; break;
                case "TBGRPMEMBER6":
                    m_staBindSource.GroupMember6 = tbox.Text; break;
                case "TBGRPMEMBER7":
                    m_staBindSource.GroupMember7 = tbox.Text; break;
                case "TBGRPMEMBER8":
                    m_staBindSource.GroupMember8 = tbox.Text; break;
                case "TBGRPMEMBER9":
                    m_staBindSource.GroupMember9 = tbox.Text; break;
                case "TBGRPMEMBER10":
                    m_staBindSource.GroupMember10 = tbox.Text; break;
                case "TBGRPMEMBER11":
                    m_staBindSource.GroupMember11 = tbox.Text; break;
                case "TBGRPMEMBER12":
                    m_staBindSource.GroupMember12 = tbox.Text; break;
                case "TBGRPMEMBER13":
                    m_staBindSource.GroupMember13 = tbox.Text; break;
                case "TBGRPMEMBER14":
                    m_staBindSource.GroupMember14 = tbox.Text; break;
                case "TBGRPMEMBER15":
                    m_staBindSource.GroupMember15 = tbox.Text; break;
                case "TBXFERABS":
                    m_staBindSource.XferAbs = tbox.Text; break;
                case "TBXFERTIME":
                    m_staBindSource.XferTime = tbox.Text; break;
                case "TBXFERBUSY":
                    m_staBindSource.XferBusy = tbox.Text; break;
                case "TBXFERNOANS":
                    m_staBindSource.XferNoAns = tbox.Text; break;
                case "TBCALLEDNO1":
                    m_staBindSource.CalledNo1 = tbox.Text; break;
                case "TBCALLEDNO2":
                    m_staBindSource.CalledNo2 = tbox.Text; break;
                case "TBCALLEDNO3":
                    m_staBindSource.CalledNo3 = tbox.Text; break;
                case "TBCALLEDNO4":
                    m_staBindSource.CalledNo4 = tbox.Text; break;
                case "TBCALLEDNO5":
                    m_staBindSource.CalledNo5 = tbox.Text; break;
                case "TBCALLEDNO6":
                    m_staBindSource.CalledNo6 = tbox.Text; break;
                case "TBCALLEDNO7":
                    m_staBindSource.CalledNo7 = tbox.Text; break;
                case "TBCALLEDNO8":
                    m_staBindSource.CalledNo8 = tbox.Text; break;
                case "TBEINDIAL":
                    m_staBindSource.EInDial = tbox.Text; break;
                case "TBSTAACTIVATIONCODE":
                    m_staBindSource.StaActivationCode = tbox.Text; break;
                default:
                    break;
            }
        }

        /// <summary>
        /// コンボボックスの値変更
        /// </summary>
        void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Shared combo-box handler; only comboSPSelection is acted on, and any other sender
            // name is ignored.
            ComboBox cBox = sender as ComboBox;

            if (cBox.Name.ToUpper() == "COMBOSPSELECTION")
            {
                // Maps the speaker choice onto two flags. Index 0 clears both, index 1 sets
                // talking-internal only, and index 2 sets talking- and paging-internal.
                // Initialization applies the reverse mapping when it loads, so the two must change
                // together.
                if (cBox.SelectedIndex == 0)
                {
                    m_staBindSource.SpTalkingInternal = false;
                    m_staBindSource.SpPagingInternal = false;
                }
                else if (cBox.SelectedIndex == 1)
                {
                    m_staBindSource.SpTalkingInternal = true;
                    m_staBindSource.SpPagingInternal = false;
                }
                else if (cBox.SelectedIndex == 2)
                {
                    m_staBindSource.SpTalkingInternal = true;
                    m_staBindSource.SpPagingInternal = true; 
                }
                else
                {
                     // Any other index, such as -1 while the list is unselected, is forced back to
                     // -1 and leaves both flags as they were.
                     comboSPSelection.SelectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// 表示文字は各言語ごとに表示する
        /// </summary>
        /// <param name="lngData">使用言語</param>
        public void InitLanguage(LanguageData lngData)
        {
            // Applies translated captions. A null LanguageData leaves every caption as it is.
            if (lngData != null)
            {
                // Walks each key of the language list and applies it to the control that key is
                // tied to. Keys with no case here are skipped, and controls whose key is absent
                // keep their current text.
                foreach (int id1 in lngData.LngList.GetKeyList())
                {
                    switch (id1)
                    {
                        // Each value is fetched by converting the key to its index and reading the
                        // value at that index. TextBlock texts take a string cast, while Header
                        // and Content accept the object as it is.
                        case 40016: tbStaNo.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)) ; break;

                        case 51201: grpCallMode.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51202: chkAutoConnect.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51203: chkContinuousCall.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        // Some keys feed two controls at once through chained assignment; this one
                        // and the two door-remote keys below share one caption between a pair.
                        case 51204: chkWithCallTone1.Content = chkWithCallTone2.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51205: grpLevel.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51206: tbMicSense.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51207: tbSpkOut.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51208: tbCallVolume.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51209: grpGrpCall.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;

                        case 51210: grpCallTransfer.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51211: tbCallForwardTo.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51212: tbTimeBasedCallForwardTo.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51213: tbAbsTransferTo.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51214: tbGrpHuntingTo.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;

                        case 51215: grpBGM.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51216: EnableBGM.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51217: tbBGMInput.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;

                        case 51218: grpDoorRemote.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51219: tbMIDIEqNo1.Text = tbMIDIEqNo2.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51220: tbContactOut1.Text = tbContactOut2.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;

                        case 51221: grpCallStaIndication.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51222: tbControlOut.Text =(string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51223: tbCalledStaNo.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;

                        case 51224: tbDoorStaMode.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51225: tbAccessPriorityCall.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51226: tbRefusePriorityCall.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51227: tbAccessPag.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51228: tbExtEqCtrl.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;

                        case 51229: grpPriorityCall.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51230: tbPriorityLevel.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;

                        case 51231: grpRecConversation.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51232: EnableRec.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51233: tbRecAFNo.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;

                        case 51234: grpAudioTrigger.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51235: tbAccessAudioTrigger.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51236: grpTriggerMode.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51237: chkCallMaster.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51238: chkMonitor.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51239: SelectRemoteContactMode.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51240: tbEqNoContactNo.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51241: grpTrigger.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51242: chkLevel.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51243: chkAudio.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51244: tbDuration.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)) ; break;
                        case 51245: tbLevel.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)) ; break;

                        case 51246: tbAccessEmergCall.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)) ; break;
                        case 51247: tbAccessEmergAllPag.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)) ; break;
                        case 51248: tbAccessScanMonitor.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)) ; break;
                        case 51249: tbAccessTriggerSetting.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)) ; break;

                        case 51250: grpSpeakerSelection.Header = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;

                        case 51255: grpEInDial.Header = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;

                        // These three keys caption the speaker combo's first three items by
                        // position. Those positions are the indexes that ComboBox_SelectionChanged
                        // maps to speaker flags, so the item order in XAML must not change.
                        case 51256: ((ComboBoxItem)comboSPSelection.Items.GetItemAt(0)).Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51257: ((ComboBoxItem)comboSPSelection.Items.GetItemAt(1)).Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51258: ((ComboBoxItem)comboSPSelection.Items.GetItemAt(2)).Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;

                        case 51259: grpStaRestriction.Header = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51260: checkStaRestriction.Content = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51261: tbActivationCode.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;

                        case 51262: tbLongPressButton.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51263: tbDurationms.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;
                        case 51264: tbSensitivity.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id1)); break;

                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 各設定値を表示します。
        /// </summary>
        /// <param name="id">表示ID</param>
        /// <param name="lineNo">回線</param>
        public void Initialization(int id, int lineNo)
        {
            // The layout is disabled and writes are blocked for the whole load. Only the
            // successful path at the end raises both again.
            LayoutRoot.IsEnabled = false;
            m_flagUpdate = false;

            // Finds the station by system, id and line number; only the first match is used.
            var rows = DB.Station.Select("system_name = '" + SystemName + "' and id = " + id.ToString() +
                " and line_no = " + lineNo.ToString());

            if (rows.Count() != 0)
            {
                DataRow sta = rows.ElementAt(0);

                // A SystemInfo row for the system must exist, since ElementAt(0) throws on an
                // empty result.
                DataRow system = DB.SystemInfo.Select("system_name = '" + SystemName + "'").ElementAt(0);
                byte responseMode = 0;
                // The response_mode value is unboxed straight to byte, so the column must hold
                // byte values.
                responseMode = (byte)system["response_mode"];
                // Mode 0 enables every call-mode choice. Any other mode disables auto-connect,
                // continuous call and the first call-tone box but keeps the second enabled. The
                // station-type switch below runs afterwards and can override these settings.
                if (responseMode == 0)
                {
                    chkAutoConnect.IsEnabled = true;
                    chkContinuousCall.IsEnabled = true;
                    chkWithCallTone1.IsEnabled = true;
                    chkWithCallTone2.IsEnabled = true;
                }
                else
                {
                    chkAutoConnect.IsEnabled = false;
                    chkContinuousCall.IsEnabled = false;
                    chkWithCallTone1.IsEnabled = false;
                    chkWithCallTone2.IsEnabled = true;
                }

                // Reset on each load because only the N-8410MS branch disables the transfer-time
                // box, and a previous station's state must not carry over.
                tbXferTime.IsEnabled = true;

                // Cleared before the type switch. It keeps -1 for every type except N-8640DS and
                // N-8650DS, which get a selection further down.
                comboSPSelection.SelectedIndex = -1;

                // Sets which groups and check boxes are editable for the station type. Types not
                // named in a case use the default branch shared with the MS types.
                switch (sta["sta_type"].ToString())
                {
                    // N-8000CO stations keep only call-station indication, paging access, scan
                    // monitor and external control enabled.
                    case "N-8000CO":
                        grpCallMode.IsEnabled = false;
                        grpLevel.IsEnabled = false;
                        grpGrpCall.IsEnabled = false;
                        grpCallTransfer.IsEnabled = false;
                        grpPriorityCall.IsEnabled = false;
                        grpBGM.IsEnabled = false;
                        grpDoorRemote.IsEnabled = false;
                        grpCallStaIndication.IsEnabled = true;
                        grpSpeakerSelection.IsEnabled = false;
                        grpStaRestriction.IsEnabled = false;
                        grpEInDial.IsEnabled = false;

                        checkDoorStaMode.IsEnabled = false;
                        checkLongPressButton.IsEnabled = false;
                        checkAccessPriorityCall.IsEnabled = false;
                        checkRefusePriorityCall.IsEnabled = false;
                        checkAccessEmergCall.IsEnabled = false;
                        checkAccessPag.IsEnabled = true;
                        checkAccessEmergAllPag.IsEnabled = false;
                        checkAccessScanMonitor.IsEnabled = true;
                        checkEnableExtCtrl.IsEnabled = true;
                        checkAccessTriggerSetting.IsEnabled = false;

                        break;

                    case "N-8000AL":
                        grpCallMode.IsEnabled = false;
                        grpLevel.IsEnabled = true;
                        grpGrpCall.IsEnabled = true;
                        grpCallTransfer.IsEnabled = true;
                        grpPriorityCall.IsEnabled = false;
                        grpBGM.IsEnabled = false;
                        grpDoorRemote.IsEnabled = true;
                        grpCallStaIndication.IsEnabled = true;
                        grpSpeakerSelection.IsEnabled = false;
                        grpStaRestriction.IsEnabled = true;
                        grpEInDial.IsEnabled = false;

                        checkDoorStaMode.IsEnabled = false;
                        // For N-8000AL, priority-call access depends only on the response mode:
                        // enabled for mode 0, disabled for any other.
                        switch (responseMode)
                        {
                            case 0:
                                checkAccessPriorityCall.IsEnabled = true;
                                break;
                            default:
                                checkAccessPriorityCall.IsEnabled = false;
                                break;
                        }
                        checkLongPressButton.IsEnabled = false;
                        checkRefusePriorityCall.IsEnabled = false;
                        checkAccessPag.IsEnabled = true;
                        checkAccessEmergAllPag.IsEnabled = true;
                        checkAccessScanMonitor.IsEnabled = false;
                        checkEnableExtCtrl.IsEnabled = true;
                        checkAccessTriggerSetting.IsEnabled = false;

                        break;

                    // The four DS types share one branch and tell themselves apart by their
                    // sta_type string inside it.
                    case "N-8050DS":
                    case "N-8540DS":
                    case "N-8640DS":
                    case "N-8650DS":
                        grpCallMode.IsEnabled = true;
                        // Disabled here whatever the response mode, overriding the mode-0 block
                        // above for DS stations.
                        chkContinuousCall.IsEnabled = false;
                        chkWithCallTone2.IsEnabled = false;
                        grpLevel.IsEnabled = true;
                        grpGrpCall.IsEnabled = false;
                        grpCallTransfer.IsEnabled = false;
                        grpBGM.IsEnabled = true;
                        grpDoorRemote.IsEnabled = true;
                        grpCallStaIndication.IsEnabled = true;
                        // Only N-8640DS and N-8650DS get speaker selection, E-in dial and external
                        // control. N-8050DS and N-8540DS have all three disabled.
                        if (sta["sta_type"].ToString() == "N-8640DS" || sta["sta_type"].ToString() == "N-8650DS")
                        {
                            grpSpeakerSelection.IsEnabled = true;
                            grpEInDial.IsEnabled = true;
                            checkEnableExtCtrl.IsEnabled = true;
                        }
                        else
                        {
                            grpSpeakerSelection.IsEnabled = false;
                            grpEInDial.IsEnabled = false;
                            checkEnableExtCtrl.IsEnabled = false;
                        }
                        grpStaRestriction.IsEnabled = false;

                        checkAccessPriorityCall.IsEnabled = false;
                        // In mode 0, refusing priority calls is offered for every DS type except
                        // N-8050DS. The long-press option is offered for N-8640DS, N-8650DS and
                        // N-8050DS, which leaves N-8540DS as the only DS type without it.
                        switch (responseMode)
                        {
                            case 0:
                                if (sta["sta_type"].ToString() == "N-8050DS")
                                {
                                    checkRefusePriorityCall.IsEnabled = false;
                                }
                                else
                                {
                                    checkRefusePriorityCall.IsEnabled = true;
                                }
                                if (sta["sta_type"].ToString() == "N-8640DS" || sta["sta_type"].ToString() == "N-8650DS" || sta["sta_type"].ToString() == "N-8050DS")
                                {
                                    checkLongPressButton.IsEnabled = true;
                                }
                                else
                                {
                                    checkLongPressButton.IsEnabled = false;
                                }
                                grpPriorityCall.IsEnabled = false;
                                checkDoorStaMode.IsEnabled = true;
                                checkAccessEmergCall.IsEnabled = false;
                                break;
                            // Mode 1 and any other value share this branch: the priority-call
                            // group and emergency-call access are enabled, and the door-station,
                            // refuse and long-press options are disabled.
                            case 1:
                            default:
                                grpPriorityCall.IsEnabled = true;
                                checkDoorStaMode.IsEnabled = false;
                                checkRefusePriorityCall.IsEnabled = false;
                                checkAccessEmergCall.IsEnabled = true;
                                checkLongPressButton.IsEnabled = false;
                                break;
                        }
                        checkAccessPag.IsEnabled = false;
                        checkAccessEmergAllPag.IsEnabled = false;
                        checkAccessScanMonitor.IsEnabled = false;
                        checkAccessTriggerSetting.IsEnabled = false;

                        break;

                    // N-8410MS is the only type that disables the transfer-time box.
                    case "N-8410MS":
                        grpCallMode.IsEnabled = true;
                        grpLevel.IsEnabled = false;
                        grpGrpCall.IsEnabled = true;
                        grpCallTransfer.IsEnabled = true;
                        tbXferTime.IsEnabled = false;
                        grpPriorityCall.IsEnabled = false;
                        grpBGM.IsEnabled = false;
                        grpDoorRemote.IsEnabled = true;
                        grpCallStaIndication.IsEnabled = true;
                        grpSpeakerSelection.IsEnabled = false;
                        grpStaRestriction.IsEnabled = true;
                        grpEInDial.IsEnabled = false;

                        checkDoorStaMode.IsEnabled = false;
                        checkLongPressButton.IsEnabled = false;
                        checkAccessPriorityCall.IsEnabled = false;
                        checkRefusePriorityCall.IsEnabled = false;
                        checkAccessEmergCall.IsEnabled = false;
                        checkAccessPag.IsEnabled = true;
                        checkAccessEmergAllPag.IsEnabled = true;
                        checkAccessScanMonitor.IsEnabled = false;
                        checkEnableExtCtrl.IsEnabled = true;
                        checkAccessTriggerSetting.IsEnabled = true;

                        break;

                    // Also reached by any sta_type not matched above, which is why the restriction
                    // switch below lists the MS types again.
                    case "N-8000MS":
                    case "N-8010MS":
                    case "N-8011MS":
                    case "N-8020MS":
                    case "N-8031MS":
                    case "N-8033MS":
                    case "N-8600MS":
                    case "N-8610MS":
                    case "N-8616MS":
                    default:

                        grpCallMode.IsEnabled = true;
                        grpLevel.IsEnabled = true;
                        grpGrpCall.IsEnabled = true;
                        grpCallTransfer.IsEnabled = true;
                        grpPriorityCall.IsEnabled = false;
                        // N-8616MS is the one type in this branch without BGM.
                        if (sta["sta_type"].ToString() == "N-8616MS")
                        {
                            grpBGM.IsEnabled = false;
                        }
                        else
                        {
                            grpBGM.IsEnabled = true;
                        }

                        grpDoorRemote.IsEnabled = true;
                        grpCallStaIndication.IsEnabled = true;
                        grpSpeakerSelection.IsEnabled = false;
                        // Station restriction is enabled only for the listed MS types; an unknown
                        // type that fell into default has it disabled.
                        switch (sta["sta_type"].ToString())
                        {
                            case "N-8000MS":
                            case "N-8010MS":
                            case "N-8011MS":
                            case "N-8020MS":
                            case "N-8031MS":
                            case "N-8033MS":
                            case "N-8600MS":
                            case "N-8610MS":
                            case "N-8616MS":
                                grpStaRestriction.IsEnabled = true;
                                break;
                            default:
                                grpStaRestriction.IsEnabled = false;
                                break;
                        }

                        grpEInDial.IsEnabled = false;

                        checkDoorStaMode.IsEnabled = false;
                        checkLongPressButton.IsEnabled = false;

                        // Looks up the equipment by the station id. Its first row is read only in
                        // mode 0, which then needs at least one match.
                        var equip = DB.Equipment.Select("system_name = '" + SystemName + "' and id = " + id.ToString());
                        switch (responseMode)
                        {
                            case 0:
                                checkAccessPriorityCall.IsEnabled = true;
                                // When that equipment is N-8010EX, refusing priority calls is
                                // disabled in mode 0; any other equipment type enables it.
                                if (equip.ElementAt(0)["ex_type"].ToString() == "N-8010EX")
                                {
                                    checkRefusePriorityCall.IsEnabled = false;
                                }
                                else
                                {
                                    checkRefusePriorityCall.IsEnabled = true;
                                }
                                break;
                            case 1:
                            default:
                                checkAccessPriorityCall.IsEnabled = false;
                                checkRefusePriorityCall.IsEnabled = false;
                                break;
                        }
                        checkAccessEmergCall.IsEnabled = false;
                        checkAccessPag.IsEnabled = true;
                        checkAccessEmergAllPag.IsEnabled = true;
                        checkAccessScanMonitor.IsEnabled = false;
                        checkEnableExtCtrl.IsEnabled = true;
                        checkAccessTriggerSetting.IsEnabled = true;

                        break;
                }

                // Loading goes on only when a transfer row shares the station's pk. Without one,
                // the layout stays disabled and m_flagUpdate stays false.
                var trans = DB.Transfer.Select("pk = '" + sta["pk"].ToString() + "'");
                if (trans.Count() != 0)
                {
                    DataRow tmpTrans = trans.ElementAt(0);

                    // The combo boxes are filled while m_flagUpdate is still false. The selections
                    // made inside these calls, and the handlers they raise, therefore do not write
                    // stored values back.
                    InitSelectCallingComboBox(sta);
                    InitSelectDoorRemoteComboBox(sta);
                    // This call must come before the check-box line below, because it can clear
                    // the row's rec_id when the stored recorder is not a listed REC AF, which then
                    // leaves recording unchecked.
                    InitSelectRecAFComboBox(sta);
                    // m_flagUpdate is still false, so EnableRec's handlers write nothing back.
                    EnableRec.IsChecked = sta["rec_id"].ToString() != "";
                    // Fills the external-control target only for DS types that qualify; for other
                    // stations it leaves just the blank item.
                    InitAudioTriggerContactSelection(sta);

                    // The bind source is created after the combo boxes are filled and before any
                    // radio button is set, because chkRadioButton_Checked writes into it without
                    // testing m_flagUpdate.
                    m_staBindSource = new StationSettingsBindSource(DB, sta, tmpTrans);

                    // Each pair or trio of buttons is set from the bind source's flags. Any write
                    // the radio handler makes here stores the same mode that was just read.
                    if (m_staBindSource.AutoMode)
                    {
                        chkAutoConnect.IsChecked = true;
                        chkContinuousCall.IsChecked = false;
                    }
                    else
                    {
                        chkAutoConnect.IsChecked = false;
                        chkContinuousCall.IsChecked = true;
                    }

                    // Monitor wins over remote-contact, and call-master is the fallback when
                    // neither flag is set.
                    if (m_staBindSource.ModeMonitor)
                    {
                        chkCallMaster.IsChecked = false;
                        chkMonitor.IsChecked = true;
                        SelectRemoteContactMode.IsChecked = false;
                    }
                    else if (m_staBindSource.ModeRemoteContact)
                    {
                        chkCallMaster.IsChecked = false;
                        chkMonitor.IsChecked = false;
                        SelectRemoteContactMode.IsChecked = true;
                    }
                    else
                    {
                        chkCallMaster.IsChecked = true;
                        chkMonitor.IsChecked = false;
                        SelectRemoteContactMode.IsChecked = false;
                    }

                    // Audio detection is shown only when DetectAudio is true; otherwise the level
                    // button is checked.
                    if (m_staBindSource.DetectAudio)
                    {
                        chkLevel.IsChecked = false;
                        chkAudio.IsChecked = true;
                    }
                    else
                    {
                        chkLevel.IsChecked = true;
                        chkAudio.IsChecked = false;
                    }

                    // Reverse of ComboBox_SelectionChanged's mapping: talking-internal only gives
                    // index 1, both flags give index 2, and any other combination gives index 0,
                    // including paging-internal on its own.
                    if (sta["sta_type"].ToString() == "N-8640DS" || sta["sta_type"].ToString() == "N-8650DS")
                    {
                        if (m_staBindSource.SpTalkingInternal &&  !m_staBindSource.SpPagingInternal)
                        {
                            comboSPSelection.SelectedIndex = 1;
                        }
                        else if (m_staBindSource.SpTalkingInternal && m_staBindSource.SpPagingInternal)
                        {
                            comboSPSelection.SelectedIndex = 2;
                        }
                        else
                        {
                            comboSPSelection.SelectedIndex = 0;
                        }
                    }


                    // Binding is connected only after every control holds its initial state.
                    DataContext = m_staBindSource;

                    LayoutRoot.IsEnabled = true;
                    // Raised last, so that only user actions made after loading reach the
                    // flag-checked handlers.
                    m_flagUpdate = true;
                }
            }
            else
            {
                // With no matching station, the bind source is dropped and each target combo is
                // reduced to its blank item. The layout stays disabled.
                m_staBindSource = null;
                InitSelectCallingComboBox(null);
                InitSelectDoorRemoteComboBox(null);
                InitSelectRecAFComboBox(null);
                InitAudioTriggerContactSelection(null);
            }
        }


        /// <summary>
        /// ドアリモート先コンボボックスの表示文字列を初期化する
        /// </summary>
        /// <param name="sta">選択中の局設定情報（初期表示用）</param>
        void InitSelectDoorRemoteComboBox(DataRow sta)
        {
            // Rebuilds the door-remote equipment list. The first item is always blank, so list
            // index n > 0 is the n-th listed equipment.
            SelectDoorRemoteEquipmentNo.Items.Clear();

            var item = new ComboBoxItem();
            item.Content = "";
            SelectDoorRemoteEquipmentNo.Items.Add(item);

            if (sta != null)
            {
                var cf = new CommonFunctions();
                var eq = new stEquipmentAndSomeNo();
                eq.equipment = -1;
                eq.otherNo = -1;

                // The stored door_remote string is resolved into an equipment number and a second
                // number. The code below treats the second number as a 1-based channel.
                eq = cf.GetEquipmentAndNoFromStringWithID(sta["door_remote"].ToString(), DB.Equipment, SystemName);

                // The equipment rows are sorted by ex_id, so the list shows ids in ascending
                // order.
                var rows = DB.Equipment.Select("system_name = '" + this.SystemName + "'", "ex_id");
                int j = 0;
                int selectedRow = -1;

                // Only MI, DI and AF units are listed, the same types for which the door-remote
                // equipment handler knows channel counts.
                foreach (var row in rows)
                {
                    switch (row["ex_type"].ToString())
                    {
                        case "N-8000MI":
                        case "N-8000DI":
                        case "N-8000AF":

                            item = new ComboBoxItem();
                            item.Content = row["ex_id"].ToString();
                            SelectDoorRemoteEquipmentNo.Items.Add(item);
                            // j is incremented before the comparison, so it already counts the
                            // blank item and equals the new item's index. For example, the second
                            // listed unit gets index 2.
                            j++;

                            // If several rows share the stored id, the last one wins. With no
                            // match, selectedRow stays -1 and the blank item remains selected.
                            if (eq.equipment == (short)row["ex_id"])
                            {
                                selectedRow = j;
                            }

                            break;
                    }
                }

                // The equipment index must be set first: its handler rebuilds the channel list,
                // and only then can the channel index be applied. With channel 5 stored, for
                // example, index 4 is selected and shows "5".
                if (selectedRow >= 0)
                {
                    SelectDoorRemoteEquipmentNo.SelectedIndex = selectedRow;
                    SelectDoorRemoteEquipmentCh.SelectedIndex = eq.otherNo - 1;
                }
            }
        }
         

        /// <summary>
        /// 呼出応答使用Eq先コンボボックスの表示文字列を初期化する
        /// </summary>
        /// <param name="sta">選択中の局設定情報（初期表示用）</param>
        void InitSelectCallingComboBox(DataRow sta)
        {
            // Same procedure as the door-remote list, applied to the contact-output combo boxes
            // and the station's calling_no value.
            SelectContactOutEquipmentNo.Items.Clear();

            var item = new ComboBoxItem();
            item.Content = "";
            SelectContactOutEquipmentNo.Items.Add(item);

            if (sta != null)
            {
                var cf = new CommonFunctions();
                var eq = new stEquipmentAndSomeNo();
                eq.equipment = -1;
                eq.otherNo = -1;

                // Resolves calling_no into an equipment number and a 1-based channel.
                eq = cf.GetEquipmentAndNoFromStringWithID(sta["calling_no"].ToString(), DB.Equipment, SystemName);

                var rows = DB.Equipment.Select("system_name = '" + this.SystemName + "'", "ex_id");
                int j = 0;
                int selectedRow = -1;

                foreach (var row in rows)
                {
                    switch (row["ex_type"].ToString())
                    {
                        case "N-8000MI":
                        case "N-8000DI":
                        case "N-8000AF":

                            item = new ComboBoxItem();
                            item.Content = row["ex_id"].ToString();
                            SelectContactOutEquipmentNo.Items.Add(item);
                            j++;

                            // j already includes the blank item at index 0, so a match gives the
                            // combo index directly.
                            if (eq.equipment == (short)row["ex_id"])
                            {
                                selectedRow = j;
                            }

                            break;
                    }
                }

                if (selectedRow >= 0)
                {
                    SelectContactOutEquipmentNo.SelectedIndex = selectedRow;
                    // Set after the equipment index, whose handler has just filled this channel
                    // list. A stored channel of 1 gives index 0.
                    SelectContactOutEquipmentCh.SelectedIndex = eq.otherNo - 1;
                }
            }
        }
         
        /// <summary>
        /// 録音先AF設定先コンボボックスの表示文字列を表示する
        /// </summary>
        /// <param name="sta">選択中局（初期表示用）</param>
        void InitSelectRecAFComboBox(DataRow sta)
        {
            // A fresh AF list is built on each load, so entries from a previous station do not
            // carry over.
            m_recAFNoBindSource = null;
            m_recAFNoBindSource = new AFEqNoSelectionBindSource();

            // j is the combo index to select. It stays -1 when the station's stored recorder is
            // not found among the listed AF units.
            int j = -1;

            if (sta != null)
            {
                short recAFNo;

                var cf = new CommonFunctions();
                var eq = cf.GetEquipmentAndNoFromStringWithID(sta["rec_id"].ToString(), DB.Equipment, SystemName);

                // Only a positive equipment number counts as a stored recorder; 0 or a negative
                // result is treated as none, which is -1.
                if (eq.equipment > 0)
                {
                    recAFNo = eq.equipment;
                }
                else
                {
                    recAFNo = -1;
                }

                // Only N-8000AF units of this system are considered, in ascending ex_id order.
                var rows1 = DB.Equipment.Select("system_name = '" + this.SystemName + "' and ex_type = 'N-8000AF'", "ex_id");
                if (rows1.Count() != 0)
                {
                    int k = -1;

                    foreach (var row1 in rows1)
                    {
                        // AF rows are linked to their equipment through the equipment row's pk.
                        var rows = DB.AF.Select("pk = '" + row1["pk"].ToString() + "'");
                        if (rows.Count() != 0)
                        {
                            foreach (var tmpAF in rows)
                            {
                                switch (tmpAF["af_mode"].ToString())
                                {
                                    // Only AF rows in REC mode add an entry. An equipment with two
                                    // REC rows therefore appears twice, and a match then points j
                                    // at the later one.
                                    case "REC":
                                        k++;
                                        m_recAFNoBindSource.AddData((short)row1["ex_id"]);
                                        if ((short)row1["ex_id"] == recAFNo)
                                        {
                                            // k is the position of the entry just added, which is
                                            // also its index in SelectRecAF. For example, the
                                            // third REC entry gives k = 2.
                                            j = k;
                                        }
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }

                // The combo box takes its items from this list through its DataContext, so the
                // list must be assigned before SelectedIndex.
                SelectRecAF.DataContext = m_recAFNoBindSource;
                SelectRecAF.SelectedIndex = j;
                if (j == -1)
                {
                    // When the stored recorder is not a listed REC AF, rec_id is cleared directly
                    // in the DataRow. Initialization then derives EnableRec's state from this
                    // cleared value.
                    sta["rec_id"] = "";
                }
            }
            else
            {
                // With no station, an empty list is bound, so the recording combo shows nothing.
                SelectRecAF.DataContext = m_recAFNoBindSource;
            }
        }

        /// <summary>
        /// 音声感知切換出力先Eq先コンボボックスの表示文字列を初期化する
        /// </summary>
        /// <param name="sta">選択中の局設定情報（初期表示用）</param>
        void InitAudioTriggerContactSelection(DataRow sta)
        {
            // Always starts with only the blank item, so stations that do not qualify end up with
            // an empty choice.
            SelectExternalCtrlEquipmentNo.Items.Clear();

            var item = new ComboBoxItem();
            item.Content = "";
            SelectExternalCtrlEquipmentNo.Items.Add(item);

            if (sta == null)
            {
                return;
            }

            // External-control targets are offered only to N-8050DS, N-8640DS and N-8650DS
            // stations.
            if (sta["sta_type"].ToString() == "N-8050DS" || sta["sta_type"].ToString() == "N-8640DS" || sta["sta_type"].ToString() == "N-8650DS")
            {
                var eq1 = DB.Equipment.Select("system_name = '" + this.SystemName + "' and id = " + sta["id"].ToString());
                // The first equipment row with the station's id must exist, and its ex_type must
                // be N-8000EX, N-8640DS or N-8650DS for the list to be filled.
                if (eq1.ElementAt(0)["ex_type"].ToString() == "N-8000EX" || eq1.ElementAt(0)["ex_type"].ToString() == "N-8640DS" || eq1.ElementAt(0)["ex_type"].ToString() == "N-8650DS")
                {
                    var cf = new CommonFunctions();
                    var eq = new stEquipmentAndSomeNo();
                    eq.equipment = -1;
                    eq.otherNo = -1;

                    // An AudioTrigger row sharing the station's pk must exist, since its first
                    // row's trigger_eout_id is read without a count check.
                    var rows2 = DB.AudioTrigger.Select("pk = '" + sta["pk"].ToString() + "'");

                    // Resolves the stored trigger output into an equipment number and a 1-based
                    // channel.
                    eq = cf.GetEquipmentAndNoFromStringWithID(rows2.ElementAt(0)["trigger_eout_id"].ToString(), DB.Equipment, SystemName);

                    var rows = DB.Equipment.Select("system_name = '" + this.SystemName + "'", "ex_id");
                    int j = 0;
                    int selectedRow = -1;

                    foreach (var row in rows)
                    {
                        switch (row["ex_type"].ToString())
                        {
                            // Only MI and DI units are listed, matching the channel counts that
                            // SelectExternalCtrlEquipmentNo_SelectionChanged knows for this
                            // target.
                            case "N-8000MI":
                            case "N-8000DI": 

                                item = new ComboBoxItem();
                                item.Content = row["ex_id"].ToString();
                                SelectExternalCtrlEquipmentNo.Items.Add(item);
                                j++;

                                if (eq.equipment == (short)row["ex_id"])
                                {
                                    selectedRow = j;
                                }

                                break;
                        }
                    }

                    // The equipment is selected before the channel because the equipment's handler
                    // rebuilds the channel list. A stored channel of 3, for example, gives channel
                    // index 2.
                    if (selectedRow >= 0)
                    {
                        SelectExternalCtrlEquipmentNo.SelectedIndex = selectedRow;
                        SelectExternalCtrlEquipmentCh.SelectedIndex = eq.otherNo - 1;
                    }

                }
            }
        }
    }
}

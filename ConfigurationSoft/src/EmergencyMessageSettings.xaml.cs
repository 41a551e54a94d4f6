/*
 * Edits one equipment's station row in a configuration DataSet through a WPF user control. The
 * settings cover message enable, trigger sources, target number, repeat behaviour, contact output,
 * internal output, direction, an inhibit time window and speaker mute. Initialization finds the
 * equipment by SystemName and ID, takes its station row with line_no 1, and copies each column
 * into the controls before it sets m_flagUpdate and enables the layout. After that, each event
 * handler writes its control's state straight back into that DataRow, so every write is guarded by
 * m_flagUpdate and a non-null row to keep the loading itself from writing values back.
 * InitLanguage replaces captions from a language table and should run before Initialization so the
 * target list picks up the localized "All" label.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ConfigurationSoft
{
    public partial class EmergencyMessageSettings : UserControl
    {
        #region ===== メンバー変数 =====

        /// <summary>
        /// Caption for the first entry of comboPagNo, the entry that stands for all numbers rather
        /// than one. InitLanguage may replace it, but it is read only when Initialization rebuilds
        /// that list, so a later language change does not relabel a list that already exists.
        /// </summary>
        private string m_strAll = "All";
        /// <summary>
        /// Gate for every write-back handler. It is false while Initialization assigns control
        /// values, so the Checked and SelectionChanged events those assignments raise do not
        /// overwrite the row. It becomes true only after a supported station row has been fully
        /// loaded.
        /// </summary>
        private Boolean m_flagUpdate;
        /// <summary>
        /// Station row being edited. It stays null before loading, when the equipment type is not
        /// supported, or when no line_no 1 station row exists, and in each of those cases the
        /// guarded handlers do nothing.
        /// </summary>
        private DataRow m_station;

        #endregion

        #region ===== コンストラクタ =====

        //----------------------------------------------------------------------------
        // コンストラクタ
        //----------------------------------------------------------------------------
        public EmergencyMessageSettings()
        {
            InitializeComponent();

            // ID starts at -1, so if Loaded fires before a caller sets ID, Initialization searches
            // for equipment id -1 instead of a real selection.
            ID = -1;
            m_station = null;
        }

        #endregion

        #region ===== プロパティ =====

        /// <summary>
        /// Dataset holding the Equipment, Station and SystemInfo tables this control reads and
        /// writes. It must be set before Loaded fires or Initialization is called, because both use
        /// it without a null check.
        /// </summary>
        public ConfigDataSet DB { set; get; }

        /// <summary>
        /// System whose rows are selected. Every filter combines it with an id or ex_id and passes
        /// it through ToFilterValue so that a quote inside the name stays within the filter
        /// literal.
        /// </summary>
        public String SystemName { get; set; }

        /// <summary>
        /// Equipment id to edit. Callers can write it, but only the Loaded handler reads it,
        /// passing it on to Initialization.
        /// </summary>
        public Int32 ID { private get; set; }

        #endregion

        #region ===== イベントハンドラ =====

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Reloads the controls each time Loaded fires, using whatever ID was set beforehand.
            // Callers may also call Initialization directly with another id.
            Initialization(ID);
        }

        /// <summary>
        /// 有効／無効
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IsEnableEmergMessage_Checked(object sender, RoutedEventArgs e)
        {
            if ((m_flagUpdate == true) && (m_station != null))
            {
                // A null state from a three-state checkbox counts as enabled, the same rule the
                // other checkbox handlers use.
                if ((IsEnableEmergMessage.IsChecked == true) || (IsEnableEmergMessage.IsChecked == null))
                {
                    m_station["is_enable_msg_pag"] = true;
                }
                else
                {
                    m_station["is_enable_msg_pag"] = false;
                }
            }
        }

        /// <summary>
        /// 起動モード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkMode_Checked(object sender, RoutedEventArgs e)
        {
            if ((m_flagUpdate == true) && (m_station != null))
            {
                // Any change reads all three trigger checkboxes together, so the stored start_mode
                // reflects their combined state rather than only the box that was clicked.
                CheckBox chk = (CheckBox)sender;
                // Dispatch is by the upper-cased x:Name of the control. If one of these checkboxes
                // is renamed without updating the labels below, it stops updating start_mode.
                switch (chk.Name.ToUpper())
                {
                    case "CHKDIAL":
                    case "CHKCONTACT":
                    case "CHKEMERGENCYBUTTON":
                        SetStartMode(
                                chkDial.IsChecked.Value,
                                chkContact.IsChecked.Value,
                                chkEmergencyButton.IsChecked.Value);
                        break;
                }
            }
        }

        /// <summary>
        /// 発信相手
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboPagNo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((m_flagUpdate == true) && (m_station != null))
            {
                // Stores the list index itself. Index 0 is the m_strAll entry and index n is
                // number n, which is why Initialization can reselect the stored value directly by
                // index.
                m_station["msg_pag_id"] = (Int16)comboPagNo.SelectedIndex;
            }
        }

        /// <summary>
        /// 繰り返し動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioRepeat_Checked(object sender, RoutedEventArgs e)
        {
            if ((m_flagUpdate == true) && (m_station != null))
            {
                RadioButton chk = (RadioButton)sender;

                // Dispatch is by upper-cased control name. Only the button becoming checked writes
                // a value; the button being cleared is not matched here.
                switch (chk.Name.ToUpper())
                {
                    case "RADIOREPEAT":
                        // 0 means repeat continuously; any nonzero value is a repeat count written
                        // by the branch below or by comboTimes_SelectionChanged.
                        m_station["repeat_param"] = 0;
                        break;

                    case "RADIOCONTROLBYTIMES":
                        // Resets the count to its first entry. If the index actually changes while
                        // updates are on, comboTimes_SelectionChanged also stores 1, and the next
                        // line stores the same value, so the row ends at 1 either way.
                        comboTimes.SelectedIndex = 0;
                        m_station["repeat_param"] = 1;
                        break;
                }
            }
        }

        /// <summary>
        /// 繰り返し回数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboTimes_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((m_flagUpdate == true) && (m_station != null))
            {
                // Stores the count as index plus one, keeping 0 free for continuous repeat; for
                // example, the third entry (index 2) gives repeat_param 3.
                m_station["repeat_param"] = (Byte)(comboTimes.SelectedIndex + 1);
            }
        }

        /// <summary>
        /// 接点制御（子機種番号）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboMINo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Rebuilds the channel list for the chosen equipment. Unlike the other handlers, this
            // part runs even while m_flagUpdate is false, and Initialization relies on that to
            // fill comboMICh before it selects the stored channel.
            ComboBox combo = (ComboBox)sender;
            ComboBoxItem comboItem = (ComboBoxItem)combo.SelectedItem;

            // 入力チャンネル
            comboMICh.Items.Clear();
            // Index 0 is the blank entry Initialization places first, meaning no contact
            // equipment. Index -1 occurs while the list is being cleared; both cases take the else
            // branch.
            if (combo.SelectedIndex > 0)
            {
                Int32 channelMax;
                // The text of the chosen item is the equipment's ex_id, which is used to look up
                // its ex_type.
                DataRow[] equipments = DB.Equipment.Select("system_name = '" + ToFilterValue(SystemName) + "' and ex_id = " + comboItem.Content.ToString());
                // The channel count depends on ex_type: the three listed types give 32, 16 and 8
                // channels. Any other type returns early and leaves comboMICh empty.
                if (equipments.ElementAt(0)["ex_type"].ToString() == "N-8000DI")
                {
                    channelMax = 32;
                }
                else if (equipments.ElementAt(0)["ex_type"].ToString() == "N-8000MI")
                {
                    channelMax = 16;
                }
                else if (equipments.ElementAt(0)["ex_type"].ToString() == "N-8000AF")
                {
                    channelMax = 8;
                }
                else
                {
                    return;
                }

                // Fills entries "1" up to channelMax, so entry index i stands for channel i+1; for
                // example, 16 channels yield "1" through "16".
                for (Int32 lp = 0; lp < channelMax; lp++)
                {
                    ComboBoxItem comboChannel = new ComboBoxItem();

                    comboChannel.Content = (lp + 1).ToString();
                    comboMICh.Items.Add(comboChannel);
                }

                // Selecting the first channel raises comboMICh_SelectionChanged. With updates on,
                // that immediately writes interlock_contact for channel 1 of the newly chosen
                // equipment.
                comboMICh.SelectedIndex = 0;
            }
            else
            {
                // Choosing the blank entry clears the contact setting; the channel list was
                // already emptied above.
                if ((m_flagUpdate == true) && (m_station != null))
                {
                    m_station["interlock_contact"] = "";
                }
            }
        }

        /// <summary>
        /// 接点制御（入力チャンネル）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboMICh_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((m_flagUpdate == true) && (m_station != null))
            {
                // As in comboMINo_SelectionChanged, index 0 is the blank entry, so only a real
                // equipment entry produces a contact value.
                if (comboMINo.SelectedIndex > 0)
                {
                    ComboBoxItem comboItem = (ComboBoxItem)comboMINo.SelectedItem;

                    N8000.CommonFunctions commonFunctions = new N8000.CommonFunctions();

                    Int16 equipmentNo;
                    // The item text is the ex_id. If it does not parse as Int16, the contact is
                    // cleared instead of stored.
                    if (Int16.TryParse(comboItem.Content.ToString(), out equipmentNo))
                    {
                        // The stored form is "<id>:<channel>". The id is the value
                        // CommonFunctions.EquipmentNotoIDConverter returns for that ex_id, and the
                        // channel is the one-based entry number; for example, id 12 with the
                        // fourth channel (index 3) gives "12:4". Initialization reads this string
                        // back through GetEquipmentAndNoFromStringWithID.
                        Int16 id = commonFunctions.EquipmentNotoIDConverter(equipmentNo, DB.Equipment, SystemName);
                        m_station["interlock_contact"] = id.ToString() + ":" + (comboMICh.SelectedIndex + 1).ToString();
                    }
                    else
                    {
                        m_station["interlock_contact"] = "";
                    }
                }
                else
                {
                    m_station["interlock_contact"] = "";
                }
            }
        }

        /// <summary>
        /// BUSY OUTPUT／ONE SHOT OUTPUT
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioMode_Checked(object sender, RoutedEventArgs e)
        {
            if ((m_flagUpdate == true) && (m_station != null))
            {
                RadioButton radio = (RadioButton)sender;

                // Dispatch is by upper-cased control name. The two buttons store BUSY or ONESHOT,
                // the same strings Initialization tests when it reloads interlock_mode.
                switch (radio.Name.ToUpper())
                {
                    case "RADIOBUSY":
                        m_station["interlock_mode"] = "BUSY";
                        break;
                    case "RADIOONESHOT":
                        m_station["interlock_mode"] = "ONESHOT";
                        break;
                }
            }
        }

        /// <summary>
        /// チェックボックスの変更リスナ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkTimeInvalidEnable_Checked(object sender, RoutedEventArgs e)
        {
            if ((m_flagUpdate == true) && (m_station != null))
            {
                CheckBox chk = (CheckBox)sender;

                // A null state counts as checked, so the inhibit window is stored as enabled.
                if ((chk.IsChecked == true) || (chk.IsChecked == null))
                {
                    m_station["is_enable_invalid_mpag"] = true;
                }
                else
                {
                    m_station["is_enable_invalid_mpag"] = false;
                }
            }
        }

        /// <summary>
        /// 発報無効時間（開始時間）の入力値変更リスナ
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        private void timeInvalidStart_ChangeParameterEvent(string arg1, int arg2)
        {
            if ((m_flagUpdate == true) && (m_station != null))
            {
                // The stored time is edited as text: a two-digit hour at positions 0-1, one
                // separator at position 2, and a two-digit minute after it. arg1 names the part
                // the time picker changed and arg2 holds its new value.
                String invalidStart = m_station["invalid_mpag_start_time"].ToString();
                switch (arg1.ToUpper())
                {
                    case "HOUR":
                        // Replaces only the hour; for example, "08:30" with HOUR 9 becomes "09" +
                        // ":30" = "09:30".
                        invalidStart = arg2.ToString("00") + invalidStart.Substring(2);
                        break;

                    case "MIN":
                        // Keeps the first three characters (hour and separator) and replaces the
                        // minute; for example, "08:30" with MIN 5 becomes "08:05".
                        invalidStart = invalidStart.Substring(0, 3) + arg2.ToString("00");
                        break;

                    default:
                        // Any other part name returns without touching the row.
                        return;
                }
                m_station["invalid_mpag_start_time"] = invalidStart;
            }
        }

        /// <summary>
        /// 発報無効時間（終了時間）の入力値変更リスナ
        /// </summary>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        private void timeInvalidStop_ChangeParameterEvent(string arg1, int arg2)
        {
            if ((m_flagUpdate == true) && (m_station != null))
            {
                // Uses the same fixed-position edit as the start time, applied to
                // invalid_mpag_stop_time; for example, "17:00" with HOUR 18 gives "18:00".
                String invalidStop = m_station["invalid_mpag_stop_time"].ToString();
                switch (arg1.ToUpper())
                {
                    case "HOUR":
                        invalidStop = arg2.ToString("00") + invalidStop.Substring(2);
                        break;

                    case "MIN":
                        invalidStop = invalidStop.Substring(0, 3) + arg2.ToString("00");
                        break;

                    default:
                        return;
                }
                m_station["invalid_mpag_stop_time"] = invalidStop;
            }
        }

        /// <summary>
        /// 内制御出力の有効／無効
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkEnableInternalOutput_Checked(object sender, RoutedEventArgs e)
        {
            if ((m_flagUpdate == true) && (m_station != null))
            {
                CheckBox chk = (CheckBox)sender;

                // A null state counts as checked, so the internal output is stored as enabled.
                if ((chk.IsChecked == true) || (chk.IsChecked == null))
                {
                    m_station["is_enable_internal_eout"] = true;
                }
                else
                {
                    m_station["is_enable_internal_eout"] = false;
                }
            }
        }

        /// <summary>
        /// メッセージ着信方向の変更リスナ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkDirection_Changed(object sender, RoutedEventArgs e)
        {
            if ((m_flagUpdate == true) && (m_station != null))
            {
                CheckBox chkBox = (CheckBox)sender;
                // The two direction boxes are kept so that at least one stays checked, and the
                // stored value is BOTH, SEND or RECEIVE. Initialization maps those same strings
                // back onto the two boxes.
                if (sender == chkDirectionSend)
                {
                    if ((chkBox.IsChecked == true) || (chkBox.IsChecked == null))
                    {
                        if ((chkDirectionReceive.IsChecked == true)
                             || (chkDirectionReceive.IsChecked == null))
                        {
                            m_station["mpag_direction"] = "BOTH";
                        }
                        else
                        {
                            m_station["mpag_direction"] = "SEND";
                        }
                    }
                    else
                    {
                        // Clearing send would leave only receive, so receive is forced on and
                        // RECEIVE is stored. If receive was already checked, the result is the
                        // same.
                        chkDirectionReceive.IsChecked = true;
                        m_station["mpag_direction"] = "RECEIVE";
                    }
                }

                else if (sender == chkDirectionReceive)
                {
                    if ((chkBox.IsChecked == true) || (chkBox.IsChecked == null))
                    {
                        if ((chkDirectionSend.IsChecked == true)
                             || (chkDirectionSend.IsChecked == null))
                        {
                            m_station["mpag_direction"] = "BOTH";
                        }
                        else
                        {
                            m_station["mpag_direction"] = "RECEIVE";
                        }
                    }
                    else
                    {
                        // The mirror case: clearing receive forces send on and stores SEND.
                        chkDirectionSend.IsChecked = true;
                        m_station["mpag_direction"] = "SEND";
                    }
                }
            }
        }

        /// <summary>
        /// 内制御出力（モード選択）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioInternal_Checked(object sender, RoutedEventArgs e)
        {
            if ((m_flagUpdate == true) && (m_station != null))
            {
                RadioButton radio = (RadioButton)sender;

                // The button is identified by reference, not by name. Initialization shows any
                // stored value other than ONESHOT as BUSY.
                if (sender == radioInternalBusy)
                {
                    m_station["internal_eout_mode"] = "BUSY";
                }
                else if (sender == radioInternalOneshot)
                {
                    m_station["internal_eout_mode"] = "ONESHOT";
                }
            }
        }

        /// <summary>
        /// 制御を受けた場合内蔵SPをミュートする時の変更リスナー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkOperationTermToMute_Checked(object sender, RoutedEventArgs e)
        {
            if ((m_flagUpdate == true) && (m_station != null))
            {
                if (sender == chkOperationTermToMute)
                {
                    // msg_mute has three values: 1 when checked, 0 when unchecked, and 255 when
                    // the checkbox is disabled. Initialization enables the checkbox only for three
                    // of the supported equipment types.
                    if (chkOperationTermToMute.IsEnabled == true)
                    {
                        if (chkOperationTermToMute.IsChecked == true)
                        {
                            // Initialization tests msg_mute against 1 only, so 0 and 255 both
                            // reload as unchecked.
                            m_station["msg_mute"] = 1;
                        }
                        else
                        {
                            m_station["msg_mute"] = 0;
                        }
                    }
                    else
                    {
                        m_station["msg_mute"] = 255;
                    }
                }
            }
        }

        #endregion

        #region ===== パブリックメソッド =====

        /// <summary>
        /// 言語ファイルの初期化
        /// </summary>
        /// <param name="lngData"></param>
        public void InitLanguage(Dictionary.LanguageData lngData)
        {
            // A null language table leaves every default caption in place, including m_strAll.
            if (lngData != null)
            {
                // Iterates every key in the language list; keys not matched below are ignored.
                // Each value is read by converting the key to its index and fetching the entry at
                // that position.
                foreach (int key in lngData.LngList.GetKeyList())
                {
                    switch (key)
                    {
                        case 54001:
                            IsEnableEmergMessage.Content = lngData.LngList.GetByIndex(
                                            lngData.LngList.IndexOfKey(key));
                            break;

                        case 54002:
                            grpTrigger.Header = lngData.LngList.GetByIndex(
                                            lngData.LngList.IndexOfKey(key));
                            break;

                        case 54003:
                            chkDial.Content = lngData.LngList.GetByIndex(
                                            lngData.LngList.IndexOfKey(key));
                            break;

                        case 54004:
                            chkContact.Content = lngData.LngList.GetByIndex(
                                            lngData.LngList.IndexOfKey(key));
                            break;

                        case 54005:
                            // Text properties need a String cast, while Content and Header accept
                            // the object as it is.
                            tbPagNo.Text = (String)lngData.LngList.GetByIndex(
                                           lngData.LngList.IndexOfKey(key));
                            break;

                        case 54006:
                            grpRepeat.Header = lngData.LngList.GetByIndex(
                                            lngData.LngList.IndexOfKey(key));
                            break;

                        case 54007:
                            radioRepeat.Content = lngData.LngList.GetByIndex(
                                            lngData.LngList.IndexOfKey(key));
                            break;

                        case 54008:
                            radioControlByTimes.Content = lngData.LngList.GetByIndex(
                                            lngData.LngList.IndexOfKey(key));
                            break;

                        case 54009:
                            tbTimes.Text = (String)lngData.LngList.GetByIndex(
                                           lngData.LngList.IndexOfKey(key));
                            break;

                        case 54010:
                            grpContactCtrl.Header = lngData.LngList.GetByIndex(
                                            lngData.LngList.IndexOfKey(key));
                            break;

                        case 54011:
                            tbContactOut.Text = (String)lngData.LngList.GetByIndex(
                                           lngData.LngList.IndexOfKey(key));
                            break;

                        case 54012:
                            tbEqNo.Text = (String)lngData.LngList.GetByIndex(
                                           lngData.LngList.IndexOfKey(key));
                            break;

                        case 54013:
                            tbContactOutNo.Text = (String)lngData.LngList.GetByIndex(
                                           lngData.LngList.IndexOfKey(key));
                            break;

                        case 54014:
                            tbCtrlMode.Text = (String)lngData.LngList.GetByIndex(
                                           lngData.LngList.IndexOfKey(key));
                            break;

                        case 54015:
                            radioBusy.Content = lngData.LngList.GetByIndex(
                                           lngData.LngList.IndexOfKey(key));
                            break;

                        case 54016:
                            radioOneshot.Content = lngData.LngList.GetByIndex(
                                           lngData.LngList.IndexOfKey(key));
                            break;

                        case 54017:
                            // This value is stored rather than shown. It becomes the first
                            // comboPagNo entry the next time Initialization runs, so calling
                            // InitLanguage after loading leaves the current list unchanged.
                            m_strAll = (String)lngData.LngList.GetByIndex(
                                           lngData.LngList.IndexOfKey(key));
                            break;

                        case 54018:
                            chkEmergencyButton.Content = lngData.LngList.GetByIndex(
                                            lngData.LngList.IndexOfKey(key));
                            break;

                        case 54019:
                            grpInternalContactCtrl.Header = lngData.LngList.GetByIndex(
                                            lngData.LngList.IndexOfKey(key));
                            break;

                        case 54020:
                            chkEnableInternalOutput.Content = lngData.LngList.GetByIndex(
                                            lngData.LngList.IndexOfKey(key));
                            break;

                        case 54021:
                            tbMessagePagDirection.Text = (String)lngData.LngList.GetByIndex(
                                           lngData.LngList.IndexOfKey(key));
                            break;

                        case 54022:
                            chkDirectionSend.Content = lngData.LngList.GetByIndex(
                                            lngData.LngList.IndexOfKey(key));
                            break;

                        case 54023:
                            chkDirectionReceive.Content = lngData.LngList.GetByIndex(
                                            lngData.LngList.IndexOfKey(key));
                            break;

                        case 54024:
                            tbInternalCtrlMode.Text = (String)lngData.LngList.GetByIndex(
                                           lngData.LngList.IndexOfKey(key));
                            break;

                        case 54025:
                            radioInternalBusy.Content = lngData.LngList.GetByIndex(
                                           lngData.LngList.IndexOfKey(key));
                            break;

                        case 54026:
                            radioInternalOneshot.Content = lngData.LngList.GetByIndex(
                                           lngData.LngList.IndexOfKey(key));
                            break;

                        case 54027:
                            grpTimeBasedMagPaging.Header = lngData.LngList.GetByIndex(
                                            lngData.LngList.IndexOfKey(key));
                            break;

                        case 54028:
                            chkEnableInvalidTime.Content = lngData.LngList.GetByIndex(
                                            lngData.LngList.IndexOfKey(key));
                            break;

                        case 54029:
                            tbStartTime.Text = (String)lngData.LngList.GetByIndex(
                                           lngData.LngList.IndexOfKey(key));
                            break;

                        case 54030:
                            tbEndTime.Text = (String)lngData.LngList.GetByIndex(
                                           lngData.LngList.IndexOfKey(key));
                            break;

                        case 54031:
                            grpSpeakerOutput.Header = lngData.LngList.GetByIndex(
                                            lngData.LngList.IndexOfKey(key));
                            break;

                        case 54032:
                            chkOperationTermToMute.Content = lngData.LngList.GetByIndex(
                                            lngData.LngList.IndexOfKey(key));
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 入力画面の初期化
        /// </summary>
        /// <param name="id"></param>
        public void Initialization(Int32 id)
        {
            Int32 lp;

            // Disables input and drops the previous row before loading. The control is then never
            // editable against an old row while the new one loads, or if it fails to load.
            LayoutRoot.IsEnabled = false;
            // With the flag off, the Checked and SelectionChanged events raised by the assignments
            // below do not write back into the row.
            m_flagUpdate = false;
            m_station = null;

            String filter = "system_name = '" + ToFilterValue(SystemName) + "' and id = " + id.ToString();
            DataRow[] rows = DB.Equipment.Select(filter);
            // If no equipment matches, nothing else changes and the layout stays disabled.
            if (rows.Count() > 0)
            {
                DataRow localization = rows.ElementAt(0);
                // Only the eight listed ex_type values carry these message settings; every other
                // type falls to the default case.
                switch (localization["ex_type"].ToString())
                {
                    case "N-8500MS":
                    case "N-8510MS":
                    case "N-8515MS":
                    case "N-8510/5MS":
                    case "N-8600MS":
                    case "N-8610MS":
                    case "N-8616MS":
                    case "N-8610RM": // 対象機器
                        // The settings live on the station row with line_no 1 of that equipment.
                        // If there is no such row, nothing is loaded and the layout stays
                        // disabled.
                        DataRow[] stations = DB.Station.Select("system_name = '" + ToFilterValue(SystemName) + "' and id = " + id.ToString() + " and line_no = 1");
                        if (stations.Count() > 0)
                        {
                            m_station = stations.ElementAt(0);

                            if ((Boolean)m_station["is_enable_msg_pag"] == true)
                            {
                                IsEnableEmergMessage.IsChecked = true;
                            }
                            else
                            {
                                IsEnableEmergMessage.IsChecked = false;
                            }

                            // Three of the types get the trigger group disabled, so their start
                            // mode is shown but cannot be edited.
                            if ((localization["ex_type"].ToString() == "N-8500MS") || (localization["ex_type"].ToString() == "N-8600MS") || (localization["ex_type"].ToString() == "N-8610RM"))
                            {
                                grpTrigger.IsEnabled = false;
                            }
                            else
                            {
                                grpTrigger.IsEnabled = true;
                            }
                            // The emergency button trigger and the internal contact output group
                            // are enabled for only one of the types.
                            if ((localization["ex_type"].ToString() == "N-8616MS"))
                            {
                                chkEmergencyButton.IsEnabled = true;
                                grpInternalContactCtrl.IsEnabled = true;
                            }
                            else
                            {
                                chkEmergencyButton.IsEnabled = false;
                                grpInternalContactCtrl.IsEnabled = false;
                            }

                            // Mute is offered for three types. For the others, the box is shown
                            // unchecked and disabled, and msg_mute is not read.
                            if ((localization["ex_type"].ToString() == "N-8510/5MS")
                                || (localization["ex_type"].ToString() == "N-8610MS")
                                || (localization["ex_type"].ToString() == "N-8616MS"))
                            {
                                chkOperationTermToMute.IsEnabled = true;
                                if ((byte)m_station["msg_mute"] == 1)
                                {
                                    chkOperationTermToMute.IsChecked = true;
                                }
                                else
                                {
                                    chkOperationTermToMute.IsChecked = false;
                                }
                            }
                            else
                            {
                                chkOperationTermToMute.IsEnabled = false;
                                chkOperationTermToMute.IsChecked = false;
                            }

                            // 起動モード
                            chkDial.IsChecked = true;
                            chkContact.IsChecked = true;
                            chkEmergencyButton.IsChecked = true;

                            // All three trigger boxes start checked, and each of the three
                            // switches clears one box for the modes that lack that trigger,
                            // reversing SetStartMode. For example, INPUT_BUTTON clears only dial,
                            // leaving contact and button checked. A start_mode matching no case
                            // leaves all three checked.
                            switch (m_station["start_mode"].ToString())
                            {
                                case "EXTERNAL_INPUT":      // 接点入力起動
                                case "EMG_BUTTON":          // 非常送話装置ボタン起動
                                case "INPUT_BUTTON":        // 接点入力＋非常送話装置ボタン起動
                                    chkDial.IsChecked = false;
                                    break;

                                case "DIAL_OPERATION":      // ダイヤル操作起動
                                case "BOTH":                // ダイヤル操作＋接点入力起動
                                case "DIAL_BUTTON":         // ダイヤル操作＋非常送話装置ボタン起動
                                case "DIAL_INPT_BTN":       // ダイヤル操作＋接点入力＋非常送話装置ボタン起動
                                    break;
                            }

                            // The second pass clears contact for the three modes that have no
                            // contact input.
                            switch (m_station["start_mode"].ToString())
                            {
                                case "DIAL_OPERATION":      // ダイヤル操作起動
                                case "EMG_BUTTON":          // 非常送話装置ボタン起動
                                case "DIAL_BUTTON":         // ダイヤル操作＋非常送話装置ボタン起動
                                    chkContact.IsChecked = false;
                                    break;

                                case "EXTERNAL_INPUT":      // 接点入力起動
                                case "BOTH":                // ダイヤル操作＋接点入力起動
                                case "INPUT_BUTTON":        // 接点入力＋非常送話装置ボタン起動
                                case "DIAL_INPT_BTN":       // ダイヤル操作＋接点入力＋非常送話装置ボタン起動
                                    break;
                            }

                            // The third pass clears the emergency button for the three modes that
                            // have no button trigger.
                            switch (m_station["start_mode"].ToString())
                            {
                                case "DIAL_OPERATION":      // ダイヤル操作起動
                                case "EXTERNAL_INPUT":      // 接点入力起動
                                case "BOTH":                // ダイヤル操作＋接点入力起動
                                    chkEmergencyButton.IsChecked = false;
                                    break;

                                case "EMG_BUTTON":          // 非常送話装置ボタン起動
                                case "DIAL_BUTTON":         // ダイヤル操作＋非常送話装置ボタン起動
                                case "INPUT_BUTTON":        // 接点入力＋非常送話装置ボタン起動
                                case "DIAL_INPT_BTN":       // ダイヤル操作＋接点入力＋非常送話装置ボタン起動
                                    break;
                            }

                            // 発報対象
                            comboPagNo.Items.Clear();
                            // The target list gets one "All" entry plus one entry per number, with
                            // the count derived from pag_no_digits in SystemInfo. With no
                            // SystemInfo row, the list stays empty.
                            DataRow[] systems = DB.SystemInfo.Select("system_name = '" + ToFilterValue(SystemName) + "'");
                            if (systems.Count() > 0)
                            {
                                Int32 maxItems = 1;
                                // maxItems becomes 10^digits - 1, capped at 192. For example, 2
                                // digits give 99 numbered entries (100 with All), and 3 digits
                                // give 999, capped to 192.
                                for (Byte loop = 0; loop < (Byte)systems.ElementAt(0)["pag_no_digits"]; loop++)
                                {
                                    maxItems *= 10;
                                }
                                maxItems = maxItems - 1;
                                if (maxItems > 192)
                                {
                                    maxItems = 192;
                                }

                                ComboBoxItem comboItemAll = new ComboBoxItem();

                                comboItemAll.Content = m_strAll;
                                comboPagNo.Items.Add(comboItemAll);

                                for (lp = 0; lp < maxItems; lp++)
                                {
                                    ComboBoxItem ComboItem = new ComboBoxItem();

                                    ComboItem.Content = (lp + 1).ToString();
                                    comboPagNo.Items.Add(ComboItem);
                                }
                            }

                            // Selects the stored msg_pag_id only when it lies within the list. An
                            // out-of-range value leaves no selection and leaves the row as it is.
                            if (comboPagNo.Items.Count > (Int16)m_station["msg_pag_id"])
                            {
                                comboPagNo.SelectedIndex = (Int16)m_station["msg_pag_id"];
                            }

                            // 動作
                            if ((byte)m_station["repeat_param"] == 0)
                            {
                                // repeat_param 0 selects continuous repeat. Any other value n
                                // selects count mode with comboTimes index n-1; for example, 3
                                // gives index 2.
                                radioRepeat.IsChecked = true;
                                radioControlByTimes.IsChecked = false;
                            }
                            else
                            {
                                radioRepeat.IsChecked = false;
                                radioControlByTimes.IsChecked = true;
                                comboTimes.SelectedIndex = ((Byte)m_station["repeat_param"] - 1);
                            }

                            // 接点制御
                            N8000.CommonFunctions commonFunctions = new N8000.CommonFunctions();
                            // Splits the stored interlock_contact, in the "<id>:<channel>" form
                            // written by comboMICh_SelectionChanged, into an equipment number and
                            // a channel number.
                            N8000.stEquipmentAndSomeNo mi = commonFunctions.GetEquipmentAndNoFromStringWithID(m_station["interlock_contact"].ToString(), DB.Equipment, SystemName);

                            comboMINo.Items.Clear();
                            comboMICh.Items.Clear();

                            // The blank entry at index 0 means no contact equipment; both contact
                            // handlers treat index 0 that way.
                            ComboBoxItem comboBoxItem = new ComboBoxItem();
                            comboBoxItem.Content = "";
                            comboMINo.Items.Add(comboBoxItem);

                            Int32 index = 0;
                            Int32 indexMatch = -1;

                            filter = "system_name = '" + ToFilterValue(SystemName) + "'";
                            // Sorting by ex_id lists the equipment in ascending number order.
                            DataRow[] equipments = DB.Equipment.Select(filter, "ex_id");
                            if (equipments.Count() > 0)
                            {
                                foreach (DataRow m_row2 in equipments)
                                {
                                    // Only the three listed types are offered, the same types
                                    // comboMINo_SelectionChanged knows channel counts for.
                                    switch (m_row2["ex_type"].ToString())
                                    {
                                        case "N-8000MI":
                                        case "N-8000DI":    // 入力（３２）
                                        case "N-8000AF":    // 音声入力
                                            comboBoxItem = new ComboBoxItem();
                                            comboBoxItem.Content = m_row2["ex_id"].ToString();
                                            comboMINo.Items.Add(comboBoxItem);
                                            // index counts the entries added, so the first
                                            // equipment sits at index 1 after the blank entry.
                                            // indexMatch records the entry whose ex_id equals the
                                            // parsed equipment.
                                            index++;
                                            if (mi.equipment == (Int16)m_row2["ex_id"])
                                            {
                                                indexMatch = index;
                                            }
                                            break;
                                    }
                                }
                            }

                            // When nothing matches, for example an empty interlock_contact, no
                            // equipment is selected and comboMICh stays empty.
                            if (indexMatch >= 0)
                            {
                                // Selecting the equipment runs comboMINo_SelectionChanged, which
                                // fills comboMICh, so the channel can only be selected after this
                                // line. Channel n maps to index n-1; for example, channel 4 gives
                                // index 3.
                                comboMINo.SelectedIndex = indexMatch;

                                comboMICh.SelectedIndex = mi.otherNo - 1;
                            }

                            // 接点制御モード
                            if (m_station["interlock_mode"].ToString() == "BUSY")
                            {
                                // Any interlock_mode other than BUSY is shown as one-shot.
                                radioBusy.IsChecked = true;
                                radioOneshot.IsChecked = false;
                            }
                            else
                            {
                                radioBusy.IsChecked = false;
                                radioOneshot.IsChecked = true;
                            }

                            // 内制御出力の有効／無効
                            if ((Boolean)m_station["is_enable_internal_eout"] == true)
                            {
                                chkEnableInternalOutput.IsChecked = true;
                            }
                            else
                            {
                                chkEnableInternalOutput.IsChecked = false;
                            }

                            // メッセージ着信方向
                            switch (m_station["mpag_direction"].ToString())
                            {
                                case "RECEIVE":     // 着信のみ
                                    chkDirectionSend.IsChecked = false;
                                    chkDirectionReceive.IsChecked = true;
                                    break;
                                case "BOTH":        // 両方
                                    chkDirectionSend.IsChecked = true;
                                    chkDirectionReceive.IsChecked = true;
                                    break;
                                // Any value other than RECEIVE or BOTH is shown as send only.
                                default:            // 発信のみ
                                    chkDirectionSend.IsChecked = true;
                                    chkDirectionReceive.IsChecked = false;
                                    break;
                            }

                            // 内制御出力
                            if (m_station["internal_eout_mode"].ToString() == "ONESHOT")
                            {
                                // Only ONESHOT selects the one-shot button; every other stored
                                // value shows BUSY.
                                radioInternalOneshot.IsChecked = true;
                                radioInternalBusy.IsChecked = false;
                            }
                            else
                            {
                                radioInternalBusy.IsChecked = true;
                                radioInternalOneshot.IsChecked = false;
                            }

                            // 発報無効時間（有効／無効）
                            if ((Boolean)m_station["is_enable_invalid_mpag"] == true)
                            {
                                chkEnableInvalidTime.IsChecked = true;
                            }
                            else
                            {
                                chkEnableInvalidTime.IsChecked = false;
                            }
                            // 発報無効時間
                            timeInvalidStart.SelectTime(m_station["invalid_mpag_start_time"].ToString());
                            // The pickers receive the stored strings as they are, in the same
                            // layout the two ChangeParameterEvent handlers edit by position.
                            timeInvalidStop.SelectTime(m_station["invalid_mpag_stop_time"].ToString());

                            // Write-backs and input are enabled only here, after every control
                            // holds the row's values. Enabling them earlier would let the loading
                            // assignments overwrite columns such as interlock_contact and
                            // repeat_param.
                            m_flagUpdate = true;

                            LayoutRoot.IsEnabled = true;
                        }
                        break;
                    default:
                        // For an unsupported type, only the enable box is cleared. No column is
                        // written because the flag is off and m_station is null, and the layout
                        // stays disabled.
                        IsEnableEmergMessage.IsChecked = false;
                        break;
                }
            }
        }

        #endregion

        #region ===== プライベートメソッド =====

        /// <summary>
        /// Maps the three trigger checkboxes to one start_mode string, covering all seven non-empty
        /// combinations. For example, dial off, contact on and button on gives INPUT_BUTTON.
        /// </summary>
        private void SetStartMode(Boolean dial, Boolean externalIn, Boolean emergencyBtn)
        {
            if ((dial == true) && (externalIn == false) && (emergencyBtn == false))
            {
                m_station["start_mode"] = "DIAL_OPERATION";
            }
            else if ((dial == true) && (externalIn == true) && (emergencyBtn == false))
            {
                m_station["start_mode"] = "BOTH";
            }
            else if ((dial == true) && (externalIn == false) && (emergencyBtn == true))
            {
                m_station["start_mode"] = "DIAL_BUTTON";
            }
            else if ((dial == true) && (externalIn == true) && (emergencyBtn == true))
            {
                m_station["start_mode"] = "DIAL_INPT_BTN";
            }
            else if ((dial == false) && (externalIn == true) && (emergencyBtn == false))
            {
                m_station["start_mode"] = "EXTERNAL_INPUT";
            }
            else if ((dial == false) && (externalIn == true) && (emergencyBtn == true))
            {
                m_station["start_mode"] = "INPUT_BUTTON";
            }
            else if ((dial == false) && (externalIn == false) && (emergencyBtn == true))
            {
                m_station["start_mode"] = "EMG_BUTTON";
            }
            else
            {
                // Selecting no trigger is not kept: the dial box is re-checked and DIAL_OPERATION
                // is stored, so one trigger stays selected.
                chkDial.IsChecked = true;
                m_station["start_mode"] = "DIAL_OPERATION";
            }
        }

        /// <summary>
        /// 抽出条件に埋め込む文字列のエスケープ
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static String ToFilterValue(String value)
        {
            // Doubles each single quote so the value stays one string literal inside a
            // DataTable.Select filter; for example, a'b becomes a''b. Null is returned as null,
            // which string concatenation in the filters turns into an empty name.
            return (value == null) ? null : value.Replace("'", "''");
        }

        #endregion
    }
}

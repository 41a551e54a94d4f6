/*
 * Edits one system's settings in a shared ConfigDataSet inside a WPF user control: response mode,
 * daylight saving, clock sync time, passwords, NTP server settings, and which equipment acts as
 * master clock, time signal source or NTP client. Every read and write goes through the first
 * SystemInfo row whose system_name equals SystemName, so DB and SystemName must be assigned before
 * the control loads. UpdateAll copies that row into the controls and rebuilds the equipment list
 * in m_eqBindSource. UI event handlers and the list's ChangeParameterEvent write straight back
 * into the DataRows. Role changes from the list also rebuild the list so its flags follow the
 * stored ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Documents;
using System.Data;
using N8000;

using Dictionary;

namespace ConfigurationSoft
{
    /// <summary>
    /// SystemFunctionSettings.xaml の相互作用ロジック
    /// </summary>
    public partial class SystemFunctionSettings : UserControl
    {
        /// <summary>
        /// Bound data for the equipment list and the control's DataContext.
        /// UpdateSystemFunctionList clears and refills it, and its ChangeParameterEvent reports the
        /// user's role toggles to ReceiveChangeParameterEvent.
        /// </summary>
        public SystemFunctionListSource m_eqBindSource;
        /// <summary>
        /// Raised through SendMessage with a kind string and a payload. In this class it only
        /// carries "OldSystemPassword" together with the decoded previous system password.
        /// </summary>
        public event Action<string, object> m_dlgSendMessage;

        // システム名
        public string SystemName { get; set; }

        // DB
        public ConfigDataSet DB  { get; set; }
        /// <summary>
        /// Set only by InitLanguage when it receives non-null data, and passed to each password
        /// dialog so the dialog uses the same language. It stays null until InitLanguage has been
        /// called with real data.
        /// </summary>
        private Dictionary.LanguageData LngData { get; set; }

        /// <summary>
        /// Holds the system password as decoded before the first change made through this control.
        /// Null means it has not been captured yet, so only the first password change records and
        /// reports it.
        /// </summary>
        public string OldSystemPassword { get; set; }

        /// <summary>
        /// Creates the list source and subscribes to it before it becomes the DataContext, so list
        /// edits made through XAML bindings already reach ReceiveChangeParameterEvent.
        /// </summary>
        public SystemFunctionSettings()
        {
            InitializeComponent();
            m_eqBindSource = new SystemFunctionListSource();
            // List toggles for master clock, time signal and NTP client arrive here as a kind
            // string plus the clicked row's data.
            m_eqBindSource.ChangeParameterEvent += new Action<string, SystemFunctionListData>(ReceiveChangeParameterEvent);
            OldSystemPassword = null;
            this.DataContext = m_eqBindSource;
        }

        #region イベント処理
        /// <summary>
        /// Fills every control from the database first, and only then routes clock-sync picker
        /// changes to ChangeClockSyncTimeParameter. Each Loaded event adds this subscription again.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            UpdateAll();
            ClockSyncTime.ChangeParameterEvent += new Action<string, int>(ChangeClockSyncTimeParameter);
        }

        /// <summary>
        /// Reads only sys_func1010, so the same handler gives the right result whichever radio
        /// button raised it. A checked or indeterminate sys_func1010 stores response_mode 0.
        /// Otherwise it stores 1, switches every Func row of the system to CONVERSATION priority,
        /// and rechecks every station's group member slots.
        /// </summary>
        private void ResponseMode_Checked(object sender, RoutedEventArgs e)
        {
            if (DB != null)
            {
                // Only the first matching row is used. The handler does nothing when the system
                // row is missing.
                DataRow[] system_dr = DB.SystemInfo.Select("system_name = '" + this.SystemName + "'");

                if (system_dr.Count() != 0)
                {
                    if (sys_func1010.IsChecked == true || sys_func1010.IsChecked == null)
                    {
                        system_dr.ElementAt(0)["response_mode"] = 0;
                    }
                    else
                    {
                        system_dr.ElementAt(0)["response_mode"] = 1;

                        // In mode 1, the paging priority of all Func rows for this system is
                        // forced to "CONVERSATION". Switching back to mode 0 does not restore the
                        // earlier values.
                        DataRow[] con_dr = DB.Func.Select("system_name = '" + this.SystemName + "'");

                        if (con_dr.Count() > 0)
                        {
                            foreach (DataRow i in con_dr)
                            {
                                i["pag_priority_mode"] = "CONVERSATION";
                            }
                        }

                        DataRow[] sta_dr = DB.Station.Select("system_name ='" + SystemName + "'");

                        if (sta_dr.Count() != 0)
                        {
                            foreach (DataRow i in sta_dr)
                            {
                                // The cast requires the id column to hold a short. The id is
                                // passed on so that CheckGroupMemberNumber can refuse the station
                                // itself as a member of its own group.
                                short id = (short)i["id"];

                                // Each of the 15 member slots is rewritten with the checked
                                // result. A slot whose member is unknown or of an unaccepted
                                // station type becomes an empty string. An accepted slot is stored
                                // again in the form produced by the round trip through the two
                                // converters.
                                i["gr_member1"] = CheckGroupMemberNumber(i["gr_member1"].ToString(), id);
                                i["gr_member2"] = CheckGroupMemberNumber(i["gr_member2"].ToString(), id);
                                i["gr_member3"] = CheckGroupMemberNumber(i["gr_member3"].ToString(), id);
                                i["gr_member4"] = CheckGroupMemberNumber(i["gr_member4"].ToString(), id);
                                i["gr_member5"] = CheckGroupMemberNumber(i["gr_member5"].ToString(), id);
                                i["gr_member6"] = CheckGroupMemberNumber(i["gr_member6"].ToString(), id);
                                i["gr_member7"] = CheckGroupMemberNumber(i["gr_member7"].ToString(), id);
                                i["gr_member8"] = CheckGroupMemberNumber(i["gr_member8"].ToString(), id);
                                i["gr_member9"] = CheckGroupMemberNumber(i["gr_member9"].ToString(), id);
                                i["gr_member10"] = CheckGroupMemberNumber(i["gr_member10"].ToString(), id);
                                i["gr_member11"] = CheckGroupMemberNumber(i["gr_member11"].ToString(), id);
                                i["gr_member12"] = CheckGroupMemberNumber(i["gr_member12"].ToString(), id);
                                i["gr_member13"] = CheckGroupMemberNumber(i["gr_member13"].ToString(), id);
                                i["gr_member14"] = CheckGroupMemberNumber(i["gr_member14"].ToString(), id);
                                i["gr_member15"] = CheckGroupMemberNumber(i["gr_member15"].ToString(), id);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A checked or indeterminate sys_func2210 sets DST_enable to true, and an unchecked one
        /// sets it to false. Nothing is written while DB is null or the system row is missing.
        /// </summary>
        private void DST_Checked(object sender, RoutedEventArgs e)
        {
            if (DB != null)
            {
                DataRow[] system_dr = DB.SystemInfo.Select("system_name = '" + this.SystemName + "'");

                if (system_dr.Count() != 0)
                {
                    if (sys_func2210.IsChecked == true || sys_func2210.IsChecked == null)
                    {
                        system_dr.ElementAt(0)["DST_enable"] = true;
                    }
                    else
                    {
                        system_dr.ElementAt(0)["DST_enable"] = false;
                    }
                }
            }
        }

        /// <summary>
        /// Opens a string-mode dialog limited to 15 characters. ShowDialog returning true or null
        /// both count as accepted, and only false (cancelled) skips the update.
        /// </summary>
        private void btnSystemPassword_Click(object sender, RoutedEventArgs e)
        {
            Dialog_ChangePassword diagPassword = new Dialog_ChangePassword();

            diagPassword.InputMode = CommonFunctions.Mode.STRING;
            diagPassword.SetLimitLength(15);
            diagPassword.InitLanguage(LngData);

            if (diagPassword.ShowDialog() != false)
            {
                DataRow[] system_dr = DB.SystemInfo.Select("system_name= '" + SystemName + "'");

                if (system_dr.Count() != 0)
                {
                    CommonFunctions func = new CommonFunctions();

                    // The stored password is decoded with SystemName only on the first change. The
                    // host is then told the old value once, and later changes do not overwrite or
                    // resend it.
                    if (OldSystemPassword == null)
                    {
                        OldSystemPassword = func.PasswordDecorder(system_dr.ElementAt(0)["passwd"].ToString(), SystemName);
                        SendMessage("OldSystemPassword", OldSystemPassword);
                    }

                    // The new password is encoded with SystemName before it is stored. A null
                    // result from the encoder leaves the passwd column unchanged.
                    String password = func.PasswordEncorder(diagPassword.Password, SystemName);

                    if (password != null)
                    {
                        system_dr.ElementAt(0)["passwd"] = password;
                    }
                } 
            }
        }

        /// <summary>
        /// Opens a numeric dialog limited to 4 digits and stores the result as a short in
        /// sta_passwd. For example "0123" is stored as 123. Input that does not parse as a short
        /// leaves the stored value unchanged.
        /// </summary>
        private void btnMaintenancePassword_Click(object sender, RoutedEventArgs e)
        {
            Dialog_ChangePassword diagPassword = new Dialog_ChangePassword();

            diagPassword.InputMode = CommonFunctions.Mode.NUMBER;
            diagPassword.SetLimitLength(4);
            diagPassword.InitLanguage(LngData);

            if (diagPassword.ShowDialog() != false)
            {
                DataRow[] system_dr = DB.SystemInfo.Select("system_name= '" + SystemName + "'");

                if (system_dr.Count() != 0)
                {
                    short value;

                    if (short.TryParse(diagPassword.Password, out value))
                    {
                        system_dr.ElementAt(0)["sta_passwd"] = value;
                    }
                }
            }
        }
        
        /// <summary>
        /// Commits the text to co_passwd when the box loses focus. Text that parses as a short is
        /// stored and shown again padded to four digits, so "7" becomes "0007". Text that does not
        /// parse is replaced with the stored value in the same format.
        /// </summary>
        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox text_box = (TextBox)sender;
            DataRow[] system_dr = DB.SystemInfo.Select("system_name= '" + SystemName + "'");

            if (system_dr.Count() != 0)
            {
                short value;

                if (short.TryParse(text_box.Text, out value))
                {
                    system_dr.ElementAt(0)["co_passwd"] = value;
                    text_box.Text = value.ToString("0000");
                }
                else
                {
                    text_box.Text = ((short)system_dr.ElementAt(0)["co_passwd"]).ToString("0000");
                }
            }
        }
        
        /// <summary>
        /// Same commit as TextBox_LostFocus, but triggered by Enter so the value can be applied
        /// without leaving the box. The two handlers must be kept in step.
        /// </summary>
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                TextBox text_box = (TextBox)sender;
                DataRow[] system_dr = DB.SystemInfo.Select("system_name= '" + SystemName + "'");

                if (system_dr.Count() != 0)
                {
                    short value;

                    if (short.TryParse(text_box.Text, out value))
                    {
                        system_dr.ElementAt(0)["co_passwd"] = value;
                        text_box.Text = value.ToString("0000");
                    }
                    else
                    {
                        text_box.Text = ((short)system_dr.ElementAt(0)["co_passwd"]).ToString("0000");
                    }
                }
            }
        }
        
        private void NTPAddress_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox address = (TextBox)sender;
            DataRow[] system_dr = DB.SystemInfo.Select("system_name= '" + SystemName + "'");

            CommonFunctions func = new CommonFunctions();

            if (system_dr.Count() != 0)
            {
                system_dr.ElementAt(0)["svr_addr"] = "";

                if (func.CheckIPAddress(address.Text) == true && address.Text != "0.0.0.0")
                {
                    system_dr.ElementAt(0)["svr_addr"] = address.Text;
                }
                else
                {
                    address.Text = (string)system_dr.ElementAt(0)["svr_addr"];
                }
            }
        }
        
        /// <summary>
        /// Enter-key twin of NTPAddress_LostFocus with the same blank-then-validate order. Invalid
        /// input therefore also empties both the column and the box.
        /// </summary>
        private void NTPAddress_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                TextBox address = (TextBox)sender;
                DataRow[] system_dr = DB.SystemInfo.Select("system_name= '" + SystemName + "'");

                CommonFunctions func = new CommonFunctions();

                if (system_dr.Count() != 0)
                {
                    system_dr.ElementAt(0)["svr_addr"] = "";

                    if (func.CheckIPAddress(address.Text) == true && address.Text != "0.0.0.0")
                    {
                        system_dr.ElementAt(0)["svr_addr"] = address.Text;
                    }
                    else
                    {
                        address.Text = (string)system_dr.ElementAt(0)["svr_addr"];
                    }
                }
            }
        }
        
        /// <summary>
        /// Blanks NTP_port, then stores the parsed number only when it is 123 or lies in
        /// 1024–65535. The box is then refreshed from the column. For example "8080" is kept, while
        /// "500" or "abc" leaves both the column and the box empty.
        /// </summary>
        private void NTPPort_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox text_box = (TextBox)sender;
            DataRow[] system_dr = DB.SystemInfo.Select("system_name= '" + SystemName + "'");

            if (system_dr.Count() != 0)
            {
                system_dr.ElementAt(0)["NTP_port"] = "";
                int value;

                if (int.TryParse(text_box.Text, out value))
                {
                    if (value == 123 || (1024 <= value && value <= 65535))
                    {
                        system_dr.ElementAt(0)["NTP_port"] = value;
                    }
                }

                text_box.Text = (string)system_dr.ElementAt(0)["NTP_port"];
            }
        }
        
        /// <summary>
        /// Enter-key twin of NTPPort_LostFocus with the same accepted values: 123, or 1024 to
        /// 65535.
        /// </summary>
        private void NTPPort_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                TextBox text_box = (TextBox)sender;
                DataRow[] system_dr = DB.SystemInfo.Select("system_name= '" + SystemName + "'");

                if (system_dr.Count() != 0)
                {
                    system_dr.ElementAt(0)["NTP_port"] = "";
                    int value;

                    if (int.TryParse(text_box.Text, out value))
                    {
                        if (value == 123 || (1024 <= value && value <= 65535))
                        {
                            system_dr.ElementAt(0)["NTP_port"] = value;
                        }
                    }

                    text_box.Text = (string)system_dr.ElementAt(0)["NTP_port"];
                }
            }
        }
        
        /// <summary>
        /// NTP_start_time is handled as a fixed-width string with the hour in characters 0–1, a
        /// separator at 2 and the minutes from 3 on. The sender's upper-cased name decides which
        /// part is replaced, and senders other than the two NTP combos return without writing. For
        /// example, with "03:15" stored, hour index 7 gives "07:15" and then minute index 2 gives
        /// "07:45".
        /// </summary>
        private void ChangeNTPStartTime(object sender, SelectionChangedEventArgs e)
        {
            DataRow[] system_dr = DB.SystemInfo.Select("system_name = '" + this.SystemName + "'");

            if (system_dr.Count() != 0)
            {
                ComboBox combo_box = (ComboBox)sender;
                string datetime = system_dr.ElementAt(0)["NTP_start_time"].ToString();

                switch (combo_box.Name.ToUpper())
                {
                    case "COMBONTPHOUR":
                        int hour = combo_box.SelectedIndex;
                        // The combo index is the hour itself, zero-padded, so index 0 gives "00".
                        // Substring(2) keeps the separator and the minutes, which requires the
                        // stored string to have at least two characters.
                        datetime = hour.ToString("00") + datetime.Substring(2);
                        break;
                    case "COMBONTPMINUTE":
                        short minute;

                        // Only three minute choices exist: 0→15, 1→30, 2→45. Any other index falls
                        // back to 15, which matches how UpdateSystemSetting maps unknown minutes
                        // to index 0.
                        switch (combo_box.SelectedIndex)
                        {
                            case (0):
                                minute = 15;
                                break;
                            case (1):
                                minute = 30;
                                break;
                            case (2):
                                minute = 45;
                                break;
                            default:
                                minute = 15;
                                break;
                        }

                        // The first three characters (hour and separator) are kept. All minute
                        // choices have two digits, so plain ToString keeps the fixed width.
                        datetime = datetime.Substring(0, 3) + minute.ToString();
                        break;
                    default:
                        return;
                }
                system_dr.ElementAt(0)["NTP_start_time"] = datetime;
            }
        }

        /// <summary>
        /// Works in three passes: choose the start or end string from the combo's name, replace one
        /// fixed-position field, then write the result back to the same column. The layout is
        /// "MM/W/DDD/HH": month in characters 0–1, week digit at 3, day-of-week abbreviation at 5–7
        /// and hour at 9–10. For example "03/1/SUN/02".
        /// </summary>
        private void ChangeDSTParamter(object sender, SelectionChangedEventArgs e)
        {
            DataRow[] system_dr = DB.SystemInfo.Select("system_name = '" + this.SystemName + "'");

            if (system_dr.Count() != 0)
            {
                ComboBox combo_box = (ComboBox)sender;
                string dst_parameter;
                
                // Combo names are compared upper-cased, so the "_S" combos edit dst_start_time and
                // the "_E" combos edit dst_end_time. Any other sender returns without changing
                // anything.
                switch (combo_box.Name.ToUpper())
                {
                    case "COMBOMONTH_S":
                    case "COMBOWEEK_S":
                    case "COMBODAY_S":
                    case "COMBOHOUR_S":
                        dst_parameter = system_dr.ElementAt(0)["dst_start_time"].ToString();
                        break;
                    case "COMBOMONTH_E":
                    case "COMBOWEEK_E":
                    case "COMBODAY_E":
                    case "COMBOHOUR_E":
                        dst_parameter = system_dr.ElementAt(0)["dst_end_time"].ToString();
                        break;
                    default:
                        return;
                }
            
                switch (combo_box.Name.ToUpper())
                {
                    case "COMBOMONTH_S":
                    case "COMBOMONTH_E":
                        // Month index 0–11 becomes "01"–"12", and everything from the first
                        // separator on is kept.
                        dst_parameter = (combo_box.SelectedIndex + 1).ToString("00") + dst_parameter.Substring(2);
                        break;
                    case "COMBOWEEK_S":
                    case "COMBOWEEK_E":
                        // Indices 0–4 write week digits 1–5, and any higher index writes "9".
                        // UpdateSystemFunctionList's partner UpdateSystemSetting maps any stored
                        // week above 5 back to index 5, so the round trip is stable.
                        if (combo_box.SelectedIndex < 5)
                        {
                            dst_parameter = dst_parameter.Substring(0, 3) + (combo_box.SelectedIndex + 1).ToString() + dst_parameter.Substring(4);
                        }
                        else
                        {
                            dst_parameter = dst_parameter.Substring(0, 3) + "9" + dst_parameter.Substring(4);
                        }
                        break;
                    case "COMBODAY_S":
                    case "COMBODAY_E":
                        // Indices 1–6 write MON–SAT, and index 0 or any other value writes SUN.
                        // This mirrors UpdateSystemSetting, where SUN maps to index 0 and SAT to
                        // index 6.
                        switch (combo_box.SelectedIndex)
                        {
                            case 1:
                                dst_parameter = dst_parameter.Substring(0, 5) + "MON" + dst_parameter.Substring(8);
                                break;
                            case 2:
                                dst_parameter = dst_parameter.Substring(0, 5) + "TUE" + dst_parameter.Substring(8);
                                break;
                            case 3:
                                dst_parameter = dst_parameter.Substring(0, 5) + "WED" + dst_parameter.Substring(8);
                                break;
                            case 4:
                                dst_parameter = dst_parameter.Substring(0, 5) + "THU" + dst_parameter.Substring(8);
                                break;
                            case 5:
                                dst_parameter = dst_parameter.Substring(0, 5) + "FRI" + dst_parameter.Substring(8);
                                break;
                            case 6:
                                dst_parameter = dst_parameter.Substring(0, 5) + "SAT" + dst_parameter.Substring(8);
                                break;
                            default:
                                dst_parameter = dst_parameter.Substring(0, 5) + "SUN" + dst_parameter.Substring(8);
                                break;
                        }
                        break;
                    case "COMBOHOUR_S":
                    case "COMBOHOUR_E":
                        // Everything up to the separator at position 8 is kept and the hour index
                        // is appended as two digits. Any characters beyond position 10 are
                        // dropped.
                        dst_parameter = dst_parameter.Substring(0, 9) + combo_box.SelectedIndex.ToString("00");
                        break;
                    default:
                        return;
                }

                // The edited string goes back to the column it was read from, decided again from
                // the combo's name.
                switch (combo_box.Name.ToUpper())
                {
                    case "COMBOMONTH_S":
                    case "COMBOWEEK_S":
                    case "COMBODAY_S":
                    case "COMBOHOUR_S":
                        system_dr.ElementAt(0)["dst_start_time"] = dst_parameter;
                        break;
                    case "COMBOMONTH_E":
                    case "COMBOWEEK_E":
                    case "COMBODAY_E":
                    case "COMBOHOUR_E":
                        system_dr.ElementAt(0)["dst_end_time"] = dst_parameter;
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// 言語切り替え
        /// </summary>
        /// <param name="lngData">Languageの辞書リスト</param>
        public void InitLanguage(LanguageData lngData)
        {
            // A null argument leaves both the controls and LngData unchanged. Otherwise every key
            // in the list is matched against known label ids, and only matching controls get new
            // text; a label whose key is absent keeps its current text. Header and Content accept
            // any object, while Text needs the explicit string cast.
            if (lngData != null)
            {
                LngData = lngData;

                foreach (int key in lngData.LngList.GetKeyList())
                {
                    switch (key)
                    {
                        case ((int)LanguageList.EquipmentFunctionSettings.EfGr):
                            sys_func1000.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case ((int)LanguageList.EquipmentFunctionSettings.EfInputMode):
                            sys_func1010.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case ((int)LanguageList.EquipmentFunctionSettings.EfOutMode):
                            sys_func1020.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case ((int)LanguageList.EquipmentFunctionSettings.EfGrTimeAdjust):
                            sys_func2000.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case ((int)LanguageList.EquipmentFunctionSettings.EfGrSummerTime):
                            sys_func2200.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case ((int)LanguageList.EquipmentFunctionSettings.EfSTimeAdjust):
                            sys_func2210.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case ((int)LanguageList.EquipmentFunctionSettings.EfGrSTime):
                            sys_func2220.Header = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case ((int)LanguageList.EquipmentFunctionSettings.EfGrETime):
                            sys_func2230.Header = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case ((int)LanguageList.EquipmentFunctionSettings.EfClkSync):
                            tbClockSyncTime.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case ((int)LanguageList.EquipmentFunctionSettings.EfPWord):
                            tbCOPassword.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case ((int)LanguageList.EquipmentFunctionSettings.EfGrPass):
                            grpChangePassword.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case ((int)LanguageList.EquipmentFunctionSettings.EfBtnSysPass):
                            btnSystemPassword.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case ((int)LanguageList.EquipmentFunctionSettings.EfBtnMtrPass):
                            btnMaintenancePassword.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case ((int)LanguageList.EquipmentFunctionSettings.EfListMasterClock):
                            lsthdrMasterClock.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case ((int)LanguageList.EquipmentFunctionSettings.EfListTimeSignal):
                            lsthdrTimeSignal.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        // One entry labels both the start and end rows of the DST settings. The
                        // same pattern follows for week, day and hour.
                        case ((int)LanguageList.EquipmentFunctionSettings.EfMonth):
                            tbMonth_s.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            tbMonth_e.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case ((int)LanguageList.EquipmentFunctionSettings.EfWeek):
                            tbWeek_s.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            tbWeek_e.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case ((int)LanguageList.EquipmentFunctionSettings.EfDay):
                            tbDay_s.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            tbDay_e.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case ((int)LanguageList.EquipmentFunctionSettings.EfTime):
                            tbHour_s.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            tbHour_e.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case ((int)LanguageList.EquipmentFunctionSettings.EfListNTPclient):
                            lsthdrNTPclient.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case ((int)LanguageList.EquipmentFunctionSettings.EfGrNTPSet):
                            grpNTPSettings.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case ((int)LanguageList.EquipmentFunctionSettings.EfNTPsvrAddr):
                            tbNTPsvraddr.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case ((int)LanguageList.EquipmentFunctionSettings.EfNTPsvrPort):
                            tbNTPsvrport.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case ((int)LanguageList.EquipmentFunctionSettings.EfNTPsyncTime):
                            tbNTPsynctime.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        // These keys come from a second enum group but share this switch through
                        // the int cast. C# rejects duplicate case constants, so their values
                        // cannot overlap with the EquipmentFunctionSettings values used above.
                        case ((int)LanguageList.eq_list_system_name.EqType):
                            lsthdrType.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case ((int)LanguageList.eq_list_system_name.EqName):
                            lsthdrName.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Handles role toggles from the list. kind is "MasterClock", "TimeSignal" or "NTPclient",
        /// and any other kind returns without refreshing. In SystemInfo, master_clock_id,
        /// time_signal_id and NTP_client_id use 0 for "none". Each recognised kind ends by
        /// rebuilding the list, so its flags match the stored ids.
        /// </summary>
        private void ReceiveChangeParameterEvent(string kind, SystemFunctionListData obj)
        {
            if (DB != null)
            {
                DataRow[] system_dr = DB.SystemInfo.Select("system_name = '" + this.SystemName + "'");

                if (system_dr.Count() != 0)
                {
                    DataRow system = system_dr.ElementAt(0);

                    switch (kind)
                    {
                        case "MasterClock":
                            // A master clock is already set. If it is an N-8000AF whose clock
                            // adjust is enabled, only a click on that same AF has an effect: it
                            // clears both the master clock and the NTP client. The break leaves
                            // the kind switch, so clicks on other rows are ignored apart from the
                            // refresh.
                            if ((short)system["master_clock_id"] > 0)
                            {
                                DataRow[] equipment_dr = DB.Equipment.Select("system_name = '" + this.SystemName +
                                    "' and id = " + system["master_clock_id"].ToString());

                                if (equipment_dr.Count() > 0 && equipment_dr.ElementAt(0)["ex_type"].ToString() == "N-8000AF")
                                {
                                    DataRow[] af_dr = DB.AF.Select("system_name = '" + this.SystemName +
                                        "' and id = " + system["master_clock_id"].ToString());
                                    // Takes the first AF row without a count check, so each
                                    // N-8000AF equipment row is expected to have a matching AF
                                    // row.
                                    DataRow af = af_dr.ElementAt(0);

                                    if ((bool)af["is_enable_clock_adjust"] == true)
                                    {
                                        if ((short)obj.ID == (short)af["id"])
                                        {
                                            system["master_clock_id"] = (short)0;
                                            system["NTP_client_id"] = (short)0;
                                        }
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // No master clock is set. The first AF row with clock adjust
                                // enabled, in Select order, is the only one that can become master
                                // here. A click on it sets it as master, and a click on anything
                                // else just refreshes and returns, so the type-based toggle below
                                // is never reached while such an AF exists.
                                DataRow[] af_dr = DB.AF.Select("system_name = '" + SystemName + "'");
                                
                                foreach (DataRow i in af_dr)
                                {
                                    if ((bool)i["is_enable_clock_adjust"] == true)
                                    {
                                        if ((short)obj.ID == (short)i["id"])
                                        {
                                            system["master_clock_id"] = (short)obj.ID;
                                            system["NTP_client_id"] = (short)0;
                                        }
                                        UpdateSystemFunctionList();
                                        return;
                                    }
                                }
                            }

                            // Toggle used in all other cases. The three RS types can never become
                            // master clock. For any other type, clicking the current master clears
                            // it, and clicking a different row makes that row master. Either way
                            // NTP_client_id goes back to 0, because an NTP client is only allowed
                            // to equal the master.
                            switch (obj.Type)
                            {
                                case "N-8000RS":
                                case "N-8010RS":
                                case "N-8400RS":
                                    break;
                                default:
                                    if ((short)system["master_clock_id"] == (short)obj.ID)
                                    {
                                        system["master_clock_id"] = (short)0;
                                        system["NTP_client_id"] = (short)0;
                                    }
                                    else
                                    {
                                        system["master_clock_id"] = (short)obj.ID;
                                        system["NTP_client_id"] = (short)0;
                                    }
                                    break;
                            }
                            break;

                        case "TimeSignal":
                            // When an AF row is clicked, every AF is reset to NONE first, so at
                            // most one AF keeps TIME_SIGNAL, and it matches time_signal_id.
                            DataRow[] af_dr1 = DB.AF.Select("system_name = '" + SystemName +
                                                           "' and af_mode = 'TIME_SIGNAL'");
                            // The reset in the comment above only happens when the clicked row is
                            // an N-8000AF. Clicking another type leaves every af_mode and
                            // time_signal_id unchanged.
                            if (af_dr1.Count() != 0 && obj.Type == "N-8000AF")
                            {
                                foreach (DataRow i in af_dr1)
                                {
                                    i["af_mode"] = "NONE";
                                }
                            }

                            if (obj.Type == "N-8000AF")
                            {
                                // Clicking the current time-signal AF clears time_signal_id; its
                                // af_mode was already set to NONE above, so this acts as a toggle
                                // off. Otherwise the click is confirmed through the Equipment
                                // table before its AF row is switched to TIME_SIGNAL and its id is
                                // stored.
                                if ((short)system["time_signal_id"] == (short)obj.ID)
                                {
                                    system["time_signal_id"] = (short)0;
                                }
                                else
                                {
                                    DataRow[] equipment_dr = DB.Equipment.Select("system_name = '" + SystemName +
                                        "' and ex_type = 'N-8000AF' and id = " + obj.ID.ToString());

                                    if (equipment_dr.Count() > 0)
                                    {
                                        DataRow[] af_dr = DB.AF.Select("system_name = '" + SystemName +
                                            "' and id = " + equipment_dr.ElementAt(0)["id"].ToString());

                                        if (af_dr.Count() > 0)
                                        {
                                            af_dr.ElementAt(0)["af_mode"] = "TIME_SIGNAL";
                                            system["time_signal_id"] = (short)obj.ID;
                                        }
                                    }
                                }
                            }
                            break;

                        case "NTPclient":
                            // Only N-8000AF rows take part. When a client is already set, clicking
                            // it clears it and clicking another row is ignored. When no client is
                            // set, only the current master clock can become the client, and only
                            // if its AF clock adjust is disabled. For example, with master 3 and
                            // clock adjust off on AF 3, clicking 3 stores NTP_client_id 3.
                            if (obj.Type == "N-8000AF")
                            {
                                if ((short)system["NTP_client_id"] > 0)
                                {
                                    if ((short)system["NTP_client_id"] == (short)obj.ID)
                                    {
                                        system["NTP_client_id"] = (short)0;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                else if ((short)system["master_clock_id"] == (short)obj.ID)
                                {
                                    DataRow[] af_dr = DB.AF.Select("system_name = '" + SystemName +
                                        "' and id = " + system["master_clock_id"].ToString());
                                    // Takes the first AF row without a count check, so the master
                                    // clock id is expected to have a matching AF row.
                                    DataRow af = af_dr.ElementAt(0);

                                    if ((bool)af["is_enable_clock_adjust"] == false)
                                    {
                                        system["NTP_client_id"] = (short)obj.ID;
                                    }
                                }
                            }
                            break;

                        default:
                            return;
                    }
                }

                // Runs for each recognised kind, including the ignored-click paths that break out
                // of the switch, so the list always shows the stored ids again.
                UpdateSystemFunctionList();
            }
        }

        /// <summary>
        /// Rebuilds the equipment list first, then loads the remaining controls from the same
        /// SystemInfo row.
        /// </summary>
        public void UpdateAll()
        {
            UpdateSystemFunctionList();
            UpdateSystemSetting();
        }
        
        /// <summary>
        /// Called by the clock-sync picker with "Hour" or "Min" and the new value. clock_sync_time
        /// is an "HH:mm" string. An out-of-range value or any other kind writes the old string back
        /// unchanged. For example, "06:30" with Hour 8 becomes "08:30".
        /// </summary>
        private void ChangeClockSyncTimeParameter(string kind, int value)
        {
            DataRow[] system_rows = DB.SystemInfo.Select("system_name = '" + this.SystemName + "'");
            string clock_sync_time = system_rows.ElementAt(0)["clock_sync_time"].ToString();

            if (system_rows.Count() != 0)
            {
                switch (kind)
                {
                    case "Hour":
                    case "Min":
                        clock_sync_time = GetChangedClockSyncTimeParameter(kind, value, system_rows.ElementAt(0)["clock_sync_time"].ToString());
                        break;
                    default:
                        break;
                }
            }
            system_rows.ElementAt(0)["clock_sync_time"] = clock_sync_time;
        }

        /// <summary>
        /// Empties the bound list and adds one entry per Equipment row of the system, ordered by
        /// ex_id. Each entry is flagged by comparing its id with the three role ids in SystemInfo.
        /// Without a system row the list simply stays empty.
        /// </summary>
        public void UpdateSystemFunctionList()
        {
            DataRow[] equipment_rows = DB.Equipment.Select("system_name = '" + this.SystemName + "'", "ex_id");
            DataRow[] system_rows = DB.SystemInfo.Select("system_name = '" + this.SystemName + "'");

            int master_clock_id = 0;
            int time_signal_id = 0;
            int ntp_client_id = 0;

            m_eqBindSource.ClearData();

            if (system_rows.Count() != 0)
            {
                DataRow system = system_rows.ElementAt(0);

                master_clock_id = (short)system["master_clock_id"];
                time_signal_id = (short)system["time_signal_id"];
                ntp_client_id = (short)system["NTP_client_id"];

                foreach (DataRow i in equipment_rows)
                {
                    DataRow[] af_dr = DB.AF.Select("system_name = '" + this.SystemName + "' and id = " + i["id"].ToString());

                    bool is_master_clock = false;
                    bool is_time_signal = false;
                    bool is_ntp_client = false;

                    // An id counts for a role only when it equals the stored role id, so one row
                    // can be master clock, time signal and NTP client at once. A stored 0 matches
                    // no equipment with a non-zero id.
                    if ((short)i["id"] == (int)master_clock_id)
                    {
                        is_master_clock = true;
                    }

                    if ((short)i["id"] == (int)time_signal_id)
                    {
                        is_time_signal = true;
                    }

                    if((short)i["id"] == (int)ntp_client_id)
                    {
                        is_ntp_client = true;
                    }

                    m_eqBindSource.AddData(is_master_clock, is_time_signal, (short)i["id"], i["ex_name"].ToString(), 
                        i["ex_type"].ToString(), i["ip_address"].ToString(), is_ntp_client);

                    // The list is enabled once at least one equipment row exists. This method
                    // never disables it.
                    List.IsEnabled = true;
                }
            }
        }

        /// <summary>
        /// Copies the system row into the controls. Along the way, a DST value in an older
        /// "MM/DD_HH:mm" style is rewritten in place into the fixed "MM/W/DDD/HH" layout. When the
        /// row is missing, only the DST checkbox is cleared.
        /// </summary>
        public void UpdateSystemSetting()
        {
            DataRow[] system_rows = DB.SystemInfo.Select("system_name = '" + this.SystemName + "'");

            if (system_rows.Count() != 0)
            {
                DataRow system = system_rows.ElementAt(0);
                
                // The cast requires response_mode to hold a byte. Values other than 0 and 1 leave
                // both radio buttons as they were. The matching button also receives focus.
                switch ((byte)system["response_mode"])
                {
                    case 0:
                        sys_func1010.IsChecked = true;
                        sys_func1020.IsChecked = false;
                        sys_func1010.Focus();
                        break;
                    case 1:
                        sys_func1010.IsChecked = false;
                        sys_func1020.IsChecked = true;
                        sys_func1020.Focus();
                        break;
                }

                ClockSyncTime.SelectTime(system["clock_sync_time"].ToString());

                // co_passwd is shown zero-padded to four digits, the same format the two
                // co-password handlers write back.
                tbCOPasswd.Text = ((short)system["co_passwd"]).ToString("0000");

                tbNTPserverAddress.Text = system["svr_addr"].ToString();
                tbNTPport.Text = system["NTP_port"].ToString();

                string datetime = system["NTP_start_time"].ToString();
                short hour;
                short minute;

                // The hour comes from characters 0–1 and the minutes from character 3 on. A failed
                // TryParse leaves 0, so unreadable text selects hour 0. Only a parsed value
                // outside 0–23, such as 25, falls back to index 3.
                short.TryParse(datetime.Substring(0, 2), out hour);
                short.TryParse(datetime.Substring(3), out minute);

                if (hour >= 0 && hour <= 23)
                {
                    comboNTPhour.SelectedIndex = (int)hour;
                }
                else
                {
                    comboNTPhour.SelectedIndex = 3;
                }

                // 15, 30 and 45 map to indices 0, 1 and 2, and any other minute value selects
                // index 0 (15). For example "07:45" selects hour 7 and index 2.
                switch (minute.ToString())
                {
                    case "15":
                        comboNTPminute.SelectedIndex = 0;
                        break;
                    case "30":
                        comboNTPminute.SelectedIndex = 1;
                        break;
                    case "45":
                        comboNTPminute.SelectedIndex = 2;
                        break;
                    default:
                        comboNTPminute.SelectedIndex = 0;
                        break;
                }

                if ((bool)system["DST_enable"] == true)
                {
                    sys_func2210.IsChecked = true;
                }
                else
                {
                    sys_func2210.IsChecked = false;
                }

                // A '_' marks the older "MM/DD_HH:mm" style. The month before the '/' is kept, and
                // the value read into date is actually the hour before the ':'. The string is
                // rebuilt as month + "/1/SUN/" + hour, so "03/25_02:00" becomes "03/1/SUN/02" and
                // the day of the month is dropped.
                string parameter = system["dst_start_time"].ToString();
                int slash = parameter.IndexOf("_");

                if (slash != (-1))
                {
                    slash = parameter.IndexOf("/");
                    short month;

                    if (short.TryParse(parameter.Substring(0, slash), out month))
                    {
                        parameter = parameter.Substring(slash + 1);
                        slash = parameter.IndexOf("_");

                        if (slash != (-1))
                        {
                            parameter = parameter.Substring(slash + 1);
                            slash = parameter.IndexOf(":");
                            short date;

                            if (short.TryParse(parameter.Substring(0, slash), out date))
                            {
                                system["dst_start_time"] = month.ToString("00") + "/1/SUN/" + date.ToString("00");
                            }
                        }
                    }
                }

                // The same conversion for the end time, for example "10/28_03:00" becomes
                // "10/1/SUN/03".
                parameter = system["dst_end_time"].ToString();
                slash = parameter.IndexOf("_");

                if (slash != (-1))
                {
                    slash = parameter.IndexOf("/");
                    short month;

                    if (short.TryParse(parameter.Substring(0, slash), out month))
                    {
                        parameter = parameter.Substring(slash + 1);
                        slash = parameter.IndexOf("_");

                        if (slash != (-1))
                        {
                            parameter = parameter.Substring(slash + 1);
                            slash = parameter.IndexOf(":");
                            short date;

                            if (short.TryParse(parameter.Substring(0, slash), out date))
                            {
                                system["dst_end_time"] = month.ToString("00") + "/1/SUN/" + date.ToString("00");
                            }
                        }
                    }
                }

                // Reads the fixed layout: month from characters 0–1, week from character 3 and
                // hour from 9–10. The Substring calls require at least 11 characters. A failed
                // parse leaves 0, so an unreadable month or week resets all three values to month
                // 1, week 1, hour 0.
                parameter = system["dst_start_time"].ToString();

                short dst_s_month;
                short.TryParse(parameter.Substring(0, 2), out dst_s_month);
                short dst_s_week;
                short.TryParse(parameter.Substring(3, 1), out dst_s_week);
                short dst_s_hour;
                short.TryParse(parameter.Substring(9, 2), out dst_s_hour);

                if (dst_s_month < 1 || dst_s_week < 1 || dst_s_hour < 0)
                {
                    dst_s_month = 1;
                    dst_s_week = 1;
                    dst_s_hour = 0;
                }

                int dst_s_day;
                // The day-of-week abbreviation in characters 5–7 maps to 1 for SUN through 7 for
                // SAT, and anything unrecognised counts as SUN.
                switch (parameter.Substring(5, 3).ToUpper())
                {
                    case "MON":
                        dst_s_day = 2;
                        break;
                    case "TUE":
                        dst_s_day = 3;
                        break;
                    case "WED":
                        dst_s_day = 4;
                        break;
                    case "THU":
                        dst_s_day = 5;
                        break;
                    case "FRI":
                        dst_s_day = 6;
                        break;
                    case "SAT":
                        dst_s_day = 7;
                        break;
                    default:
                        dst_s_day = 1;
                        break;
                }

                // Combo indices are the stored value minus one. Any week above 5, such as the "9"
                // that ChangeDSTParamter writes, selects index 5. For example "03/2/MON/02"
                // selects month index 2, week index 1, day index 1 and hour index 2.
                comboMonth_s.SelectedIndex = dst_s_month - 1;
                if (dst_s_week > 5)
                {
                    comboWeek_s.SelectedIndex = 5;
                }
                else
                {
                    comboWeek_s.SelectedIndex = dst_s_week - 1;
                }
                comboDay_s.SelectedIndex = dst_s_day - 1;
                comboHour_s.SelectedIndex = (int)dst_s_hour;


                // The end time is decoded exactly like the start time, with the same fallback to
                // 1/1/0 and to SUN.
                parameter = system["dst_end_time"].ToString();

                short dst_e_month;
                short.TryParse(parameter.Substring(0, 2), out dst_e_month);
                short dst_e_week;
                short.TryParse(parameter.Substring(3, 1), out dst_e_week);
                short dst_e_hour;
                short.TryParse(parameter.Substring(9, 2), out dst_e_hour);

                if (dst_e_month < 1 || dst_e_week < 1 || dst_e_hour < 0)
                {
                    dst_e_month = 1;
                    dst_e_week = 1;
                    dst_e_hour = 0;
                }

                int dst_e_day;
                switch (parameter.Substring(5, 3).ToUpper())
                {
                    case "MON":
                        dst_e_day = 2;
                        break;
                    case "TUE":
                        dst_e_day = 3;
                        break;
                    case "WED":
                        dst_e_day = 4;
                        break;
                    case "THU":
                        dst_e_day = 5;
                        break;
                    case "FRI":
                        dst_e_day = 6;
                        break;
                    case "SAT":
                        dst_e_day = 7;
                        break;
                    default:
                        dst_e_day = 1;
                        break;
                }

                comboMonth_e.SelectedIndex = dst_e_month - 1;
                if (dst_e_week > 5)
                {
                    comboWeek_e.SelectedIndex = 5;
                }
                else
                {
                    comboWeek_e.SelectedIndex = dst_e_week - 1;
                }
                comboDay_e.SelectedIndex = dst_e_day - 1;
                comboHour_e.SelectedIndex = (int)dst_e_hour;
            }
            else
            {
                // Without a system row, the other controls keep their previous contents.
                sys_func2210.IsChecked = false;
            }
        }

        /// <summary>
        /// Returns the member string to keep, or "" to clear it. The member is converted to a
        /// station number, and only the first station of the system with that sta_no decides the
        /// result. An empty input, or a member with no matching station, returns "".
        /// </summary>
        private string CheckGroupMemberNumber(string value, int sta_id)
        {
            if(value.Length > 0)
            {
                CommonFunctions func = new CommonFunctions();
                int groupMember = func.IDLineNoToStaNoConverter(value, DB.Station, SystemName);
                DataRow[] sta_dr = DB.Station.Select("system_name ='" + SystemName + "'");

                foreach (DataRow i in sta_dr)
                {
                    if ((int)i["sta_no"] == groupMember)
                    {
                        DataRow[] equ_dr = DB.Equipment.Select("system_name = '" + SystemName + "' and id = " + sta_id.ToString());
                        if (equ_dr.Count() > 0)
                        {
                            // A station cannot list itself as a group member unless its Equipment
                            // row is an N-8000EX. In that case the break leaves the loop and falls
                            // through to the final empty result.
                            if (equ_dr.ElementAt(0)["ex_type"].ToString() != "N-8000EX" && i["id"].ToString() == sta_id.ToString())
                            {
                                break;
                            }
                        }

                        // Only these station types are accepted. The number is converted back to
                        // its ID/line form, so a stored member is normalised by the round trip.
                        // Any other type clears the slot.
                        switch (i["sta_type"].ToString())
                        {
                            case "N-8000MS":
                            case "N-8010MS":
                            case "N-8011MS":
                            case "N-8020MS":
                            case "N-8031MS":
                            case "N-8033MS":
                            case "N-8500MS":
                            case "N-8510MS":
                            case "N-8515MS":
                            case "N-8510/5MS":
                            case "N-8600MS":
                            case "N-8610MS":
                            case "N-8616MS":
                            case "N-8610RM":
                            case "N-8000AL":
                            case "N-8410MS":
                                return func.StaNoToIDLineNoConverter(groupMember, DB.Station, SystemName);
                            default:
                                return "";
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// DST設定の月か日付か時刻を取得する
        /// </summary>
        /// <param name="kind">取り出したいパラメータ</param>
        /// <param name="dstParameter">DSTのパラメータ</param>
        private int GetDateTimeParameter(string kind, string dstParameter)
        {
            // Expects the "MM/DD_HH:mm" style: the part before '_' is the date and the part after
            // it is the time. A string without '_' makes Substring throw. For example
            // "03/25_02:30" gives Month 3, Day 25, Hour 2 and Min 30. An unparsable part or an
            // unknown kind returns -1.
            string DSTDate = dstParameter.Substring(0, dstParameter.IndexOf('_'));
            string DSTTime = dstParameter.Substring(dstParameter.IndexOf('_') + 1);

            int value;
            switch (kind)
            {
                case "Month":
                    string month = DSTDate.Substring(0, DSTDate.IndexOf('/'));
                    if (int.TryParse(month, out value) == true)
                    {
                        return value;
                    }
                    break;
                case "Day":
                    string day = DSTDate.Substring(DSTDate.IndexOf('/') + 1);
                    if (int.TryParse(day, out value) == true)
                    {
                        return value;
                    }
                    break;
                case "Hour":
                    string hour = DSTTime.Substring(0, DSTTime.IndexOf(':'));
                    if (int.TryParse(hour, out value) == true)
                    {
                        return value;
                    }
                    break;
                case "Min":
                    string min = DSTTime.Substring(DSTTime.IndexOf(':') + 1);
                    if (int.TryParse(min, out value) == true)
                    {
                        return value;
                    }
                    break;
                default:
                    break;
            }
            return -1;
        }

        /// <summary>
        /// DST設定の月か日付か時刻を変更する
        /// </summary>
        /// <param name="kind">変更したい月か日付か時刻</param>
        /// <param name="value">変更するための値</param>
        /// <param name="dstParameter">変更前のDSTのパラメータ</param>
        private string GetChangedDSTDateTimeParameter(string kind, int value, string dstParameter)
        {
            // Works on the same "MM/DD_HH:mm" style and replaces one part with a zero-padded
            // value. A value outside the listed range, or an unknown kind, returns the input
            // unchanged. For example "03/25_02:30" with Day 9 becomes "03/09_02:30", and Month 13
            // is rejected.
            string newDSTParameter = dstParameter;
            switch (kind)
            {
                case "Month":
                    if (1 <= value && value <= 12)
                    {
                        newDSTParameter = string.Format("{0:00}", value) + dstParameter.Substring(dstParameter.IndexOf('/'));
                    }
                    break;
                case "Day":
                    if (1 <= value && value <= 31)
                    {
                        newDSTParameter = dstParameter.Substring(0, dstParameter.IndexOf('/') + 1) + string.Format("{0:00}", value) + dstParameter.Substring(dstParameter.IndexOf('_'));
                    }
                    break;
                case "Hour":
                    if (0 <= value && value < 24)
                    {
                        newDSTParameter = dstParameter.Substring(0, dstParameter.IndexOf('_') + 1) + string.Format("{0:00}", value) + dstParameter.Substring(dstParameter.IndexOf(':'));
                    }
                    break;
                case "Min":
                    if (0 <= value && value < 60)
                    {
                        newDSTParameter = dstParameter.Substring(0, dstParameter.IndexOf(':') + 1) + string.Format("{0:00}", value);
                    }
                    break;
                default:
                    break;
            }
            return newDSTParameter;
        }

        /// <summary>
        /// 校正時刻の時か分を取得する
        /// </summary>
        /// <param name="kind">取り出したいパラメータ</param>
        /// <param name="clockSyncParameter">校正時刻のパラメータ</param>
        private int GetTimeParameter(string kind, string clockSyncParameter)
        {
            // Splits an "HH:mm" string at the ':'. For example "06:30" gives Hour 6 and Min 30. An
            // unparsable part or an unknown kind returns -1, and a string without ':' makes the
            // Hour case throw.
            string clockSync = clockSyncParameter;
            int value;
            switch (kind)
            {
                case "Hour":
                    string hour = clockSync.Substring(0, clockSync.IndexOf(':'));
                    if (int.TryParse(hour, out value) == true)
                    {
                        return value;
                    }
                    break;
                case "Min":
                    string min = clockSync.Substring(clockSync.IndexOf(':') + 1);
                    if (int.TryParse(min, out value) == true)
                    {
                        return value;
                    }
                    break;
                default:
                    break;
            }
            return -1;
        }

        /// <summary>
        /// 校正時刻の時か分を変更する
        /// </summary>
        /// <param name="kind">変更したい時か分</param>
        /// <param name="value">変更するための値</param>
        /// <param name="clockSyncParameter">変更前の校正時刻のパラメータ</param>
        private string GetChangedClockSyncTimeParameter(string kind, int value, string clockSyncParameter)
        {
            // Hour must be 0–23 and Min 0–59, and the new part is zero-padded. For example "06:30"
            // with Min 5 becomes "06:05". A rejected value returns the input unchanged. The string
            // must contain ':' for either case to work.
            string clockSyncParam = clockSyncParameter;
            switch (kind)
            {
                case "Hour":
                    if (0 <= value && value < 24)
                    {
                        clockSyncParam = string.Format("{0:00}", value) + clockSyncParameter.Substring(clockSyncParameter.IndexOf(':'));
                    }
                    break;
                case "Min":
                    if (0 <= value && value < 60)
                    {
                        clockSyncParam = clockSyncParameter.Substring(0, clockSyncParameter.IndexOf(':') + 1) + string.Format("{0:00}", value);
                    }
                    break;
                default:
                    break;
            }

            return clockSyncParam;
        }

        /// <summary>
        /// Forwards the kind and data to the host's m_dlgSendMessage subscribers. With no
        /// subscriber the message is dropped.
        /// </summary>
        private void SendMessage(string kind, object data)
        {
            if (m_dlgSendMessage != null)
            {
                m_dlgSendMessage(kind, data);
            }
        }
    }
}

/*
 * Reads station-level settings from the lines of a configuration text and writes them into rows of
 * the in-memory DB tables for one equipment id. Each method first checks that an Equipment row
 * exists for SystemName and the given id. It then collects the KEY=VALUE lines after its own
 * section header into two parallel lists, stopping at the first line that has no '=' and does not
 * begin with '--'. A second pass walks the keys in order. Door attributes always go to the Station
 * row with line number 1, while the other sections change their target row whenever a STA_ID key
 * names this equipment and a line number. Recognised keys are converted and stored in columns of
 * that row; the rows are edited in place and nothing here saves them.
 */
using System;
using System.Data.Common;
using System.Linq;
using System.Collections.ObjectModel;
using System.Data;

namespace ConfigurationSoft
{
    partial class DBDataConverter
    {
        /// <summary>
        /// 設置門控資訊
        /// </summary>
        /// <param name="data">資料</param>
        /// <param name="id">內分分機號碼</param>
        private void SetDoorAttribute_cfg(ObservableCollection<string> data,short id)
        {
            // True only while the scan is inside the [DOOR_ATTRIBUTE] section; lines before the
            // header are ignored.
            bool flag = false;
            // title and recode are parallel lists: title[i] is the key and recode[i] the value
            // from the same line, and the second pass depends on both having the same index.
            ObservableCollection<string> title = new ObservableCollection<string>();
            ObservableCollection<string> recode = new ObservableCollection<string>();
            // If no Equipment row matches this system and id, the method returns without parsing
            // anything or touching any row.
            DataRow[] row = DB.Equipment.Select("system_name = '" + SystemName + "' and id = " + id.ToString());
            if (row.Count() > 0)
            {
                // Only the first matching Equipment row is used if several match.
                DataRow temp = row.ElementAt(0);
                int rule;
                foreach (string str in data)
                {
                    // The header is matched with StartsWith, so text after the closing bracket on
                    // the same line is allowed.
                    if (str.StartsWith("[DOOR_ATTRIBUTE]"))
                    {
                        flag = true;
                    }
                    else if (flag)
                    {
                        // The line is split at the first '='. For example, "EIN_DIAL=12=3" gives
                        // the key "EIN_DIAL" and the value "12=3". Keys are kept exactly as
                        // written, so "SP_TALKING =X" (with a space) matches no case below.
                        if ((rule = str.IndexOf("=")) != -1)
                        {
                            title.Add(str.Substring(0, rule));
                            // The value is everything after the '=', so "EIN_DIAL=" stores an
                            // empty value.
                            if (rule < str.Length)
                            {
                                recode.Add(str.Substring(rule + 1));
                            }
                            else
                            {
                                recode.Add("");
                            }

                        }
                        else if (!str.StartsWith("--"))
                        {
                            // Any other line ends the section, including a blank line or the next
                            // section header. The break also means a later repeat of the same
                            // header is never read.
                            flag = false;
                            break;
                        }
                    }
                }
                short ex_id = (short)temp["ex_id"];
                // station_no is never changed in this method, so every door key is written to the
                // Station row with line_no 1 of this equipment.
                short station_no = 1;
                int index = 0;
                DataRow station = null;
                N8000.CommonFunctions commonFunc = new N8000.CommonFunctions();
                foreach (string title_temp in title)
                {
                    row = DB.Station.Select("system_name = '" + SystemName + "' and id = " + id.ToString() + " and line_no = " + station_no.ToString());
                    if (row.Count() > 0)
                    {
                        station = row.ElementAt(0);
                    }


                    if (station != null)
                    {
                        switch (title_temp)
                        {
                            case "SP_TALKING":
                                // The comparison is exact and case-sensitive: only "INTERNAL"
                                // gives true; "internal", an empty value or anything else stores
                                // false.
                                if (recode[index] == "INTERNAL")
                                {
                                    station["sp_talking"] = true;
                                }
                                else
                                {
                                    station["sp_talking"] = false;
                                }
                                break;
                            case "SP_PAGING":
                                // Same rule as SP_TALKING: only the exact text "INTERNAL" enables
                                // paging.
                                if (recode[index] == "INTERNAL")
                                {
                                    station["sp_paging"] = true;
                                }
                                else
                                {
                                    station["sp_paging"] = false;
                                }
                                break;
                            case "EIN_DIAL":
                                // The dial value is copied as raw text with no format check.
                                station["ein_dial"] = recode[index];
                                break;
                            default:
                                break;

                        }
                    }
                    // index advances for every key, including unknown ones, so that recode[index]
                    // stays aligned with title_temp.
                    index++;
                }


            }
        }

        /// <summary>
        /// 設置訊息廣播資訊
        /// </summary>
        /// <param name="data">資料</param>
        /// <param name="id">內分分機號碼</param>
        private void SetMsgPag_cfg(ObservableCollection<string> data, short id)
        {
            // True only while the scan is inside the [MSG_PAG] section.
            bool flag = false;
            ObservableCollection<string> title = new ObservableCollection<string>();
            ObservableCollection<string> recode = new ObservableCollection<string>();
            DataRow[] row = DB.Equipment.Select("system_name = '" + SystemName + "' and id = " + id.ToString());
            if (row.Count() > 0)
            {
                DataRow temp = row.ElementAt(0);
                int rule;
                foreach (string str in data)
                {
                    if (str.StartsWith("[MSG_PAG]"))
                    {
                        flag = true;
                    }
                    else if (flag)
                    {
                        if ((rule = str.IndexOf("=")) != -1)
                        {
                            title.Add(str.Substring(0, rule));
                            if (rule < str.Length)
                            {
                                recode.Add(str.Substring(rule + 1));
                            }
                            else
                            {
                                recode.Add("");
                            }

                        }
                        else if (!str.StartsWith("--"))
                        {
                            flag = false;
                            break;
                        }
                    }
                }
                // ex_id is the equipment number compared with the part before ':' in each STA_ID
                // value. The unboxing cast needs the column to hold a short.
                short ex_id = (short)temp["ex_id"];
                short res_id;
                // Stays -1 until a STA_ID value supplies a line number.
                short station_no = -1;
                int index = 0;
                DataRow station = null;
                // Receives REPEAT_PARAM values parsed as bytes.
                byte u_temp = 0;
                N8000.CommonFunctions commonFunc = new N8000.CommonFunctions();
                foreach (string title_temp in title)
                {
                    // STA_ID has the form "<equipment no>:<line no>". It selects the station row
                    // that every later key in this block writes to, up to the next STA_ID. Keys
                    // before the first matching STA_ID are ignored, because station
                    // is still null.
                    if (title_temp == "STA_ID")
                    {
                        // Clearing the row first means keys after a malformed or foreign STA_ID
                        // cannot fall through to the row chosen by an earlier STA_ID.
                        station = null;
                        rule = recode[index].IndexOf(":");
                        // The station is only selected when the equipment number before ':' equals
                        // this equipment's ex_id. A STA_ID that does not match leaves no row
                        // selected.
                        if (rule != -1 && short.TryParse(recode[index].Substring(0, rule), out res_id) && ex_id == res_id)
                        {

                            // The line number is the text after ':'. For example, with ex_id 5,
                            // "5:3" looks up line_no 3, while "5:" or "5:x" fails to parse and
                            // selects nothing.
                            if (rule < recode[index].Length && short.TryParse(recode[index].Substring(rule + 1), out station_no))
                            {
                                // Stations are matched by system, equipment id and line number. If
                                // no row matches, no station is selected.
                                row = DB.Station.Select("system_name = '" + SystemName + "' and id = " + id.ToString() + " and line_no = " + station_no.ToString());
                                if (row.Count() > 0)
                                {
                                    station = row.ElementAt(0);
                                }
                            }

                        }
                    }
                    // The STA_ID key itself also reaches this switch and falls into default.
                    if (station != null)
                    {
                        switch (title_temp)
                        {
                            case "IS_ENABLE_MSG_PAG":
                                // Only the exact text "ENABLE" gives true; any other value,
                                // including "enable" or an empty value, stores false.
                                if (recode[index] == "ENABLE")
                                {
                                    station["is_enable_msg_pag"] = true;
                                }
                                else
                                {
                                    station["is_enable_msg_pag"] = false;
                                }
                                break;
                            case "START_MODE":
                                station["start_mode"] = recode[index];
                                break;
                            // SIREN_NO is recognised but nothing is stored for it.
                            case "SIREN_NO":
                                break;
                            case "REPEAT_PARAM":
                                // Only values 0 to 255 parse as a byte; "300", "-1" or non-numeric
                                // text leaves repeat_param unchanged.
                                if (byte.TryParse(recode[index], out u_temp))
                                {
                                    station["repeat_param"] = u_temp;
                                }
                                break;
                            case "MSG_PAG_ID":
                                // station_no is reused as the parse target. Row selection is
                                // unaffected because the current row is held in station, and the
                                // next STA_ID sets station_no again. Values outside the short
                                // range leave msg_pag_id unchanged.
                                if (short.TryParse(recode[index], out station_no))
                                {
                                    station["msg_pag_id"] = station_no;
                                }
                                break;
                            case "INTERLOCK_MODE":
                                // Mode, contact, priority order and direction values are copied as
                                // raw text.
                                station["interlock_mode"] = recode[index];
                                break;
                            case "INTERLOCK_CONTACT":
                                station["interlock_contact"] = recode[index];
                                break;
                            case "MPAG_PRIORITY_ORDER":
                                station["mpag_priority_order"] = recode[index];
                                break;
                            case "IS_ENABLE_INTERNAL_EOUT":
                                // Same ENABLE rule as IS_ENABLE_MSG_PAG.
                                if (recode[index] == "ENABLE")
                                {
                                    station["is_enable_internal_eout"] = true;
                                }
                                else
                                {
                                    station["is_enable_internal_eout"] = false;
                                }
                                break;
                            case "MPAG_DIRECTION":
                                station["mpag_direction"] = recode[index];
                                break;
                            case "INTERNAL_EOUT_MODE":
                                station["internal_eout_mode"] = recode[index];
                                break;
                            case "IS_ENABLE_INVALID_MPAG":
                                // Same ENABLE rule; the start and stop times that follow are
                                // stored as raw text, not parsed as times.
                                if (recode[index] == "ENABLE")
                                {
                                    station["is_enable_invalid_mpag"] = true;
                                }
                                else
                                {
                                    station["is_enable_invalid_mpag"] = false;
                                }
                                break;
                            case "INVALID_MPAG_START_TIME":
                                station["invalid_mpag_start_time"] = recode[index];
                                break;
                            case "INVALID_MPAG_STOP_TIME":
                                station["invalid_mpag_stop_time"] = recode[index];
                                break;
                            case "MSG_MUTE":
                                // Unlike the other ENABLE flags in this block, MSG_MUTE is stored
                                // as the integer 1 or 0 rather than a bool.
                                if (recode[index] == "ENABLE")
                                {
                                    station["msg_mute"] = 1;
                                }
                                else
                                {
                                    station["msg_mute"] = 0;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    // Keeps recode[index] aligned with the current key, whether or not a row is
                    // selected.
                    index++;
                }

            }
        }

        /// <summary>
        /// 設置語音觸發資訊
        /// </summary>
        /// <param name="data">資料</param>
        /// <param name="id">內分分機號碼</param>
        private void SetAudioTrigger_cfg(ObservableCollection<string> data, short id)
        {
            // True only while the scan is inside the [AUDIO_TRIGGER] section.
            bool flag = false;
            ObservableCollection<string> title = new ObservableCollection<string>();
            ObservableCollection<string> recode = new ObservableCollection<string>();
            DataRow[] row = DB.Equipment.Select("system_name = '" + SystemName + "' and id = " + id.ToString());
            if (row.Count() > 0)
            {
                DataRow temp = row.ElementAt(0);
                int rule;
                foreach (string str in data)
                {
                    if (str.StartsWith("[AUDIO_TRIGGER]"))
                    {
                        flag = true;
                    }
                    else if (flag)
                    {
                        if ((rule = str.IndexOf("=")) != -1)
                        {
                            title.Add(str.Substring(0, rule));
                            if (rule < str.Length)
                            {
                                recode.Add(str.Substring(rule + 1));
                            }
                            else
                            {
                                recode.Add("");
                            }

                        }
                        else if (!str.StartsWith("--"))
                        {
                            flag = false;
                            break;
                        }
                    }
                }
                short ex_id = (short)temp["ex_id"];
                short res_id;
                short station_no = -1;
                int index = 0;
                DataRow station = null;
                // Receives the parsed duration or level before it is routed to a column.
                short s_temp = 0;
                N8000.CommonFunctions commonFunc = new N8000.CommonFunctions();
                foreach (string title_temp in title)
                {
                    if (title_temp == "STA_ID")
                    {
                        station = null;
                        rule = recode[index].IndexOf(":");
                        if (rule != -1 && short.TryParse(recode[index].Substring(0, rule), out res_id) && ex_id == res_id)
                        {

                            if (rule < recode[index].Length && short.TryParse(recode[index].Substring(rule + 1), out station_no))
                            {
                                // Unlike the message paging section, STA_ID here selects a row of
                                // the AudioTrigger table, matched by system, id and line number.
                                row = DB.AudioTrigger.Select("system_name = '" + SystemName + "' and id = " + id.ToString() + " and line_no = " + station_no.ToString());
                                if (row.Count() > 0)
                                {
                                    station = row.ElementAt(0);
                                }
                            }

                        }
                    }
                    if (station != null)
                    {
                        switch (title_temp)
                        {
                            case "IS_ENABLE_TRIGGER":
                                // Only the exact text "ENABLE" gives true; anything else stores
                                // false.
                                if (recode[index] == "ENABLE")
                                {
                                    station["is_enable_trigger"] = true;
                                }
                                else
                                {
                                    station["is_enable_trigger"] = false;
                                }
                                break;
                            case "TRIGGER_MODE":
                                // The trigger mode is copied as raw text.
                                station["trigger_mode"] = recode[index];
                                break;
                            case "TRIGGER_EOUT_ID":
                                // The value has the form "<equipment no>:<rest>"; a value with no
                                // ':' or a non-numeric equipment number leaves trigger_eout_id
                                // unchanged.
                                rule = recode[index].IndexOf(":");
                                if (rule == -1 || !short.TryParse(recode[index].Substring(0, rule), out res_id))
                                {
                                    break;
                                }
                                // The equipment number is converted to an equipment id through the
                                // Equipment table; -1 means no match, and the column is then left
                                // unchanged.
                                station_no = commonFunc.EquipmentNotoIDConverter(res_id, DB.Equipment, SystemName);
                                if (station_no == -1)
                                {
                                    break;
                                }
                                // The stored text is the converted id followed by the original
                                // text from ':' onward. For example, "3:7" becomes "12:7" if the
                                // converter returns 12 for equipment number 3.
                                station["trigger_eout_id"] = station_no.ToString() + recode[index].Substring(rule);
                                break;
                            case "TRIGGER_DETECT":
                                // "AUDIO" gives 1; "LEVEL" and every other value, including an
                                // empty one, give 0.
                                switch (recode[index])
                                {
                                    case "AUDIO":
                                        station["trigger_detect"] = 1;
                                        break;
                                    case "LEVEL":
                                    default:
                                        station["trigger_detect"] = 0;
                                        break;
                                }
                                break;
                            case "TRIGGER_DURATION":
                                // A value that is not a valid short leaves both duration columns
                                // unchanged.
                                if (!short.TryParse(recode[index], out s_temp))
                                {
                                    break;
                                }
                                // The target column depends on the trigger_detect value already in
                                // the row. A TRIGGER_DETECT key placed earlier in the same STA_ID
                                // block decides this; otherwise the value stored before decides.
                                // The cast needs the column to hold a byte, and values other than
                                // 0 and 1 write nothing.
                                if ((byte)station["trigger_detect"] == 0)
                                {
                                    station["trigger_duration"] = s_temp;
                                }
                                else if ((byte)station["trigger_detect"] == 1)
                                {
                                    station["trigger_audio_duration"] = s_temp;
                                }
                                break;
                            case "TRIGGER_LEVEL":
                                if (!short.TryParse(recode[index], out s_temp))
                                {
                                    break;
                                }
                                // Same routing as TRIGGER_DURATION: mode 0 writes trigger_level,
                                // mode 1 writes trigger_sensitivity, so TRIGGER_DETECT must come
                                // first in the block for the new mode to apply.
                                if ((byte)station["trigger_detect"] == 0)
                                {
                                    station["trigger_level"] = s_temp;
                                }
                                else if ((byte)station["trigger_detect"] == 1)
                                {
                                    station["trigger_sensitivity"] = s_temp;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    index++;
                }

            }
        }

        /// <summary>
        /// 設置轉接資訊
        /// </summary>
        /// <param name="data">資料</param>
        /// <param name="id">內分分機號碼</param>
        private void SetTransfer_cfg(ObservableCollection<string> data, short id)
        {
            // True only while the scan is inside the [TRANSFER] section.
            bool flag = false;
            ObservableCollection<string> title = new ObservableCollection<string>();
            ObservableCollection<string> recode = new ObservableCollection<string>();
            DataRow[] row = DB.Equipment.Select("system_name = '" + SystemName + "' and id = " + id.ToString());
            if (row.Count() > 0)
            {
                DataRow temp = row.ElementAt(0);
                int rule;
                foreach (string str in data)
                {
                    if (str.StartsWith("[TRANSFER]"))
                    {
                        flag = true;
                    }
                    else if (flag)
                    {
                        if ((rule = str.IndexOf("=")) != -1)
                        {
                            title.Add(str.Substring(0, rule));
                            if (rule < str.Length)
                            {
                                recode.Add(str.Substring(rule + 1));
                            }
                            else
                            {
                                recode.Add("");
                            }

                        }
                        else if (!str.StartsWith("--"))
                        {
                            flag = false;
                            break;
                        }
                    }
                }
                short ex_id = (short)temp["ex_id"];
                short res_id;
                short station_no = -1;
                int index = 0;
                DataRow station = null;
                N8000.CommonFunctions commonFunc = new N8000.CommonFunctions();
                foreach (string title_temp in title)
                {
                    if (title_temp == "STA_ID")
                    {
                        station = null;
                        rule = recode[index].IndexOf(":");
                        if (rule != -1 && short.TryParse(recode[index].Substring(0, rule), out res_id) && ex_id == res_id)
                        {

                            if (rule < recode[index].Length && short.TryParse(recode[index].Substring(rule + 1), out station_no))
                            {
                                // STA_ID here selects a row of the Transfer table, matched by
                                // system, id and line number.
                                row = DB.Transfer.Select("system_name = '" + SystemName + "' and id = " + id.ToString() + " and line_no = " + station_no.ToString());
                                if (row.Count() > 0)
                                {
                                    station = row.ElementAt(0);
                                }
                            }

                        }
                    }
                    if (station != null)
                    {
                        #region 對應任務
                        switch (title_temp)
                        {
                            case "XFER_ABS":
                                // The value has the form "<equipment no>:<rest>"; a missing ':' or
                                // a non-numeric equipment number leaves xfer_abs unchanged.
                                rule = recode[index].IndexOf(":");
                                if (rule == -1 || !short.TryParse(recode[index].Substring(0, rule), out res_id))
                                {
                                    break;
                                }
                                // -1 from the converter means the equipment number has no
                                // Equipment row, and nothing is written. station_no is reused
                                // here; the selected row stays in station.
                                station_no = commonFunc.EquipmentNotoIDConverter(res_id, DB.Equipment, SystemName);
                                if (station_no == -1)
                                {
                                    break;
                                }
                                // The stored text is the converted id plus the original text from
                                // ':' onward. For example, "2:15" becomes "8:15" if equipment
                                // number 2 converts to id 8.
                                station["xfer_abs"] = station_no.ToString() + recode[index].Substring(rule);
                                break;
                            case "XFER_TIME":
                                // Same parsing and conversion as XFER_ABS, stored in xfer_time.
                                rule = recode[index].IndexOf(":");
                                if (rule == -1 || !short.TryParse(recode[index].Substring(0, rule), out res_id))
                                {
                                    break;
                                }
                                station_no = commonFunc.EquipmentNotoIDConverter(res_id, DB.Equipment, SystemName);
                                if (station_no == -1)
                                {
                                    break;
                                }
                                station["xfer_time"] = station_no.ToString() + recode[index].Substring(rule);
                                break;
                            case "XFER_NOANS":
                                // Same parsing and conversion as XFER_ABS, stored in xfer_noans.
                                rule = recode[index].IndexOf(":");
                                if (rule == -1 || !short.TryParse(recode[index].Substring(0, rule), out res_id))
                                {
                                    break;
                                }
                                station_no = commonFunc.EquipmentNotoIDConverter(res_id, DB.Equipment, SystemName);
                                if (station_no == -1)
                                {
                                    break;
                                }
                                station["xfer_noans"] = station_no.ToString() + recode[index].Substring(rule);
                                break;
                            case "XFER_BUSY":
                                // Written with nested conditions instead of early breaks, but the
                                // outcome is the same as the other transfer keys: xfer_busy
                                // changes only when both the parse and the conversion succeed.
                                rule = recode[index].IndexOf(":");
                                if (rule != -1 && short.TryParse(recode[index].Substring(0, rule), out res_id))
                                {
                                    station_no = commonFunc.EquipmentNotoIDConverter(res_id, DB.Equipment, SystemName);
                                    if (station_no != -1)
                                    {
                                        station["xfer_busy"] = station_no.ToString() + recode[index].Substring(rule);
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                        #endregion
                    }
                    index++;
                }

            }
        }

        /// <summary>
        /// 設置一鍵撥號資訊
        /// </summary>
        private void SetOnetouchDial_cfg(ObservableCollection<string> data, short id)
        {
            // True only while the scan is inside the [ONETOUCH_DIAL] section.
            bool flag = false;
            ObservableCollection<string> title = new ObservableCollection<string>();
            ObservableCollection<string> recode = new ObservableCollection<string>();
            DataRow[] row = DB.Equipment.Select("system_name = '" + SystemName + "' and id = " + id.ToString());
            if (row.Count() > 0)
            {
                DataRow temp = row.ElementAt(0);
                int rule;
                foreach (string str in data)
                {
                    if (str.StartsWith("[ONETOUCH_DIAL]"))
                    {
                        flag = true;
                    }
                    else if (flag)
                    {
                        if ((rule = str.IndexOf("=")) != -1)
                        {
                            title.Add(str.Substring(0, rule));
                            if (rule < str.Length)
                            {
                                recode.Add(str.Substring(rule + 1));
                            }
                            else
                            {
                                recode.Add("");
                            }

                        }
                        else if (!str.StartsWith("--"))
                        {
                            flag = false;
                            break;
                        }
                    }
                }
                short ex_id = (short)temp["ex_id"];
                short res_id;
                short station_no = -1;
                int index = 0;
                DataRow station = null;
                foreach (string title_temp in title)
                {
                    if (title_temp == "STA_ID")
                    {
                        station = null;
                        rule = recode[index].IndexOf(":");
                        if (rule != -1 && short.TryParse(recode[index].Substring(0, rule), out res_id) && ex_id == res_id)
                        {

                            if (rule < recode[index].Length && short.TryParse(recode[index].Substring(rule + 1), out station_no))
                            {
                                // One-touch keys are stored on Station rows, the same table used
                                // by the door and message paging sections.
                                row = DB.Station.Select("system_name = '" + SystemName + "' and id = " + id.ToString() + " and line_no = " + station_no.ToString());
                                if (row.Count() > 0)
                                {
                                    station = row.ElementAt(0);
                                }
                            }

                        }
                    }
                    if (station != null)
                    {
                        switch (title_temp)
                        {
                            // Each ONETOUCH key copies its raw text, with no validation, into the
                            // matching column: ONETOUCH_7 to onetouch7, and likewise for 8, 9, 0
                            // and OH.
                            case "ONETOUCH_7":
                                station["onetouch7"] = recode[index];
                                break;
                            case "ONETOUCH_8":
                                station["onetouch8"] = recode[index];
                                break;
                            case "ONETOUCH_9":
                                station["onetouch9"] = recode[index];
                                break;
                            case "ONETOUCH_0":
                                station["onetouch0"] = recode[index];
                                break;
                            case "ONETOUCH_OH":
                                station["onetouch_oh"] = recode[index];
                                break;
                            default:
                                break;
                        }
                    }
                    index++;
                }

            }
        }

        /// <summary>
        /// 設置背景音模式
        /// </summary>
        private void SetBGMMode_cfg(ObservableCollection<string> data, short id)
        {
            // True only while the scan is inside the [BGM_MODE] section; that section's own
            // BGM_MODE key is read in the second pass.
            bool flag = false;
            ObservableCollection<string> title = new ObservableCollection<string>();
            ObservableCollection<string> recode = new ObservableCollection<string>();
            DataRow[] row = DB.Equipment.Select("system_name = '" + SystemName + "' and id = " + id.ToString());
            if (row.Count() > 0)
            {
                DataRow temp = row.ElementAt(0);
                int rule;
                foreach (string str in data)
                {
                    if (str.StartsWith("[BGM_MODE]"))
                    {
                        flag = true;
                    }
                    else if (flag)
                    {
                        if ((rule = str.IndexOf("=")) != -1)
                        {
                            title.Add(str.Substring(0, rule));
                            if (rule < str.Length)
                            {
                                recode.Add(str.Substring(rule + 1));
                            }
                            else
                            {
                                recode.Add("");
                            }

                        }
                        else if (!str.StartsWith("--"))
                        {
                            flag = false;
                            break;
                        }
                    }
                }
                short ex_id = (short)temp["ex_id"];
                short res_id;
                short station_no = -1;
                int index = 0;
                DataRow station = null;
                // Receives the parsed BGM mode value.
                byte u_temp = 0;
                foreach (string title_temp in title)
                {
                    if (title_temp == "STA_ID")
                    {
                        station = null;
                        rule = recode[index].IndexOf(":");
                        if (rule != -1 && short.TryParse(recode[index].Substring(0, rule), out res_id) && ex_id == res_id)
                        {

                            if (rule < recode[index].Length && short.TryParse(recode[index].Substring(rule + 1), out station_no))
                            {
                                // BGM_MODE is stored on the Station row named by the most recent
                                // STA_ID for this equipment.
                                row = DB.Station.Select("system_name = '" + SystemName + "' and id = " + id.ToString() + " and line_no = " + station_no.ToString());
                                if (row.Count() > 0)
                                {
                                    station = row.ElementAt(0);
                                }
                            }

                        }
                    }
                    if (station != null)
                    {
                        switch (title_temp)
                        {
                            case "BGM_MODE":
                                // Only values 0 to 255 parse as a byte; any other text leaves
                                // bgm_mode unchanged.
                                if (byte.TryParse(recode[index], out u_temp))
                                {
                                    station["bgm_mode"] = u_temp;
                                }
                                break;

                            default:
                                break;
                        }
                    }
                    index++;
                }

            }
        }
    }
}

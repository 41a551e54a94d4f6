/*
 * Copies settings from the lines of a configuration text into in-memory DataTables under DB. Each
 * method works on one bracketed section: [FUNCTION], [BGM] or [STATION_ATTRIBUTE]. Each method
 * first looks up its target row by SystemName and id, and does nothing if no row matches. It then
 * collects the key/value lines that follow its section header into two parallel lists. Finally it
 * walks the keys in order and converts each value into a column. Values that fail to parse leave
 * the column as it was. Equipment references of the form "number:rest" are passed through
 * N8000.CommonFunctions.EquipmentNotoIDConverter, and the colon and its tail are kept. The
 * station-attribute pass depends on line order, because each STA_ID line chooses the station row
 * that the lines after it write to.
 */
#pragma warning disable 1591

using System.Data;
using System.Collections.ObjectModel;
using System.Linq;
using System;
using ConfigurationSoft;

namespace ConfigurationSoft
{
    partial class DBDataConverter
    {
        /// <summary>
        /// Fills the DB.Func row whose system_name is SystemName and whose id is id from the
        /// [FUNCTION] section of data. Flags become true or false. Times and modes are copied as
        /// text, and counts are parsed as Int16 or byte. Keys that are not listed are ignored.
        /// </summary>
        private void SetFunction_cfg(ObservableCollection<string> data, Int16 id)
        {
            // Becomes true once the section header is seen. Lines before the header are never
            // collected.
            bool searchFlag = false;
            // dataItem holds the keys and dataContent holds the values at the same index. The
            // second loop relies on this pairing through counter.
            ObservableCollection<string> dataItem = new ObservableCollection<string>();
            ObservableCollection<string> dataContent = new ObservableCollection<string>();
            // Single quotes in SystemName are doubled so the name stays inside the filter's string
            // literal, and a null name is searched as an empty one. For example, A'B becomes
            // 'A''B'.
            DataRow[] foundData = DB.Func.Select("system_name = '" + (SystemName ?? "").Replace("'", "''") + "' and id = " + id.ToString());
            if (foundData.Count() > 0)
            {
                // Only the first matching row is updated, even if Select returns more than one.
                DataRow row = foundData.ElementAt(0);

                //ファイルデータをリストに格納する
                int EqualPos;
                // Collection stops at the first line after the header that is not a key/value pair
                // and does not start with "--". Lines starting with "--" are skipped without
                // ending the section.
                foreach (string str in data)
                {
                    if (str.StartsWith("[FUNCTION]"))
                    {
                        searchFlag = true;
                        continue;
                    }
                    if (searchFlag)
                    {
                        // The split is made at the first separator only. For example,
                        // "NO_ANS_TIME=30" gives the key NO_ANS_TIME and the value 30, and "A=b=c"
                        // gives the key A and the value "b=c".
                        EqualPos = str.IndexOf(Define.EQUAL);
                        if (EqualPos != -1)
                        {
                            dataItem.Add(str.Substring(0, EqualPos));
                            if (EqualPos < str.Length) dataContent.Add(str.Substring(EqualPos + 1));
                            else dataContent.Add("");
                        }
                        else if (!str.StartsWith("--"))
                        {
                            // --で始まらなくて=がないならすでに次のセクション
                            searchFlag = false;
                            break;
                        }

                    }
                }
                Int16 convertValue;
                int counter = 0;
                // counter is the index of the current key's value in dataContent. If a key appears
                // twice, the later line overwrites the earlier one.
                foreach (string item in dataItem)
                {
                    switch (item)
                    {
                        case "IS_ABS_XFER":
                            // The comparison is an exact, case-sensitive string match against
                            // Define.ON. Any other text, including an empty value, stores false.
                            if (dataContent[counter] == Define.ON)
                                row["is_abs_xfer"] = true;
                            else
                                row["is_abs_xfer"] = false;
                            break;
                        case "IS_TIME_XFER":
                            if (dataContent[counter] == Define.ON)
                                row["is_time_xfer"] = true;
                            else
                                row["is_time_xfer"] = false;
                            break;
                        case "ABS_XFER_START_TIME":
                            // Start and end times are stored as the raw text after the separator,
                            // with no format check.
                            row["abs_xfer_start_time"] = dataContent[counter];
                            break;
                        case "ABS_XFER_END_TIME":
                            row["abs_xfer_end_time"] = dataContent[counter];
                            break;
                        case "IS_BUSY_XFER":
                            if (dataContent[counter] == Define.ON)
                                row["is_busy_xfer"] = true;
                            else
                                row["is_busy_xfer"] = false;
                            break;
                        case "IS_NO_ANS_XFER":
                            if (dataContent[counter] == Define.ON)
                                row["is_no_ans_xfer"] = true;
                            else
                                row["is_no_ans_xfer"] = false;
                            break;
                        case "NO_ANS_TIME":
                            // TryParse fails on text that is not an Int16, for example "abc" or
                            // "40000". The break then leaves no_ans_time at its previous value.
                            if (!Int16.TryParse(dataContent[counter], out convertValue)) break;
                            row["no_ans_time"] = convertValue;
                            break;
                        case "ALERT_TIME":
                            if (!Int16.TryParse(dataContent[counter], out convertValue)) break;
                            row["alert_time"] = convertValue;
                            break;
                        case "CNV_TIME":
                            if (!Int16.TryParse(dataContent[counter], out convertValue)) break;
                            row["cnv_time"] = convertValue;
                            break;
                        case "PAG_ANSWER_MODE":
                            // Mode values are copied verbatim as strings.
                            row["pag_answer_mode"] = dataContent[counter];
                            break;
                        case "PAG_PRIORITY_MODE":
                            row["pag_priority_mode"] = dataContent[counter];
                            break;
                        case "IS_PAG_SIGNAL":
                            if (dataContent[counter] == Define.ON)
                                row["is_pag_signal"] = true;
                            else
                                row["is_pag_signal"] = false;
                            break;
                        case "PAG_TIME":
                            if (!Int16.TryParse(dataContent[counter], out convertValue)) break;
                            row["pag_time"] = convertValue;
                            break;
                        case "ONESHOT_TIME":
                            // byte accepts only 0 to 255, so "300" or "-1" leaves oneshot_time
                            // unchanged.
                            byte onseshotValue;
                            if (!byte.TryParse(dataContent[counter], out onseshotValue)) break;
                            row["oneshot_time"] = onseshotValue;
                            break;
                        case "CALLING_PARTY_INDICATION_MODE":
                            row["calling_party_indication_mode"] = dataContent[counter];
                            break;
                        case "DS_OUT_MODE":
                            row["ds_out_mode"] = dataContent[counter];
                            break;
                        case "IS_ENABLE_TIME_TRIGGER":
                            // This flag and is_enable_input_pag_priority are compared with
                            // Define.ENABLE, unlike the other flags here, which use Define.ON.
                            if (dataContent[counter] == Define.ENABLE)
                                row["is_enable_time_trigger"] = true;
                            else
                                row["is_enable_time_trigger"] = false;
                            break;
                        case "TRIGGER_START_TIME":
                            row["trigger_start_time"] = dataContent[counter];
                            break;
                        case "TRIGGER_END_TIME":
                            row["trigger_end_time"] = dataContent[counter];
                            break;
                        case "TRIGGER_MON_TIME":
                            if (!Int16.TryParse(dataContent[counter], out convertValue)) break;
                            row["trigger_mon_time"] = convertValue;
                            break;
                        case "PAG_DELAY":
                            byte pagValue;
                            // pag_delay is parsed as a byte, so it has the same 0 to 255 limit as
                            // oneshot_time.
                            if (!byte.TryParse(dataContent[counter], out pagValue)) break;
                            row["pag_delay"] = pagValue;
                            break;
                        case "IS_ENABLE_INPUT_PAG_PRIORITY":
                            if (dataContent[counter] == Define.ENABLE)
                                row["is_enable_input_pag_priority"] = true;
                            else
                                row["is_enable_input_pag_priority"] = false;
                            break;
                        // The four extended output modes are copied verbatim into their matching
                        // columns.
                        case "DS_EXT_OUT_MODE2":
                            row["ds_ext_out_mode2"] = dataContent[counter];
                            break;
                        case "DS_EXT_OUT_MODE3":
                            row["ds_ext_out_mode3"] = dataContent[counter];
                            break;
                        case "DS_EXT_OUT_MODE4":
                            row["ds_ext_out_mode4"] = dataContent[counter];
                            break;
                        case "DS_EXT_OUT_MODE5":
                            row["ds_ext_out_mode5"] = dataContent[counter];
                            break;
                        default:
                            break;
                    }
                    // counter advances for every collected key, including unknown ones, so that it
                    // stays aligned with dataContent.
                    counter++;
                }
            }
        }
        /// <summary>
        /// Fills the numbered bgm_input_no columns of the DB.Equipment row for id from the [BGM]
        /// section. Each BGM_ID line sets the number that the BGM_INPUT_NO lines after it are
        /// written under.
        /// </summary>
        private void SetBGM_cfg(ObservableCollection<string> data, Int16 id)
        {
            bool searchFlag = false;
            ObservableCollection<string> dataItem = new ObservableCollection<string>();
            ObservableCollection<string> dataContent = new ObservableCollection<string>();
            DataRow[] foundData = DB.Equipment.Select("system_name = '" + (SystemName ?? "").Replace("'", "''") + "' and id = "
                + id.ToString());

            if (foundData.Count() > 0)
            {
                DataRow row = foundData.ElementAt(0);
                //ファイルデータをリストに格納する
                int EqualPos;
                foreach (string str in data)
                {
                    // The collection loop is the same as in SetFunction_cfg, with a different
                    // section header.
                    if (str.StartsWith("[BGM]"))
                    {
                        searchFlag = true;
                        continue;
                    }
                    if (searchFlag)
                    {
                        EqualPos = str.IndexOf(Define.EQUAL);
                        if (EqualPos != -1)
                        {
                            dataItem.Add(str.Substring(0, EqualPos));
                            if (EqualPos < str.Length) dataContent.Add(str.Substring(EqualPos + 1));
                            else dataContent.Add("");
                        }
                        else if (!str.StartsWith("--"))
                        {
                            // --で始まらなくて=がないならすでに次のセクション
                            searchFlag = false;
                            break;
                        }

                    }
                }

                // A new converter instance is created for each call, and it is used only to turn
                // equipment numbers into ids.
                N8000.CommonFunctions Commonfunc = new N8000.CommonFunctions();
                // Starting at -1 means that BGM_INPUT_NO lines appearing before any BGM_ID are
                // skipped by the bgmID <= 0 check.
                Int16 bgmID = -1;
                int colonPos;
                Int16 tmpValue;
                Int16 convertValue;
                string keyName;
                int counter = 0;
                foreach (string item in dataItem)
                {
                    switch (item)
                    {
                        case "BGM_ID":
                            // If parsing fails, TryParse sets bgmID to 0. BGM_INPUT_NO lines are
                            // then skipped until a valid positive BGM_ID appears.
                            Int16.TryParse(dataContent[counter], out bgmID);
                            break;
                        case "BGM_INPUT_NO":
                            if (bgmID <= 0) break;
                            // A value without a colon is ignored. The part before the colon must
                            // be an Int16 equipment number.
                            colonPos = dataContent[counter].IndexOf(Define.COLON);
                            if (colonPos == -1) break;
                            if (Int16.TryParse(dataContent[counter].Substring(0, colonPos), out tmpValue))
                            {
                                // The equipment number is looked up in DB.Equipment for SystemName
                                // and replaced by the id that the converter returns.
                                convertValue = Commonfunc.EquipmentNotoIDConverter(tmpValue, DB.Equipment, SystemName);
                                // The column name is built from the current BGM number. For
                                // example, bgmID 2 gives bgm_input_no2. The DataRow indexer throws
                                // if that column does not exist.
                                keyName = "bgm_input_no" + bgmID.ToString();
                                // Adding an Int16 to a string produces string concatenation, and
                                // the substring keeps the colon. For example, "3:1" with a
                                // converter result of 12 becomes "12:1". A second input under the
                                // same BGM_ID overwrites the first.
                                row[keyName] = convertValue + dataContent[counter].Substring(colonPos);
                            }
                            break;
                        default:
                            break;
                    }
                    counter++;
                }
            }
        }
        /// <summary>
        /// Applies the [STATION_ATTRIBUTE] section to DB.Station rows, and to their
        /// DB.ScanMonitorGroup rows, for the equipment id. Keys are processed in file order. An
        /// STA_ID line selects a station, and the attribute lines that follow it are written to
        /// that station until the next STA_ID line.
        /// </summary>
        private void SetStationAttribute_cfg(ObservableCollection<string> data, Int16 id)
        {
            bool searchFlag = false;
            ObservableCollection<string> dataItem = new ObservableCollection<string>();
            ObservableCollection<string> dataContent = new ObservableCollection<string>();
            // This lookup finds the owning equipment row, which supplies ex_id. Station rows are
            // located separately for each STA_ID.
            DataRow[] foundData = DB.Equipment.Select("system_name = '" + (SystemName ?? "").Replace("'", "''") + "' and id = "
                + id.ToString());

            if (foundData.Count() > 0)
            {
                DataRow row = foundData.ElementAt(0);
                //ファイルデータをリストに格納する
                int EqualPos;
                foreach (string str in data)
                {
                    if (str.StartsWith("[STATION_ATTRIBUTE]"))
                    {
                        searchFlag = true;
                        continue;
                    }
                    if (searchFlag)
                    {
                        EqualPos = str.IndexOf(Define.EQUAL);
                        if (EqualPos != -1)
                        {
                            dataItem.Add(str.Substring(0, EqualPos));
                            if (EqualPos < str.Length) dataContent.Add(str.Substring(EqualPos + 1));
                            else dataContent.Add("");
                        }
                        else if (!str.StartsWith("--"))
                        {
                            // --で始まらなくて=がないならすでに次のセクション
                            searchFlag = false;
                            break;
                        }

                    }
                }

                // Int16.Parse throws if the ex_id text is not a valid Int16, for example when the
                // column holds no value. The method then stops before any station is updated.
                Int16 exID = Int16.Parse(row["ex_id"].ToString());
                Int16 staID = -1;   // 適当な値
                int colonPos;
                Int16 tmpValue;
                string recID = "";
                string keyName = "";
                string monGrpData = "";
                // These numbers give the next free suffix for the called_no and gr_member columns.
                // They go back to 1 each time a new station row is found.
                int callingCounter = 1;
                int grMemberCounter = 1;
                Int16 monAreaValue;
                byte byteValue;
                // While this is null, every attribute line is skipped. It stays null until an
                // STA_ID line matches this equipment and an existing station.
                DataRow row_sta = null;

                N8000.CommonFunctions Commonfunc = new N8000.CommonFunctions();
                int counter = 0;
                foreach (string item in dataItem)
                {
                    if (item.Equals(Define.STA_ID))
                    {
                        // Clearing the row first means that a non-matching STA_ID line stops
                        // writes to the previous station. This covers a wrong ex number, bad text
                        // or an unknown line. Without it, the next station's lines would land on
                        // the wrong row.
                        row_sta = null;
                        colonPos = dataContent[counter].IndexOf(Define.COLON);
                        if (colonPos != -1)
                        {
                            if (Int16.TryParse(dataContent[counter].Substring(0, colonPos), out tmpValue))
                            {
                                // An STA_ID value has the form "ex:line". For example, "2:5"
                                // selects line_no 5, but only when this equipment's ex_id is 2.
                                if (exID == tmpValue)
                                {
                                    if (colonPos < dataContent[counter].Length)
                                    {
                                        // If parsing fails, TryParse sets staID to 0. No row is
                                        // selected in that case, because row_sta stays null.
                                        if (Int16.TryParse(dataContent[counter].Substring(colonPos + 1), out staID))
                                        {
                                            // The station row is matched on system_name, on the
                                            // equipment id and on the line number taken from
                                            // STA_ID.
                                            DataRow[] foundStationData = DB.Station.Select("system_name = '"
                                                + (SystemName ?? "").Replace("'", "''") + "' and id = " + id.ToString() + " and line_no = "
                                                + staID.ToString());
                                            if (foundStationData.Count() > 0)
                                            {
                                                row_sta = foundStationData.ElementAt(0);
                                                // 初期化
                                                callingCounter = 1;
                                                grMemberCounter = 1;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Monitor-group keys are handled here, in addition to the station switch
                    // below. They need a current station, because staID is part of the group
                    // lookup.
                    if ((row_sta != null) && (item.StartsWith(Define.MON_GRP)))
                    {

                        // The group number is the single character immediately before "_STA" in
                        // the key. For example, a key ending in "3_STA12" gives group 3. A
                        // non-digit in that position makes TryParse fail, and the line is skipped.
                        recID = item.ToString().Substring(item.IndexOf("_STA") - 1, 1);
                        if (Int16.TryParse(recID, out tmpValue))
                        {
                            // The group row is matched on system name, equipment id, station line
                            // number and group number. If there is no such row, nothing is
                            // written.
                            DataRow[] foundSC_Data = DB.ScanMonitorGroup.Select("system_name = '"
                                + (SystemName ?? "").Replace("'", "''") + "' and id = " + id.ToString() + " and line_no = "
                                + staID.ToString() + " and group_no = " + recID);
                            if (foundSC_Data.Count() != 0)
                            {
                                DataRow row_scan = foundSC_Data.ElementAt(0);
                                // エリア番号の部分はとりあえずはカットする
                                keyName = item.ToString().Substring(item.IndexOf("STA"));
                                // If the value has no colon, or its number does not parse, the
                                // selected column is set to an empty string instead of being left
                                // unchanged.
                                monGrpData = "";
                                colonPos = dataContent[counter].IndexOf(Define.COLON);
                                if (colonPos != -1)
                                {
                                    if (Int16.TryParse(dataContent[counter].Substring(0, colonPos), out monAreaValue))
                                    {
                                        tmpValue = Commonfunc.EquipmentNotoIDConverter(monAreaValue, DB.Equipment, SystemName);
                                        // As with the other references, the number before the
                                        // colon is converted to an equipment id and the colon and
                                        // its tail are kept. For example, "4:1" with a converter
                                        // result of 9 becomes "9:1".
                                        monGrpData = tmpValue.ToString() + dataContent[counter].Substring(colonPos);
                                    }
                                }
                                switch (keyName)
                                {
                                    case Define.STA1:
                                        row_scan["mon_grp_sta1"] = monGrpData;
                                        break;
                                    case Define.STA2:
                                        row_scan["mon_grp_sta2"] = monGrpData;
                                        break;
                                    case Define.STA3:
                                        row_scan["mon_grp_sta3"] = monGrpData;
                                        break;
                                    case Define.STA4:
                                        row_scan["mon_grp_sta4"] = monGrpData;
                                        break;
                                    case Define.STA5:
                                        row_scan["mon_grp_sta5"] = monGrpData;
                                        break;
                                    case Define.STA6:
                                        row_scan["mon_grp_sta6"] = monGrpData;
                                        break;
                                    case Define.STA7:
                                        row_scan["mon_grp_sta7"] = monGrpData;
                                        break;
                                    case Define.STA8:
                                        row_scan["mon_grp_sta8"] = monGrpData;
                                        break;
                                    case Define.STA9:
                                        row_scan["mon_grp_sta9"] = monGrpData;
                                        break;
                                    case Define.STA10:
                                        row_scan["mon_grp_sta10"] = monGrpData;
                                        break;
                                    case Define.STA11:
                                        row_scan["mon_grp_sta11"] = monGrpData;
                                        break;
                                    case Define.STA12:
                                        row_scan["mon_grp_sta12"] = monGrpData;
                                        break;
                                    case Define.STA13:
                                        row_scan["mon_grp_sta13"] = monGrpData;
                                        break;
                                    case Define.STA14:
                                        row_scan["mon_grp_sta14"] = monGrpData;
                                        break;
                                    case Define.STA15:
                                        row_scan["mon_grp_sta15"] = monGrpData;
                                        break;
                                    // Station 16 is matched against a literal string, while
                                    // stations 1 to 15 use Define constants. Tails that match none
                                    // of them are ignored.
                                    case "STA16":
                                        row_scan["mon_grp_sta16"] = monGrpData;
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                    }

                    // Per-station attributes apply only while a station row is current. Lines for
                    // stations of other equipment are skipped.
                    if (row_sta != null)
                    {
                        switch (item)
                        {
                            case Define.STA_TYPE:
                                row_sta["sta_type"] = dataContent[counter];
                                break;

                            case Define.IS_ENABLE_PAG:
                                // Flags compared with Define.ENABLE are true only on an exact
                                // match. Any other text, including an empty value, stores false.
                                if (dataContent[counter] == Define.ENABLE)
                                    row_sta["is_enable_pag"] = true;
                                else
                                    row_sta["is_enable_pag"] = false;
                                break;

                            case Define.IS_ENABLE_EMERG_PAG:
                                if (dataContent[counter] == Define.ENABLE)
                                    row_sta["is_enable_emerg_pag"] = true;
                                else
                                    row_sta["is_enable_emerg_pag"] = false;
                                break;

                            case Define.IS_ENABLE_CTRL:
                                if (dataContent[counter] == Define.ENABLE)
                                    row_sta["is_enable_ctrl"] = true;
                                else
                                    row_sta["is_enable_ctrl"] = false;
                                break;

                            case Define.IS_ENABLE_MONITOR:
                                if (dataContent[counter] == Define.ENABLE)
                                    row_sta["is_enable_monitor"] = true;
                                else
                                    row_sta["is_enable_monitor"] = false;
                                break;

                            case Define.DOOR_STA_TIMER:
                                // door_sta_timer, auto_callsig, manual_callsig and priority_lim
                                // are compared with Define.ON, not with Define.ENABLE.
                                if (dataContent[counter] == Define.ON)
                                    row_sta["door_sta_timer"] = true;
                                else
                                    row_sta["door_sta_timer"] = false;
                                break;

                            case Define.IS_ENABLE_EMERG_CALL:
                                if (dataContent[counter] == Define.ENABLE)
                                    row_sta["is_enable_emerg_call"] = true;
                                else
                                    row_sta["is_enable_emerg_call"] = false;
                                break;

                            case Define.IS_TRIGGER_SETTING:
                                if (dataContent[counter] == Define.ENABLE)
                                    row_sta["is_trigger_setting"] = true;
                                else
                                    row_sta["is_trigger_setting"] = false;
                                break;

                            case Define.RECEIPT_MODE:
                                // receipt_mode is true only when the value equals Define.MANUAL.
                                // Any other text stores false.
                                if (dataContent[counter] == Define.MANUAL)
                                    row_sta["receipt_mode"] = true;
                                else
                                    row_sta["receipt_mode"] = false;
                                break;

                            case Define.AUTO_CALLSIG:
                                if (dataContent[counter] == Define.ON)
                                    row_sta["auto_callsig"] = true;
                                else
                                    row_sta["auto_callsig"] = false;
                                break;

                            case Define.MANUAL_CALLSIG:
                                if (dataContent[counter] == Define.ON)
                                    row_sta["manual_callsig"] = true;
                                else
                                    row_sta["manual_callsig"] = false;
                                break;

                            case Define.PRIORITY_CALL_LEVEL:
                                if (!byte.TryParse(dataContent[counter], out byteValue)) break;
                                // A parsed level of 21 is stored as 5, and every other byte is
                                // stored unchanged. For example, "21" gives 5 and "3" gives 3. The
                                // second and third call levels apply the same mapping.
                                if (byteValue == 21)
                                    row_sta["priority_call_level"] = 5;
                                else
                                    row_sta["priority_call_level"] = byteValue;
                                break;

                            case Define.SECOND_CALL_LEVEL:
                                if (!byte.TryParse(dataContent[counter], out byteValue)) break;
                                if (byteValue == 21)
                                    row_sta["second_call_level"] = 5;
                                else
                                    row_sta["second_call_level"] = byteValue;
                                break;

                            case Define.THIRD_CALL_LEVEL:
                                if (!byte.TryParse(dataContent[counter], out byteValue)) break;
                                if (byteValue == 21)
                                    row_sta["third_call_level"] = 5;
                                else
                                    row_sta["third_call_level"] = byteValue;
                                break;

                            case Define.REC_ID:
                                // The value must look like "number:rest". A missing colon, a
                                // number that does not parse, or a converter result of -1 leaves
                                // rec_id unchanged.
                                colonPos = dataContent[counter].IndexOf(Define.COLON);
                                if (colonPos == -1) break;
                                if (!Int16.TryParse(dataContent[counter].Substring(0, colonPos), out tmpValue)) break;
                                tmpValue = Commonfunc.EquipmentNotoIDConverter(tmpValue, DB.Equipment, SystemName);
                                if (tmpValue == -1) break;
                                // The result keeps the colon and its tail. For example, "7:2" with
                                // a converter result of 15 becomes "15:2".
                                row_sta["rec_id"] = tmpValue + dataContent[counter].Substring(colonPos);
                                break;

                            // door_remote and calling_no are converted in the same way as rec_id,
                            // each into a single column.
                            case Define.DOOR_REMOTE:
                                colonPos = dataContent[counter].IndexOf(Define.COLON);
                                if (colonPos == -1) break;
                                if (!Int16.TryParse(dataContent[counter].Substring(0, colonPos), out tmpValue)) break;
                                tmpValue = Commonfunc.EquipmentNotoIDConverter(tmpValue, DB.Equipment, SystemName);
                                if (tmpValue == -1) break;
                                row_sta["door_remote"] = tmpValue + dataContent[counter].Substring(colonPos);
                                break;

                            case Define.CALLING_NO:
                                colonPos = dataContent[counter].IndexOf(Define.COLON);
                                if (colonPos == -1)
                                    break;
                                if (!Int16.TryParse(dataContent[counter].Substring(0, colonPos), out tmpValue))
                                    break;
                                tmpValue = Commonfunc.EquipmentNotoIDConverter(tmpValue, DB.Equipment, SystemName);
                                if (tmpValue == -1)
                                    break;
                                row_sta["calling_no"] = tmpValue + dataContent[counter].Substring(colonPos);
                                break;
                            case Define.CALLED_NO:
                                colonPos = dataContent[counter].IndexOf(Define.COLON);
                                if (colonPos == -1)
                                    break;
                                if (!Int16.TryParse(dataContent[counter].Substring(0, colonPos), out tmpValue))
                                    break;
                                tmpValue = Commonfunc.EquipmentNotoIDConverter(tmpValue, DB.Equipment, SystemName);
                                if (tmpValue == -1)
                                    break;
                                // Each successfully converted CALLED_NO line fills the next
                                // numbered column: the first goes to called_no1, the next to
                                // called_no2, and so on. A line that fails does not use up a slot.
                                // The indexer throws if the count exceeds the columns the table
                                // has.
                                keyName = "called_no" + callingCounter.ToString();
                                row_sta[keyName] = tmpValue + dataContent[counter].Substring(colonPos);
                                callingCounter++;
                                break;

                            case Define.GR_MEMBER:
                                colonPos = dataContent[counter].IndexOf(Define.COLON);
                                if (colonPos == -1)
                                    break;
                                if (!Int16.TryParse(dataContent[counter].Substring(0, colonPos), out tmpValue))
                                    break;
                                tmpValue = Commonfunc.EquipmentNotoIDConverter(tmpValue, DB.Equipment, SystemName);
                                if (tmpValue == -1)
                                    break;
                                // GR_MEMBER lines are numbered in the same way as CALLED_NO lines,
                                // with their own counter.
                                keyName = "gr_member" + grMemberCounter.ToString();
                                row_sta[keyName] = tmpValue + dataContent[counter].Substring(colonPos);
                                grMemberCounter++;
                                break;

                            case Define.MIC_LEVEL:
                                // The microphone, speaker and signal levels, mon_time and rec_mode
                                // are each parsed as a byte from 0 to 255. A value out of range or
                                // not numeric leaves the column unchanged.
                                if (!byte.TryParse(dataContent[counter], out byteValue)) break;
                                row_sta["mic_level"] = byteValue;
                                break;

                            case Define.SP_LEVEL:
                                if (!byte.TryParse(dataContent[counter], out byteValue)) break;
                                row_sta["sp_level"] = byteValue;
                                break;

                            case Define.SIG_LEVEL:
                                if (!byte.TryParse(dataContent[counter], out byteValue)) break;
                                row_sta["sig_level"] = byteValue;
                                break;

                            case Define.PRIORITY_STA:
                                if (dataContent[counter] == Define.ENABLE)
                                    row_sta["priority_sta"] = true;
                                else
                                    row_sta["priority_sta"] = false;
                                break;

                            case Define.PRIORITY_LIM:
                                if (dataContent[counter] == Define.ON)
                                    row_sta["priority_lim"] = true;
                                else
                                    row_sta["priority_lim"] = false;
                                break;

                            case Define.MON_TIME:
                                if (!byte.TryParse(dataContent[counter], out byteValue)) break;
                                row_sta["mon_time"] = byteValue;
                                break;

                            case Define.MON_ALERT:
                                // mon_alert is stored verbatim, with no parsing.
                                row_sta["mon_alert"] = dataContent[counter];
                                break;

                            case Define.REC_MODE:
                                if (!byte.TryParse(dataContent[counter], out byteValue)) break;
                                row_sta["rec_mode"] = byteValue;
                                break;

                            case Define.IS_RESTRICTION:
                                if (dataContent[counter] == Define.ENABLE)
                                    row_sta["is_restriction"] = true;
                                else
                                    row_sta["is_restriction"] = false;
                                break;

                            case Define.ACTIVATION_CODE:
                                // The code must first parse as an Int16, or the column is left
                                // unchanged. After that, only a value exactly four characters long
                                // is stored, as its original text, so "0123" keeps its leading
                                // zero. A parseable value of any other length, such as "123",
                                // clears the column to an empty string.
                                if (!Int16.TryParse(dataContent[counter], out tmpValue)) break;
                                if (dataContent[counter].Length == 4)
                                    row_sta["activation_code"] = dataContent[counter];
                                else
                                    row_sta["activation_code"] = "";
                                break;
                            case Define.IS_LONG_PRESS:
                                if (dataContent[counter] == Define.ENABLE)
                                    row_sta["is_long_press"] = true;
                                else
                                    row_sta["is_long_press"] = false;
                                break;
                            default:
                                break;
                        }
                    }
                    // counter advances for every key, whether or not a station is current, so that
                    // each key stays paired with its value in dataContent.
                    counter++;
                }
            }
        }

#pragma warning disable 1591
    }
}
#pragma warning restore 1591

/*
 * Builds the text of one unit's cfg file as sections of key=value lines with CRLF endings. Each
 * section starts with a bracketed header and ends with a blank line, and repeated entries within a
 * section are separated by "--". Values stored with internal unit ids as "id:rest" are written
 * with the unit's number through GetEquipmentNoString. Flags are written as ENABLE or DISABLE, and
 * paging-id columns as ten values joined by "+". MakeConfigFile and GetConfigFileDataByString both
 * take their text from MakeEquipmentFile, and only MakeConfigFile saves it. Each section builder
 * selects DB rows by SystemName and the unit's id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using ConfigurationSoft.Systems.N8000;
using ConfigurationSoft.Systems.SX2000;

namespace ConfigurationSoft
{
    /// <summary>
    /// The cfg file of one unit: its writing, and the sections whose keys the readers in
    /// DBDataConverter.CfgReadRemoteAndAttributes, .CfgReadAFTimeEventAndCO and .Pi8TagsAndCfgReadRM
    /// take back.
    /// </summary>
    internal partial class DBDataConverter
    {
        #region パブリックメソッド

        /// <summary>
        /// 設定ファイルを出力 (カレントフォルダの &lt;システム名&gt;_&lt;機器No&gt;.cfg, Shift_JIS).
        /// </summary>
        /// <param name="eqNo">機器No.</param>
        /// <returns>出力したファイルパス. 設定ファイルが作れない機器は null.</returns>
        public string MakeConfigFile(short eqNo, SortedList<int, N8600MS> n8600msInfo, ISX200IPManager sx200ipInfo, SortedList<int, SXInterface> sxInfo)
        {
            // An empty string from MakeEquipmentFile marks a unit without a cfg file, and nothing
            // is written for it.
            string fileStr = MakeEquipmentFile(eqNo, n8600msInfo, sx200ipInfo, sxInfo);
            if (fileStr.Length == 0)
            {
                return null;
            }

            // For example, system "SYS" and eqNo 7 give "SYS_007.cfg" in the current directory.
            // WriteAllText overwrites any existing file.
            string fileName = System.IO.Directory.GetCurrentDirectory() + "\\" + SystemName + "_" + eqNo.ToString("000") + ".cfg";
            // The text is written as Shift_JIS instead of the UTF-8 that WriteAllText uses by
            // default.
            System.IO.File.WriteAllText(fileName, fileStr, Encoding.GetEncoding("Shift_JIS"));
            return fileName;
        }

        /// <summary>
        /// 機器に送る設定ファイルの内容.
        /// </summary>
        public string GetConfigFileDataByString(short eqNo, SortedList<int, N8600MS> n8600msInfo, ISX200IPManager sx200ipInfo, SortedList<int, SXInterface> sxInfo)
        {
            // Returns the same text that MakeConfigFile saves, without touching the disk. The
            // result is empty for units that have no cfg file.
            return MakeEquipmentFile(eqNo, n8600msInfo, sx200ipInfo, sxInfo);
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// [ein_attribute]: one entry per contact of the unit.
        /// </summary>
        private string GetEInAttribute(DataRow equipment)
        {
            string fileStr = "[ein_attribute]\r\n";
            // Rows are sorted by ch, so entries follow channel order.
            DataRow[] drCon = DB.Contact.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + equipment["id"].ToString(), "ch");
            foreach (DataRow con in drCon)
            {
                // Rows are compared by reference with the first one, so every entry after the
                // first is preceded by "--". A unit with no contacts gets only the header.
                if (con != drCon[0])
                {
                    fileStr += "--\r\n";
                }
                fileStr += "ein_id=" + equipment["ex_id"].ToString() + ":" + con["ch"].ToString() + "\r\n";
                fileStr += "ein_mode=" + con["ein_mode"].ToString() + "\r\n";
                // Reference columns hold "id:x". An id that resolves to no unit writes an empty
                // value.
                fileStr += "input_signal_no=" + GetEquipmentNoString(con["input_signal_no"].ToString()) + "\r\n";
                fileStr += "pag_id=" + con["pag_id"].ToString() + "\r\n";
                fileStr += "bridge_eout=" + GetEquipmentNoString(con["bridge_eout"].ToString()) + "\r\n";
                fileStr += "remote_stn=" + GetEquipmentNoString(con["remote_stn"].ToString()) + "\r\n";
                fileStr += "remote_dial=" + con["remote_dial"].ToString() + "\r\n";
                fileStr += "direct_master=" + GetEquipmentNoString(con["direct_master"].ToString()) + "\r\n";
                fileStr += "direct_stn=" + GetEquipmentNoString(con["direct_stn"].ToString()) + "\r\n";
            }
            // The trailing blank line closes the section, and every builder here ends the same
            // way.
            return fileStr + "\r\n";
        }

        /// <summary>
        /// [eout_attribute]: one entry per contact of the unit.
        /// </summary>
        private string GetEOutAttribute(DataRow equipment)
        {
            N8000.CommonFunctions cf = new N8000.CommonFunctions();
            string fileStr = "[eout_attribute]\r\n";
            DataRow[] drCon = DB.Contact.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + equipment["id"].ToString(), "ch");
            foreach (DataRow con in drCon)
            {
                if (con != drCon[0])
                {
                    fileStr += "--\r\n";
                }
                fileStr += "eout_id=" + equipment["ex_id"].ToString() + ":" + con["ch"].ToString() + "\r\n";
                // This is an unboxing cast, so the column must hold a byte. The values map as 1 to
                // RELAY, 2 to LED, and anything else to NONE.
                switch ((byte)con["output_device"])
                {
                    case 1:
                        fileStr += "output_device=RELAY\r\n";
                        break;
                    case 2:
                        fileStr += "output_device=LED\r\n";
                        break;
                    default:
                        fileStr += "output_device=NONE\r\n";
                        break;
                }
                // 0 and -1 (none) are written as they are; a unit is written as its number.
                short surveillance = (short)con["network_surveillance"];
                if (surveillance > 0)
                {
                    surveillance = cf.IDtoEquipmentNoConverter(surveillance, DB.Equipment, SystemName);
                }
                fileStr += "network_surveillance=" + surveillance.ToString() + "\r\n";
                string line = con["line_surveillance"].ToString();
                // A "0:x" value is written with no lookup, matching how ContactOutputSettings
                // stores it. Other values have their id turned into a unit number, or become empty
                // when unresolved.
                fileStr += "line_surveillance=" + (line.StartsWith("0:") ? line : GetEquipmentNoString(line)) + "\r\n";
            }
            return fileStr + "\r\n";
        }

        /// <summary>
        /// [af_attribute]: the AF row of the unit and its eight external timers.
        /// </summary>
        private string GetAFAttribute(DataRow equipment)
        {
            string fileStr = "[af_attribute]\r\n";
            DataRow[] drAF = DB.AF.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + equipment["id"].ToString());
            // Without an AF row, the section has only its header.
            if (drAF.Count() > 0)
            {
                DataRow af = drAF.ElementAt(0);
                fileStr += "af_mode=" + af["af_mode"].ToString() + "\r\n";
                fileStr += "input_level=" + af["input_level"].ToString() + "\r\n";
                fileStr += "output_level=" + af["output_level"].ToString() + "\r\n";
                // Keys in1_pag_id to in8_pag_id copy the columns of the same names.
                for (int i = 1; i <= 8; i++)
                {
                    fileStr += "in" + i.ToString() + "_pag_id=" + af["in" + i.ToString() + "_pag_id"].ToString() + "\r\n";
                }
                fileStr += "schedule_id=" + af["schedule_id"].ToString() + "\r\n";
                // Flags are written as ENABLE or DISABLE. Only mic_line uses MIC or LINE instead.
                fileStr += "is_enable_clock_adjust=" + ((bool)af["is_enable_clock_adjust"] ? "ENABLE" : "DISABLE") + "\r\n";
                fileStr += "clock_adjust_start=" + af["clock_adjust_start"].ToString() + "\r\n";
                fileStr += "clock_adjust_stop=" + af["clock_adjust_stop"].ToString() + "\r\n";
                // Nine signal times, sig1_time to sig9_time.
                for (int i = 1; i <= 9; i++)
                {
                    fileStr += "sig" + i.ToString() + "_time=" + af["sig" + i.ToString() + "_time"].ToString() + "\r\n";
                }
                fileStr += "ext_ctrl_id=" + GetEquipmentNoString(af["ext_ctrl_id"].ToString()) + "\r\n";
                fileStr += "ext_ctrl_time=" + af["ext_ctrl_time"].ToString() + "\r\n";
                fileStr += "mic_line=" + ((bool)af["mic_line"] ? "MIC" : "LINE") + "\r\n";

                // Each external-timer row, in ch order, adds four keys prefixed "ext_timer<ch>_",
                // such as ext_timer3_sig_no. These blocks are not separated by "--".
                DataRow[] drExt = DB.AFExternalCtrl.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + equipment["id"].ToString(), "ch");
                foreach (DataRow ext in drExt)
                {
                    string head = "ext_timer" + ext["ch"].ToString() + "_";
                    fileStr += head + "is_enable=" + ((bool)ext["ext_timer_is_enable"] ? "ENABLE" : "DISABLE") + "\r\n";
                    fileStr += head + "sig_no=" + ext["ext_timer_sig_no"].ToString() + "\r\n";
                    fileStr += head + "is_enable_ctrl=" + ((bool)ext["ext_timer_is_enable_ctrl"] ? "ENABLE" : "DISABLE") + "\r\n";
                    fileStr += head + "pag_id=" + GetPagIDList(ext, "ext_timer_pag_id") + "\r\n";
                }
            }
            return fileStr + "\r\n";
        }

        /// <summary>
        /// [time_event]: the events of the unit's schedules.
        /// </summary>
        private string GetTimeEvent(DataRow equipment)
        {
            string fileStr = "[time_event]\r\n";
            // Events are written in event_no order and separated by "--".
            DataRow[] drEvent = DB.TimeEvent.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + equipment["id"].ToString(), "event_no");
            foreach (DataRow ev in drEvent)
            {
                if (ev != drEvent[0])
                {
                    fileStr += "--\r\n";
                }
                fileStr += "event_no=" + ev["event_no"].ToString() + "\r\n";
                fileStr += "schedule_id=" + ev["schedule_id"].ToString() + "\r\n";
                fileStr += "schedule_name=" + ev["schedule_name"].ToString() + "\r\n";
                fileStr += "event_time=" + ev["event_time"].ToString() + "\r\n";
                fileStr += "day_of_week=" + ev["day_of_week"].ToString() + "\r\n";
                fileStr += "event_pag_id=" + GetPagIDList(ev, "event_pag_id") + "\r\n";
                fileStr += "event_sig_no=" + ev["event_sig_no"].ToString() + "\r\n";
                fileStr += "is_enable_ctrl=" + ((bool)ev["is_enable_ctrl"] ? "ENABLE" : "DISABLE") + "\r\n";
            }
            return fileStr + "\r\n";
        }

        /// <summary>
        /// [NTP_attribute] (its reader matches the header and keys with their case): for an AF
        /// unit, whether it is the NTP client, and the system's NTP server.
        /// </summary>
        private string GetNTPattribute(DataRow equipment)
        {
            string fileStr = "[NTP_attribute]\r\n";
            DataRow[] drSystem = DB.SystemInfo.Select("system_name = '" + EscapeFilterValue(SystemName) + "'");
            DataRow[] drAF = DB.AF.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + equipment["id"].ToString());
            // Both a SystemInfo row and an AF row are needed. Any other unit gets only the header.
            if (drSystem.Count() > 0 && drAF.Count() > 0)
            {
                DataRow system = drSystem.ElementAt(0);
                // ENABLE only when this unit's id equals the system's NTP_client_id. Both columns
                // must hold shorts for the unboxing casts.
                fileStr += "NTP_ON=" + (((short)system["NTP_client_id"] == (short)equipment["id"]) ? "ENABLE" : "DISABLE") + "\r\n";
                fileStr += "svr_addr=" + system["svr_addr"].ToString() + "\r\n";
                fileStr += "NTP_port=" + system["NTP_port"].ToString() + "\r\n";
                fileStr += "NTP_start_time=" + system["NTP_start_time"].ToString() + "\r\n";
            }
            return fileStr + "\r\n";
        }

        /// <summary>
        /// [c/o]: the CO row of the unit.
        /// </summary>
        private string GetCO(DataRow equipment)
        {
            string fileStr = "[c/o]\r\n";
            // Only the first CO row of the unit is written. Without one, the section is just the
            // header.
            DataRow[] drCO = DB.CO.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + equipment["id"].ToString());
            if (drCO.Count() > 0)
            {
                DataRow co = drCO.ElementAt(0);
                fileStr += "co_name=" + co["co_name"].ToString() + "\r\n";
                fileStr += "co_line_time=" + co["co_line_time"].ToString() + "\r\n";
                fileStr += "co_line_mon_time=" + co["co_line_mon_time"].ToString() + "\r\n";
                fileStr += "is_enable_co_call=" + ((bool)co["is_enable_co_call"] ? "ENABLE" : "DISABLE") + "\r\n";
                fileStr += "xfer_telephone=" + co["xfer_telephone"].ToString() + "\r\n";
                fileStr += "is_enable_did=" + ((bool)co["is_enable_did"] ? "ENABLE" : "DISABLE") + "\r\n";
                fileStr += "is_enable_dil=" + ((bool)co["is_enable_dil"] ? "ENABLE" : "DISABLE") + "\r\n";
                fileStr += "dil_representative_sta=" + GetEquipmentNoString(co["dil_representative_sta"].ToString()) + "\r\n";
                for (int i = 1; i <= 3; i++)
                {
                    fileStr += "dil_member_sta" + i.ToString() + "=" + GetEquipmentNoString(co["dil_member_sta" + i.ToString()].ToString()) + "\r\n";
                }
                fileStr += "is_enable_co_passwd=" + ((bool)co["is_enable_co_passwd"] ? "ENABLE" : "DISABLE") + "\r\n";
                // calling_no is stored as "id:x", like the DIL station columns, and is converted
                // the same way.
                fileStr += "calling_no=" + GetEquipmentNoString(co["calling_no"].ToString()) + "\r\n";
            }
            return fileStr + "\r\n";
        }

        /// <summary>
        /// [rm_attribute]: the settings and keys of an N-8600MS / N-8610RM.
        /// </summary>
        private string GetRMAttribute(DataRow equipment, SortedList<int, N8600MS> n8600msInfo)
        {
            string fileStr = "[rm_attribute]\r\n";
            // The short column is unboxed and widened to int to key n8600msInfo. A null list or a
            // missing entry leaves just the header.
            int id = (short)equipment["id"];
            if (n8600msInfo != null && n8600msInfo.ContainsKey(id))
            {
                // The converter produces every key line, and this method adds only the header and
                // the closing blank line.
                fileStr += new RMAttributeSettingConverter().GetStringValue(n8600msInfo[id]);
            }
            return fileStr + "\r\n";
        }

        /// <summary>
        /// [pattern]: the zone, control and dial patterns of an N-8600MS / N-8610RM.
        /// </summary>
        private string GetPattern(DataRow equipment, SortedList<int, N8600MS> n8600msInfo)
        {
            string fileStr = "[pattern]\r\n";
            int id = (short)equipment["id"];
            if (n8600msInfo != null && n8600msInfo.ContainsKey(id))
            {
                fileStr += new PatternSettingConverter().GetStringValue(n8600msInfo[id]);
            }
            return fileStr + "\r\n";
        }

        /// <summary>
        /// [ext_gateway]: the SX-200IP of each SX-2000 system.
        /// </summary>
        private string GetExtGateway(DataRow equipment, ISX200IPManager sx200ipInfo, SortedList<int, SXInterface> sxInfo)
        {
            // The content does not depend on the unit row, so the same text comes out for any unit
            // passed in.
            return "[ext_gateway]\r\n" + new ExtGatewaySettingConverter().GetStringValue(sx200ipInfo, sxInfo) + "\r\n";
        }

        /// <summary>
        /// [ext_sys_info]: for an SX-200IP, the D-922 slot it is set in, as MakePI8File stores it
        /// in ExtSysInfo.
        /// </summary>
        private string GetExtSysInfo(DataRow equipment, ISX200IPManager sx200ipInfo, SortedList<int, SXInterface> sxInfo)
        {
            string fileStr = "[ext_sys_info]\r\n";
            // A null manager, or no entry for this id, writes only the header.
            SX200IP sx200ip = (sx200ipInfo != null) ? sx200ipInfo.GetFromID((short)equipment["id"]) : null;
            if (sx200ip != null)
            {
                string mode = string.Empty;
                string slot = string.Empty;
                if (sx200ip.SlotInfo != null && sxInfo != null)
                {
                    foreach (int key in sxInfo.Keys)
                    {
                        // The first D922Info list that contains the slot wins. For example,
                        // NumOfAI 2 and NumOfSlot 5 give ext_slot=2:5. When no list contains the
                        // slot, mode and ext_slot are still written, but empty.
                        if (sxInfo[key].D922Info.Contains(sx200ip.SlotInfo))
                        {
                            mode = "SX";
                            slot = sx200ip.SlotInfo.NumOfAI.ToString() + ":" + sx200ip.SlotInfo.NumOfSlot.ToString();
                            break;
                        }
                    }
                }
                fileStr += "mode=" + mode + "\r\n";
                fileStr += "ext_slot=" + slot + "\r\n";
            }
            return fileStr + "\r\n";
        }

        /// <summary>
        /// "&lt;id&gt;:&lt;rest&gt;" as stored, written as "&lt;unit No&gt;:&lt;rest&gt;"; empty when the
        /// unit is not found.
        /// </summary>
        private string GetEquipmentNoString(string value)
        {
            int colon = value.IndexOf(":");
            short id;
            // colon > 0 requires a non-empty id before the colon, so ":5" and "5" both give an
            // empty result.
            if (colon > 0 && short.TryParse(value.Substring(0, colon), out id))
            {
                short exNo = new N8000.CommonFunctions().IDtoEquipmentNoConverter(id, DB.Equipment, SystemName);
                if (exNo != -1)
                {
                    // For example, "12:3" with unit id 12 numbered 4 gives "4:3". The colon and
                    // the rest are kept as stored.
                    return exNo.ToString() + value.Substring(colon);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// The ten paging ids &lt;column&gt;1 to &lt;column&gt;10 of a row, joined by "+".
        /// </summary>
        private string GetPagIDList(DataRow row, string column)
        {
            // Always ten entries, empty columns included, so each value keeps its position. For
            // example, ids 5 and 6 followed by eight zeros give "5+6+0+0+0+0+0+0+0+0".
            List<string> ids = new List<string>();
            for (int i = 1; i <= 10; i++)
            {
                ids.Add(row[column + i.ToString()].ToString());
            }
            return String.Join("+", ids.ToArray());
        }

        #endregion
    }
}

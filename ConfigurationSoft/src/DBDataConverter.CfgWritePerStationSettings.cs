/*
 * Builds the text sections of one device's configuration file from the DataTables in this.DB,
 * limited to rows whose system_name equals SystemName. Every method takes an equipment row, or no
 * argument for the autodial section, and starts from a bracketed header. It then appends key=value
 * lines, usually one block per station line or audio channel, with blocks separated by "--" lines,
 * and it ends the section with a blank line. The equipment's ex_type decides in most methods
 * whether a body is written at all. Stored references to other stations or contacts go through
 * CommonFunctions, and only those that resolve to a positive equipment number are written as
 * "equipment:number".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using N8000;

namespace ConfigurationSoft
{
    partial class DBDataConverter
    {
        /// <summary>
        /// Builds the [station_attribute] section. A body is written only for the ex_type values
        /// listed in the switch; any other type returns just the header plus a blank line. For a
        /// listed type, it writes one block per Station row of this equipment, in line_no order.
        /// </summary>
        private string GetStationAttribute(System.Data.DataRow equipment)
        {
            string strResult = "";
            
            strResult = "[station_attribute]\r\n";
            switch (equipment["ex_type"].ToString())
            {
                case "N-8000EX":
                case "N-8010EX":
                case "N-8500MS":
                case "N-8510/5MS":
                case "N-8510MS" :
                case "N-8515MS":
                case "N-8540DS":
                case "N-8600MS":
                case "N-8610MS":
                case "N-8616MS":
                case "N-8610RM":
                case "N-8640DS":
                case "N-8650DS":
                case "N-8640/50DS":
                case "N-8000CO":
                case "N-8000AL":
                case "N-8000RS":
                case "N-8010RS":
                case "N-8400RS":
                    // Maps each station id in the whole system to the line numbers of its rows
                    // that have sta_no >= 0. Monitor group members further down are written only
                    // if they appear here, so the map must be complete before the per-line loop
                    // starts.
                    SortedList<short, List<short>> dtPriorityStatoinIDandLineNo = new SortedList<short, List<short>>();

                    System.Data.DataRow[] dtStation = this.DB.Station.Select("system_name = '" + this.SystemName + "'");
                    System.Data.DataRow[] dtTempSystem = this.DB.SystemInfo.Select("system_name = '" + this.SystemName + "'");

                    if (dtStation != null)
                    {
                        foreach (var row in dtStation)
                        {
                            // Rows with a negative sta_no are left out of the map. The casts
                            // require sta_no to be int, id to be short and line_no to be byte. The
                            // byte is widened to short when it is added to the list.
                            if ((int)row["sta_no"] >= 0)
                            {
                                short staion_id = (short)row["id"];
                                byte station_line_no = (byte)row["line_no"];

                                if (dtPriorityStatoinIDandLineNo.Keys.Contains(staion_id) == false)
                                {
                                    dtPriorityStatoinIDandLineNo.Add(staion_id, new List<short>());
                                }
                                dtPriorityStatoinIDandLineNo[staion_id].Add(station_line_no);
                            }
                        }
                    }

                    // dtStation is reused for this equipment's own rows, sorted by line_no, so the
                    // blocks come out in line order.
                    dtStation = this.DB.Station.Select("system_name = '" + this.SystemName + "' and id = " + equipment["id"].ToString(), "line_no");
                    // SystemInfo must hold a row for SystemName. ElementAt(0) throws otherwise,
                    // and this happens even when the equipment has no Station rows, because the
                    // call comes before the count check.
                    System.Data.DataRow drSystemInfo = dtTempSystem.ElementAt(0);

                    if (dtStation.Count() != 0)
                    {
                        // stationNum and stationIndex place "--" after every block except the
                        // last. With three lines, separators follow the first and second blocks
                        // only.
                        int stationNum = dtStation.Count();
                        int stationIndex = 0;

                        CommonFunctions cs = new CommonFunctions();

                        foreach (System.Data.DataRow row in dtStation)
                        {
                            stationIndex++;

                            strResult += "sta_id=" + equipment["ex_id"].ToString() + ":" + row["line_no"].ToString() + "\r\n";

                            // Equipment of type N-8510/5MS reports sta_type as N-8510MS whatever
                            // the row holds. Every other type copies the row's sta_type.
                            if (equipment["ex_type"].ToString() == "N-8510/5MS")
                                strResult += "sta_type=N-8510MS\r\n";
                            else
                                strResult += "sta_type=" + row["sta_type"].ToString() + "\r\n";

                            // Each boolean column becomes a word pair. The pair differs per key
                            // (ENABLE/DISABLE, ON/OFF, MANUAL/AUTO), so a copied branch must keep
                            // the words of its own key.
                            if ((bool)row["is_enable_pag"])
                                strResult += "is_enable_pag=ENABLE\r\n";
                            else
                                strResult += "is_enable_pag=DISABLE\r\n";

                            if ((bool)row["is_enable_emerg_pag"])
                                strResult += "is_enable_emerg_pag=ENABLE\r\n";
                            else
                                strResult += "is_enable_emerg_pag=DISABLE\r\n";

                            if ((bool)row["is_enable_ctrl"])
                                strResult += "is_enable_ctrl=ENABLE\r\n";
                            else
                                strResult += "is_enable_ctrl=DISABLE\r\n";

                            if ((bool)row["is_enable_monitor"])
                                strResult += "is_enable_monitor=ENABLE\r\n";
                            else
                                strResult += "is_enable_monitor=DISABLE\r\n";

                            if ((bool)row["door_sta_timer"])
                                strResult += "door_sta_timer=ON\r\n";
                            else
                                strResult += "door_sta_timer=OFF\r\n";

                            // Emergency call is ENABLE only when the station flag is set and the
                            // system's response_mode is 1. is_long_press further down needs
                            // response_mode 0, so for one system at most one of the two can be
                            // ENABLE.
                            if ((bool)row["is_enable_emerg_call"] && (byte)drSystemInfo["response_mode"] == 1)
                                strResult += "is_enable_emerg_call=ENABLE\r\n";
                            else
                                strResult += "is_enable_emerg_call=DISABLE\r\n";

                            if ((bool)row["is_trigger_setting"])
                                strResult += "is_trigger_setting=ENABLE\r\n";
                            else
                                strResult += "is_trigger_setting=DISABLE\r\n";

                            // A true receipt_mode means MANUAL and false means AUTO, so the usual
                            // true-to-ENABLE reading does not apply here.
                            if ((bool)row["receipt_mode"])
                                strResult += "receipt_mode=MANUAL\r\n";
                            else
                                strResult += "receipt_mode=AUTO\r\n";

                            if ((bool)row["auto_callsig"])
                                strResult += "auto_callsig=ON\r\n";
                            else
                                strResult += "auto_callsig=OFF\r\n";

                            if ((bool)row["manual_callsig"])
                                strResult += "manual_callsig=ON\r\n";
                            else
                                strResult += "manual_callsig=OFF\r\n";

                            // The three call levels are copied as stored, with no range check.
                            strResult += "priority_call_level=" + row["priority_call_level"].ToString() + "\r\n";
                            strResult += "second_call_level=" + row["second_call_level"].ToString() + "\r\n";
                            strResult += "third_call_level=" + row["third_call_level"].ToString() + "\r\n";

                            // The stored rec_id string is resolved against the Equipment table of
                            // this system. A positive equipment number is written as
                            // "equipment:otherNo". Anything else writes the key with an empty
                            // value, so the key is present in every block.
                            stEquipmentAndSomeNo recEquipmentAndNo = cs.GetEquipmentAndNoFromStringWithID(row["rec_id"].ToString(), this.DB.Equipment, SystemName);
                            if (recEquipmentAndNo.equipment > 0)
                                strResult += "rec_id=" + recEquipmentAndNo.equipment.ToString() + ":" + recEquipmentAndNo.otherNo.ToString() + "\r\n";
                            else
                                strResult += "rec_id=\r\n";

                            // rec_mode is reduced to two outputs: a value of 1 writes 1, and every
                            // other byte value writes 0.
                            byte rec_mode = (byte)row["rec_mode"];

                            if (rec_mode == 1)
                                strResult += "rec_mode=1\r\n";
                            else
                                strResult += "rec_mode=0\r\n";

                            // door_remote and calling_no below follow the same rule as rec_id: a
                            // resolved reference is written as "equipment:otherNo", and anything
                            // else leaves the value empty.
                            recEquipmentAndNo = cs.GetEquipmentAndNoFromStringWithID(row["door_remote"].ToString(), this.DB.Equipment, SystemName);
                            if (recEquipmentAndNo.equipment > 0)
                                strResult += "door_remote=" + recEquipmentAndNo.equipment.ToString() + ":" + recEquipmentAndNo.otherNo.ToString() + "\r\n";
                            else
                                strResult += "door_remote=\r\n";

                            recEquipmentAndNo = cs.GetEquipmentAndNoFromStringWithID(row["calling_no"].ToString(), this.DB.Equipment, SystemName);
                            if (recEquipmentAndNo.equipment > 0)
                                strResult += "calling_no=" + recEquipmentAndNo.equipment.ToString() + ":" + recEquipmentAndNo.otherNo.ToString() + "\r\n";
                            else
                                strResult += "calling_no=\r\n";

                            // Reads the eight columns called_no1 to called_no8 in order. Unlike
                            // rec_id, an unresolved entry writes no line, so a block holds between
                            // zero and eight called_no lines.
                            for (int index = 0; index < 8; index++)
                            {
                                string fieldString = "called_no" + (index + 1).ToString();
                                string destEquipment = row[fieldString].ToString();
                                recEquipmentAndNo = cs.GetEquipmentAndNoFromStringWithID(destEquipment, this.DB.Equipment, SystemName);
                                // When the lookup fails, a raw value longer than five characters
                                // that starts with "200" is still written, with 200 as the
                                // equipment part and the otherNo returned by the failed lookup.
                                // Other unresolved values are dropped.
                                if (recEquipmentAndNo.equipment > 0)
                                    strResult += "called_no=" + recEquipmentAndNo.equipment.ToString() + ":" + recEquipmentAndNo.otherNo.ToString() + "\r\n";
                                else
                                    if (destEquipment.Length > 5 && (destEquipment.StartsWith("200")))
                                        strResult += "called_no=" + "200" + ":" + recEquipmentAndNo.otherNo.ToString() + "\r\n";
                            }

                            // Reads gr_member1 to gr_member15. Only entries that resolve are
                            // written, and no empty placeholder lines are added.
                            for (int index = 0; index < 15; index++)
                            {
                                string fieldString = "gr_member" + (index + 1).ToString();
                                recEquipmentAndNo = cs.GetEquipmentAndNoFromStringWithID(row[fieldString].ToString(), this.DB.Equipment, SystemName);
                                if (recEquipmentAndNo.equipment > 0)
                                    strResult += "gr_member=" + recEquipmentAndNo.equipment.ToString() + ":" + recEquipmentAndNo.otherNo.ToString() + "\r\n";
                            }

                            // Microphone, speaker and signal levels are copied as stored.
                            strResult += "mic_level=" + row["mic_level"].ToString() + "\r\n";
                            strResult += "sp_level=" + row["sp_level"].ToString() + "\r\n";
                            strResult += "sig_level=" + row["sig_level"].ToString() + "\r\n";

                            // priority_sta uses ENABLE/DISABLE, while priority_lim below uses
                            // ON/OFF.
                            if ((bool)row["priority_sta"])
                                strResult += "priority_sta=ENABLE\r\n";
                            else
                                strResult += "priority_sta=DISABLE\r\n";

                            if ((bool)row["priority_lim"])
                                strResult += "priority_lim=ON\r\n";
                            else
                                strResult += "priority_lim=OFF\r\n";

                            // Monitor time and alert values are copied as stored.
                            strResult += "mon_time=" + row["mon_time"].ToString() + "\r\n";
                            strResult += "mon_alert=" + row["mon_alert"].ToString() + "\r\n";

                            // Picks the scan monitor groups of this equipment and this line,
                            // ordered by group_no. Each group row has the 16 columns mon_grp_sta1
                            // to mon_grp_sta16, written under keys such as mon_grp2_sta5.
                            System.Data.DataRow[] dtMonitorGroups = this.DB.ScanMonitorGroup.Select("system_name = '" + this.SystemName + "' and id = " + equipment["id"].ToString() + " and line_no = " + row["line_no"], "group_no");
                            if (dtMonitorGroups.Count() != 0)
                            {
                                foreach (System.Data.DataRow dr in dtMonitorGroups)
                                {
                                    for (int sta_index = 0; sta_index < 16; sta_index++)
                                    {
                                        string strColumnName;
                                        strColumnName = "mon_grp_sta" + (sta_index + 1).ToString();
                                        recEquipmentAndNo = cs.GetEquipmentAndNoFromStringWithID(dr[strColumnName].ToString(), this.DB.Equipment, SystemName);
                                        if (recEquipmentAndNo.equipment > 0)
                                        {
                                            stIDAndSomeNo stIDandLineNo = cs.GetIDAndNoFromString(dr[strColumnName].ToString());
                                            if (dtPriorityStatoinIDandLineNo.Keys.Contains(stIDandLineNo.ID) && dtPriorityStatoinIDandLineNo[stIDandLineNo.ID].Contains(stIDandLineNo.otherNo))
                                                strResult += "mon_grp" + dr["group_no"].ToString() + "_sta" + (sta_index + 1).ToString() + "=" + recEquipmentAndNo.equipment.ToString() + ":" + recEquipmentAndNo.otherNo.ToString() + "\r\n";
                                        }
                                    }
                                }
                            }

                            if ((bool)row["is_restriction"])
                                strResult += "is_restriction=ENABLE\r\n";
                            else
                                strResult += "is_restriction=DISABLE\r\n";

                            //Station Table에서 Activation Code를 수집하여 설정파일에 적용
                            strResult += "activation_code=" + row["activation_code"].ToString() + "\r\n";

                            // Long press is ENABLE only when the flag is set and response_mode is
                            // 0, the opposite condition to is_enable_emerg_call.
                            if ((bool)row["is_long_press"] && (byte)drSystemInfo["response_mode"] == 0)
                                strResult += "is_long_press=ENABLE\r\n";
                            else
                                strResult += "is_long_press=DISABLE\r\n";

                            // 끝을 알리는 "--"
                            if (stationIndex < stationNum)
                                strResult += "--\r\n";
                        }
                    }

                    // This break only leaves the switch; the closing blank line is still added
                    // below.
                    break;
            }
            // The blank line closes the section. For a type with no body, the whole result is
            // "[station_attribute]\r\n\r\n".
            strResult += "\r\n";
            return strResult;
        }


        private string GetDoorAttribute(System.Data.DataRow equipment)
        {
            string strResult;

            strResult = "[door_attribute]\r\n";
            switch (equipment["ex_type"].ToString())
            {
                case "N-8640DS":
                case "N-8650DS":
                    System.Data.DataRow[] dr1 = this.DB.Station.Select("system_name = '" + this.SystemName + "' and id = " + equipment["id"].ToString() + " and line_no = 1");
                    if (dr1.Count() > 0)
                    {
                        System.Data.DataRow dr = dr1.ElementAt(0);
                        // A true sp_talking means INTERNAL and false means EXTERNAL. sp_paging
                        // follows the same mapping.
                        if ((bool)dr["sp_talking"])
                            strResult += "sp_talking=INTERNAL\r\n";
                        else
                            strResult += "sp_talking=EXTERNAL\r\n";
                        if ((bool)dr["sp_paging"])
                            strResult += "sp_paging=INTERNAL\r\n";
                        else
                            strResult += "sp_paging=EXTERNAL\r\n";

                        // ein_dial is copied as stored.
                        strResult += "ein_dial=" + dr["ein_dial"].ToString() + "\r\n";
                    }
                    break;
            }

            strResult += "\r\n";
            return strResult;
        }

        private string GetMessagePaging(System.Data.DataRow equipment)
        {
            string strResult;

            strResult = "[msg_pag]\r\n";

            switch (equipment["ex_type"].ToString())
            {
                //Station에 MPAG 기능이 존재하는 장비만 해당되도록 정의
                case "N-8500MS":
                case "N-8510MS":
                case "N-8515MS":
                case "N-8510/5MS":
                case "N-8600MS":
                case "N-8610MS":
                case "N-8616MS":
                case "N-8610RM":
                    
                    System.Data.DataRow[] dr1 = this.DB.Station.Select("system_name = '" + this.SystemName + "' and id = " + equipment["id"].ToString() + " and line_no = 1");
                    if (dr1.Count() > 0)
                    {
                        System.Data.DataRow dr = dr1.ElementAt(0);

                        strResult += "sta_id=" + equipment["ex_id"].ToString() + ":1\r\n";
                        if ((bool)dr["is_enable_msg_pag"])
                            strResult += "is_enable_msg_pag=ENABLE\r\n";
                        else
                            strResult += "is_enable_msg_pag=DISABLE\r\n";
                        strResult += "start_mode=" + dr["start_mode"].ToString() + "\r\n";
                        // siren_no is a system-wide value taken from SystemInfo, not from the
                        // station row. If SystemInfo has no row for this system, the key is still
                        // written with an empty value.
                        strResult += "siren_no=";

                        System.Data.DataRow[] dtSystems = this.DB.SystemInfo.Select("system_name = '" + this.SystemName + "'");
                        if (dtSystems.Count() > 0)
                        {
                            strResult += dtSystems.ElementAt(0)["siren_no"].ToString();
                        }

                        strResult += "\r\n";
                        strResult += "repeat_param=" + dr["repeat_param"].ToString() + "\r\n";
                        strResult += "msg_pag_id=" + dr["msg_pag_id"].ToString() + "\r\n";
                        // interlock_mode is copied as stored. interlock_contact comes next and is
                        // resolved separately.
                        strResult += "interlock_mode=" + dr["interlock_mode"].ToString() + "\r\n";

                        CommonFunctions cs = new CommonFunctions();
                        stEquipmentAndSomeNo stfEquipmentAndNo;
                        stfEquipmentAndNo = cs.GetEquipmentAndNoFromStringWithID(dr["interlock_contact"].ToString(), this.DB.Equipment, SystemName);
                        // interlock_contact needs both a positive equipment number and a positive
                        // otherNo. Otherwise the key is left out entirely, instead of being
                        // written empty as rec_id is.
                        if (stfEquipmentAndNo.equipment > 0 && stfEquipmentAndNo.otherNo > 0)
                            strResult += "interlock_contact=" + stfEquipmentAndNo.equipment.ToString() + ":" + stfEquipmentAndNo.otherNo.ToString() + "\r\n";

                        strResult += "mpag_priority_order=" + dr["mpag_priority_order"].ToString() + "\r\n";

                        if ((bool)dr["is_enable_internal_eout"])
                            strResult += "is_enable_internal_eout=ENABLE\r\n";
                        else
                            strResult += "is_enable_internal_eout=DISABLE\r\n";

                        // Direction, eout mode and the invalid-period start and stop times are
                        // copied as stored.
                        strResult += "mpag_direction=" + dr["mpag_direction"].ToString() + "\r\n";
                        strResult += "internal_eout_mode=" + dr["internal_eout_mode"].ToString() + "\r\n";
                        if ((bool)dr["is_enable_invalid_mpag"])
                            strResult += "is_enable_invalid_mpag=ENABLE\r\n";
                        else
                            strResult += "is_enable_invalid_mpag=DISABLE\r\n";

                        strResult += "invalid_mpag_start_time=" + dr["invalid_mpag_start_time"].ToString() + "\r\n";
                        strResult += "invalid_mpag_stop_time=" + dr["invalid_mpag_stop_time"].ToString() + "\r\n";

                        // msg_mute writes 0 as DISABLE and 1 as ENABLE. Any other byte value
                        // writes no msg_mute line.
                        if ((byte)dr["msg_mute"] == 0)
                            strResult += "msg_mute=DISABLE\r\n";
                        else if ((byte)dr["msg_mute"] == 1)
                            strResult += "msg_mute=ENABLE\r\n";
                    }
                    break;
            }
            strResult += "\r\n";
            return strResult;
        }

        private string GetAudioTrigger(System.Data.DataRow equipment)
        {
            string strResult;

            strResult = "[audio_trigger]\r\n";
            if (equipment["ex_type"].ToString() == "N-8000EX"
                || equipment["ex_type"].ToString() == "N-8640DS"
                || equipment["ex_type"].ToString() == "N-8650DS"
                )
            {
                CommonFunctions cs = new CommonFunctions();
                for (int index = 1; index <= 16; index++)
                {
                    strResult += "sta_id=" + equipment["ex_id"].ToString() + ":" + index.ToString() + "\r\n";

                    // The AudioTrigger rows for this equipment are looked up per line number, so a
                    // line with no trigger row still keeps its place in the sequence.
                    System.Data.DataRow[] dtSystems = this.DB.AudioTrigger.Select("system_name ='" + this.SystemName + "' and id = " + equipment["id"].ToString() + " and line_no = " + index.ToString());
                    if (dtSystems.Count() != 0)
                    {
                        // If several rows match the same line, all their keys are added to that
                        // one block.
                        foreach (System.Data.DataRow dr in dtSystems)
                        {
                            if ((bool)dr["is_enable_trigger"])
                                strResult += "is_enable_trigger=ENABLE\r\n";
                            else
                                strResult += "is_enable_trigger=DISABLE\r\n";

                            strResult += "trigger_mode=" + dr["trigger_mode"].ToString() + "\r\n";

                            // The trigger output reference is resolved like rec_id, and an
                            // unresolved value writes an empty trigger_eout_id.
                            stEquipmentAndSomeNo stfEquipmentAndNo = cs.GetEquipmentAndNoFromStringWithID(dr["trigger_eout_id"].ToString(), this.DB.Equipment, SystemName);
                            if (stfEquipmentAndNo.equipment > 0)
                                strResult += "trigger_eout_id=" + stfEquipmentAndNo.equipment.ToString() + ":" + stfEquipmentAndNo.otherNo.ToString() + "\r\n";
                            else
                                strResult += "trigger_eout_id=\r\n";

                            // trigger_detect selects the source columns. 0 (LEVEL) uses
                            // trigger_duration and trigger_level, and 1 (AUDIO) uses
                            // trigger_audio_duration and trigger_sensitivity. Both write the same
                            // output keys, and any other value writes neither key.
                            switch ((byte)dr["trigger_detect"])
                            {
                                case 0:
                                    strResult += "trigger_detect=LEVEL\r\n";
                                    strResult += "trigger_duration=" + dr["trigger_duration"].ToString() + "\r\n";
                                    strResult += "trigger_level=" + dr["trigger_level"].ToString() + "\r\n";
                                    break;
                                case 1:
                                    strResult += "trigger_detect=AUDIO\r\n";
                                    strResult += "trigger_duration=" + dr["trigger_audio_duration"].ToString() + "\r\n";
                                    strResult += "trigger_level=" + dr["trigger_sensitivity"].ToString() + "\r\n";
                                    break;
                            }
                        }
                    }

                    // There is no separator after the sixteenth block.
                    if (index < 16)
                        strResult += "--\r\n";
                }
            }
            strResult += "\r\n";
            return strResult;
        }

        /// <summary>
        /// Builds the [transfer] section from the Transfer rows of this equipment, ordered by
        /// line_no. There is no ex_type check, so any equipment with transfer rows gets blocks.
        /// </summary>
        private string GetTransfer(System.Data.DataRow equipment)
        {
            string strResult;

            strResult = "[transfer]\r\n";
            System.Data.DataRow[] dtSystems = this.DB.Transfer.Select("system_name = '" + this.SystemName + "' and id = " + equipment["id"].ToString(), "line_no");
            if (dtSystems.Count() != 0)
            {
                int index = 0;
                CommonFunctions cs = new CommonFunctions();
                foreach (System.Data.DataRow dr in dtSystems)
                {
                    // The separator goes before every block except the first. index is only
                    // compared with zero, so how much it grows per row does not change the output.
                    if (index > 0)
                        strResult += "--\r\n";
                    index++;

                    strResult += "sta_id=" + equipment["ex_id"].ToString() + ":" + dr["line_no"].ToString() + "\r\n";

                    // Each of the four transfer targets (absent, time, no answer, busy) is
                    // resolved the same way. An unresolved target is written with an empty value.
                    stEquipmentAndSomeNo stfEquipmentAndNo = cs.GetEquipmentAndNoFromStringWithID(dr["xfer_abs"].ToString(), this.DB.Equipment, SystemName);
                    if (stfEquipmentAndNo.equipment > 0)
                        strResult += "xfer_abs=" + stfEquipmentAndNo.equipment.ToString() + ":" + stfEquipmentAndNo.otherNo.ToString() + "\r\n";
                    else
                        strResult += "xfer_abs=\r\n";

                    stfEquipmentAndNo = cs.GetEquipmentAndNoFromStringWithID(dr["xfer_time"].ToString(), this.DB.Equipment, SystemName);
                    if (stfEquipmentAndNo.equipment > 0)
                        strResult += "xfer_time=" + stfEquipmentAndNo.equipment.ToString() + ":" + stfEquipmentAndNo.otherNo.ToString() + "\r\n";
                    else
                        strResult += "xfer_time=\r\n";

                    stfEquipmentAndNo = cs.GetEquipmentAndNoFromStringWithID(dr["xfer_noans"].ToString(), this.DB.Equipment, SystemName);
                    if (stfEquipmentAndNo.equipment > 0)
                        strResult += "xfer_noans=" + stfEquipmentAndNo.equipment.ToString() + ":" + stfEquipmentAndNo.otherNo.ToString() + "\r\n";
                    else
                        strResult += "xfer_noans=\r\n";

                    stfEquipmentAndNo = cs.GetEquipmentAndNoFromStringWithID(dr["xfer_busy"].ToString(), this.DB.Equipment, SystemName);
                    if (stfEquipmentAndNo.equipment > 0)
                        strResult += "xfer_busy=" + stfEquipmentAndNo.equipment.ToString() + ":" + stfEquipmentAndNo.otherNo.ToString() + "\r\n";
                    else
                        strResult += "xfer_busy=\r\n";
                    
                    index++;
                }
            }
            strResult += "\r\n";
            return strResult;
        }

        /// <summary>
        /// Builds the [onetouch_dial] section with one block per Station row of this equipment,
        /// whatever its type. Each stored one-touch value goes through ConvertOneTouchDialToDial
        /// before it is written.
        /// </summary>
        private string GetOnetouchDial(System.Data.DataRow equipment)
        {
            string strResult;

            strResult = "[onetouch_dial]\r\n";
            System.Data.DataRow[] dtSystems = this.DB.Station.Select("system_name = '" + this.SystemName + "' and id = " + equipment["id"].ToString(), "line_no");
            if (dtSystems.Count() != 0)
            {
                int index = 0;
                CommonFunctions cs = new CommonFunctions();
                foreach (System.Data.DataRow dr in dtSystems)
                {
                    if (index > 0)
                        strResult += "--\r\n";
                    strResult += "sta_id=" + equipment["ex_id"].ToString() + ":" + dr["line_no"].ToString() + "\r\n";
                    
                    // The column names (onetouch7) and the output keys (onetouch_7) differ by an
                    // underscore, so both must change together.
                    strResult += "onetouch_7=" + cs.ConvertOneTouchDialToDial(dr["onetouch7"].ToString()) + "\r\n";
                    strResult += "onetouch_8=" + cs.ConvertOneTouchDialToDial(dr["onetouch8"].ToString()) + "\r\n";
                    strResult += "onetouch_9=" + cs.ConvertOneTouchDialToDial(dr["onetouch9"].ToString()) + "\r\n";
                    strResult += "onetouch_0=" + cs.ConvertOneTouchDialToDial(dr["onetouch0"].ToString()) + "\r\n";
                    strResult += "onetouch_oh=" + cs.ConvertOneTouchDialToDial(dr["onetouch_oh"].ToString()) + "\r\n";
                    index++;
                }
            }
            strResult += "\r\n";
            return strResult;
        }

        /// <summary>
        /// Writes only the [autodial] header and the closing blank line, without reading the
        /// database.
        /// </summary>
        private string GetAutoDial()
        {
            string strResult;

            strResult = "[autodial]\r\n";

            strResult += "\r\n";
            return strResult;
        }

        /// <summary>
        /// Builds the [bgm_mode] section, one block per Station row in line_no order. The type list
        /// is the station attribute list without N-8000CO and N-8000AL.
        /// </summary>
        private string GetBGMMode(System.Data.DataRow equipment)
        {
            string strResult;

            strResult = "[bgm_mode]\r\n";
            switch (equipment["ex_type"].ToString())
            {
                case "N-8000EX":
                case "N-8010EX":
                case "N-8500MS":
                case "N-8510/5MS":
                case "N-8510MS":
                case "N-8515MS":
                case "N-8540DS":
                case "N-8600MS":
                case "N-8610MS":
                case "N-8616MS":
                case "N-8610RM":
                case "N-8640DS":
                case "N-8650DS":
                case "N-8640/50DS":
                case "N-8000RS":
                case "N-8010RS":
                case "N-8400RS":
                    System.Data.DataRow[] dtSystems = this.DB.Station.Select("system_name = '" + this.SystemName + "' and id = " + equipment["id"].ToString(), "line_no");
                    if (dtSystems.Count() != 0)
                    {
                        int index = 0;
                        foreach (System.Data.DataRow dr in dtSystems)
                        {
                            if (index > 0)
                                strResult += "--\r\n";
                            strResult += "sta_id=" + equipment["ex_id"].ToString() + ":" + dr["line_no"].ToString() + "\r\n";

                            strResult += "bgm_mode=" + dr["bgm_mode"].ToString() + "\r\n";
                            index++;
                        }
                    }
                    break;
            }
            strResult += "\r\n";
            return strResult;
        }

        /// <summary>
        /// Builds the [remote] section with no ex_type check. Each station line of this equipment
        /// with a nonzero remote value gets a block. The block lists the answering stations found
        /// among all stations in the system that share that remote value.
        /// </summary>
        private string GetRemote(System.Data.DataRow equipment)
        {
            string strResult;

            strResult = "[remote]\r\n";
            int index = 0;
            CommonFunctions cs = new CommonFunctions();
            System.Data.DataRow[] dtSystems = this.DB.SystemInfo.Select("system_name = '" + SystemName + "'");
            string strFormat = "";

            // strFormat becomes one "0" per digit in sta_no_digits and is used as a custom numeric
            // format to zero-pad sta_no. For example, 4 digits and sta_no 25 give "0025". This
            // needs a SystemInfo row, because ElementAt(0) throws without one.
            for (int i = 0; i < (byte)dtSystems.ElementAt(0)["sta_no_digits"]; i++)
            {
                strFormat += "0";
            }

            System.Data.DataRow[] dtStation = this.DB.Station.Select("system_name = '" + this.SystemName + "' and id = " + equipment["id"].ToString(), "line_no");
                foreach (System.Data.DataRow dr in dtStation)
                {
                    // A remote value of 0 means the line is in no remote group. Such a line writes
                    // nothing and does not advance index, so separators appear only between
                    // written blocks.
                    if ((byte)dr["remote"] != 0)
                    {
                        if (index > 0)
                            strResult += "--\r\n";
                        // The sta_id uses the equipment number converted from the row's id, not
                        // ex_id. If the conversion gives 0 or less, the sta_id line is omitted but
                        // the rest of the block is still written.
                        short wNo1 = cs.IDtoEquipmentNoConverter((short)dr["id"], this.DB.Equipment, SystemName);
                        if (wNo1 > 0)
                            strResult += "sta_id=" + wNo1.ToString() + ":" + dr["line_no"].ToString() + "\r\n";

                        bool isSetIndex = false;
                        // The group covers every station in the system with the same remote value,
                        // including the current line, and is ordered by sta_no.
                        System.Data.DataRow[] dtSystemRemotes = this.DB.Station.Select("system_name = '" + this.SystemName + "' and remote = " + dr["remote"].ToString(), "sta_no");
                        foreach (System.Data.DataRow dr2 in dtSystemRemotes)
                        {

                            // Only the listed master station types take part. Other station types
                            // in the same group are ignored.
                            switch (dr2["sta_type"].ToString())
                            {
                                case "N-8000MS":
                                case "N-8010MS":
                                case "N-8011MS":
                                case "N-8020MS":
                                case "N-8031MS":
                                case "N-8033MS":
                                case "N-8500MS":
                                case "N-8510/5MS":
                                case "N-8510MS":
                                case "N-8515MS":
                                case "N-8600MS":
                                case "N-8610MS":
                                case "N-8616MS":
                                case "N-8610RM":
                                    // remote_id is written once per block, from the first listed
                                    // station in sta_no order that has sta_no >= 0. Every listed
                                    // station, even one with a negative sta_no, adds a remote_ans
                                    // line if its equipment number resolves.
                                    if (!isSetIndex && (int)dr2["sta_no"] > -1)
                                    {
                                        strResult += "remote_id=" + ((int)dr2["sta_no"]).ToString(strFormat) + "\r\n";
                                        isSetIndex = true;
                                    }
                                    wNo1 = cs.IDtoEquipmentNoConverter((short)dr2["id"], this.DB.Equipment, SystemName);
                                    if (wNo1 > 0)
                                        strResult += "remote_ans=" + wNo1.ToString() + ":" + dr2["line_no"].ToString() + "\r\n";
                                    break;
                            }

                        }
                        index++;
                    }
                }
            
            strResult += "\r\n";
            return strResult;
        }

        /// <summary>
        /// Builds the [audio_in_attribute] section for N-8000MI only, with one block per AudioMI
        /// row of this equipment, ordered by channel.
        /// </summary>
        private string GetAudioInAttribute(System.Data.DataRow equipment)
        {
            string strResult;

            strResult = "[audio_in_attribute]\r\n";
            switch (equipment["ex_type"].ToString())
            {
                case "N-8000MI":
                    System.Data.DataRow[] dtMIs = this.DB.AudioMI.Select("system_name = '" + this.SystemName + "' and id = " + equipment["id"].ToString(), "ch");
                    if (dtMIs.Count() != 0)
                    {
                        int index = 0;
                        foreach(System.Data.DataRow dr in dtMIs)
                        {
                            if (index > 0)
                                strResult += "--\r\n";
                            // The audio input id joins the equipment's ex_id and the channel
                            // number.
                            strResult += "audio_in_id=" + equipment["ex_id"].ToString() + ":" + dr["ch"].ToString() + "\r\n";

                            // The mode decides below which of pag_id, line_attr and line_start
                            // carry values. A mode outside the listed names writes none of those
                            // three keys.
                            strResult += "audio_in_mode=" + dr["audio_in_mode"].ToString() + "\r\n";

                            //Audio MI Table에서 설정값에 의한 PAG ID 설정값이 정의 되어있는 설정 유니트에 대해서 PAG ID 설정이 기록됨
                            switch (dr["audio_in_mode"].ToString())
                            {
                                case "NONE":
                                case "TIE_LINE":
                                case "PBX":
                                case "BGM":
                                    strResult += "pag_id=\r\n";
                                    break;
                                case "AUX_INPUT_PAG":
                                    // A negative pag_id means unset and is written as an empty
                                    // value. The cast needs pag_id to be short.
                                    if ((short)dr["pag_id"] >= 0)
                                        strResult += "pag_id=" + dr["pag_id"].ToString() + "\r\n";
                                    else
                                        strResult += "pag_id=\r\n";
                                    break;
                            }

                            strResult += "input_level=" + dr["input_level"].ToString() + "\r\n";

                            switch (dr["audio_in_mode"].ToString())
                            {
                                case "NONE":
                                case "TIE_LINE":
                                case "AUX_INPUT_PAG":
                                case "BGM":
                                    strResult += "line_attr=\r\n";
                                    strResult += "line_start=\r\n";
                                    break;
                                // Only PBX mode writes actual line_attr and line_start values. The
                                // other listed modes write both keys empty.
                                case "PBX":
                                    strResult += "line_attr=" + dr["line_attr"].ToString() + "\r\n";
                                    strResult += "line_start=" + dr["line_start"].ToString() + "\r\n";
                                    break;
                            }

                            index++;
                        }
                    }
                    break;
            }
            strResult += "\r\n";
            return strResult;
        }

        /// <summary>
        /// Builds the [audio_out_attribute] section for N-8000MI only, with one block per AudioMI
        /// row ordered by channel. It reads the same rows as the audio input section, so both
        /// sections list the same channels in the same order.
        /// </summary>
        private string GetAudioOutAttribute(System.Data.DataRow equipment)
        {
            string strResult;

            strResult = "[audio_out_attribute]\r\n";
            switch (equipment["ex_type"].ToString())
            {
                case "N-8000MI":
                    System.Data.DataRow[] dtMIs = this.DB.AudioMI.Select("system_name = '" + this.SystemName + "' and id = " + equipment["id"].ToString(), "ch");
                    if (dtMIs.Count() != 0)
                    {
                        int index = 0;
                        foreach (System.Data.DataRow dr in dtMIs)
                        {
                            if (index > 0)
                                strResult += "--\r\n";
                            strResult += "audio_out_id=" + equipment["ex_id"].ToString() + ":" + dr["ch"].ToString() + "\r\n";

                            // The output mode and level are copied as stored, without the
                            // mode-dependent keys the input section has.
                            strResult += "audio_out_mode=" + dr["audio_out_mode"].ToString() + "\r\n";
                            strResult += "output_level=" + dr["output_level"].ToString() + "\r\n";

                            index++;
                        }
                    }
                    break;
            }
            strResult += "\r\n";
            return strResult;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ConfigurationSoft
{
    partial class DBDataConverter
    {
        /// <summary>
        /// Builds Func rows from parallel tag and payload lists. obj[i] is the tag and data[i] its
        /// payload, so data must have at least as many entries as obj. A tag of 0 starts a new
        /// record, and tags after it fill that record until the next 0.
        /// </summary>
        private void SetFunc_pi8(byte majorVersion, byte minorVersion, List<Byte> obj, List<Byte[]> data)
        {
            System.Data.DataRow row = DB.Func.NewRow();
            for (int i = 0; i < obj.Count; i++)
            {
                // A 0 tag closes the row being filled and opens a new one. At index 0 nothing has
                // been filled yet, so no row is added there.
                if (obj[i] == 0)
                {
                    if (i > 0)
                    {
                        DB.Func.Rows.Add(row);
                        row = DB.Func.NewRow();
                    }

                    // The four extended output modes are preset on every record opened by a 0 tag,
                    // including one at index 0. Tags 26 to 29 later in the record overwrite them.
                    // If the stream does not begin with 0, the first record never gets these
                    // presets.
                    row["ds_ext_out_mode2"] = "DS_REMOTE";

                    row["ds_ext_out_mode3"] = "DS_REMOTE";

                    row["ds_ext_out_mode4"] = "DS_REMOTE";

                    row["ds_ext_out_mode5"] = "DS_REMOTE";

                    continue;
                }

                // Unknown tags fall through to default and are ignored. A repeated tag within one
                // record overwrites the earlier value.
                switch (obj[i])
                {
                    case 1:
                        row["system_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case 2:
                        row["pk"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case 3:
                        // BitConverter reads in machine byte order, so the payload must have at
                        // least 2 bytes in that order. A shorter payload makes the call throw.
                        row["id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case 4:
                        // BitConverter.ToBoolean reads only the first byte: any nonzero value
                        // gives true.
                        row["is_abs_xfer"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case 5:
                        row["is_time_xfer"] = BitConverter.ToBoolean(data[i], 0);
                       break;
                    case 6:
                        row["abs_xfer_start_time"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 7:
                        row["abs_xfer_end_time"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 8:
                        row["is_busy_xfer"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case 9:
                        row["is_no_ans_xfer"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case 10:
                        row["no_ans_time"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case 11:
                        row["alert_time"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case 12:
                        row["cnv_time"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case 13:
                        row["pag_answer_mode"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 14:
                        row["pag_priority_mode"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 15:
                         row["is_pag_signal"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case 16:
                        row["pag_time"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case 17:
                        // ElementAt(0) stores the raw first byte and ignores any further bytes. An
                        // empty payload throws.
                        row["oneshot_time"] = data[i].ElementAt(0);
                        break;
                    case 18:
                        row["calling_party_indication_mode"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 19:
                        row["ds_out_mode"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 20:
                        row["is_enable_time_trigger"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case 21:
                        row["trigger_start_time"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 22:
                        row["trigger_end_time"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 23:
                        row["trigger_mon_time"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case 24:
                        row["pag_delay"] = data[i].ElementAt(0);
                        break;
                    case 25:
                        row["is_enable_input_pag_priority"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case 26:
                        row["ds_ext_out_mode2"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 27:
                        row["ds_ext_out_mode3"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 28:
                        row["ds_ext_out_mode4"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 29:
                        row["ds_ext_out_mode5"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    default:
                        break;

                }
            }
            // The last record has no closing 0 tag, so it is added here. An empty obj list still
            // adds one row with only column defaults. A trailing 0 adds a further row that holds
            // just the presets.
            DB.Func.Rows.Add(row);
        }
        /// <summary>
        /// Builds SamplingAdjust rows with the same layout: tag 0 separates records, and obj and
        /// data are read as parallel lists. Unlike Func, a 0 tag sets no presets.
        /// </summary>
        private void SetSamplingAdjust_pi8(byte majorVersion, byte minorVersion, List<Byte> obj, List<Byte[]> data)
        {
            System.Data.DataRow row = DB.SamplingAdjust.NewRow();
            for (int i = 0; i < obj.Count; i++)
            {
                if (obj[i] == 0)
                {
                    // A leading 0 only marks the start of the first record. Adding a row here
                    // would leave an empty row at the front.
                    if (i == 0)
                        continue;
                    DB.SamplingAdjust.Rows.Add(row);
                    row = DB.SamplingAdjust.NewRow();
                    continue;
                }

                switch (obj[i])
                {
                    case 1:
                        row["system_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case 2:
                        row["pk"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case 3:
                        row["id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case 4:
                        row["syn_mode"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 5:
                        row["syn_source"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 6:
                        row["syn_multi"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    case 16:
                    case 17:
                    case 18:
                    case 19:
                    case 20:
                    case 21:
                    case 22:
                        // Tags 7 to 22 map to sixteen numbered IP columns. For example, tag 7
                        // gives syn1_dest_ip and tag 22 gives syn16_dest_ip. The column name is
                        // built at run time, so the table must hold all sixteen columns or the
                        // indexer throws.
                        string str_num = "syn" + ((obj[i] - 7) + 1).ToString() + "_dest_ip";
                        row[str_num] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 23:
                    case 24:
                    case 25:
                    case 26:
                    case 27:
                    case 28:
                    case 29:
                    case 30:
                    case 31:
                    case 32:
                    case 33:
                    case 34:
                    case 35:
                    case 36:
                    case 37:
                    case 38:
                        // Tags 23 to 38 map to the matching port columns. For example, tag 23
                        // gives syn1_dest_port and tag 38 gives syn16_dest_port. Each port needs a
                        // 4-byte payload for ToInt32.
                        string str_num2 = "syn" + ((obj[i] - 23) + 1).ToString() + "_dest_port";
                        row[str_num2] = BitConverter.ToInt32(data[i], 0);
                        break;
                    default:
                        break;

                }
            }
            // Adds the final record, which has no closing 0 tag. An empty list still adds one
            // empty row.
            DB.SamplingAdjust.Rows.Add(row);
        }
        /// <summary>
        /// Builds ScanMonitorGroup rows. Tag 0 separates records, and a 0 at index 0 is skipped.
        /// </summary>
        private void SetScanMonitorGroup_pi8(byte majorVersion, byte minorVersion, List<Byte> obj, List<Byte[]> data)
        {
            System.Data.DataRow row = DB.ScanMonitorGroup.NewRow();
            for (int i = 0; i < obj.Count; i++)
            {
                if (obj[i] == 0)
                {
                    if (i == 0)
                        continue;
                    DB.ScanMonitorGroup.Rows.Add(row);
                    row = DB.ScanMonitorGroup.NewRow();
                    continue;
                }

                switch (obj[i])
                {
                    case 1:
                        row["system_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case 2:
                        row["pk"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case 3:
                        row["id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case 4:
                        // The line and group numbers are single raw bytes, so each holds 0 to 255.
                        row["line_no"] = data[i].ElementAt(0);
                        break;
                    case 5:
                        row["group_no"] = data[i].ElementAt(0);
                        break;
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    case 16:
                    case 17:
                    case 18:
                    case 19:
                    case 20:
                    case 21:
                        // Tags 6 to 21 fill sixteen member columns. For example, tag 6 gives
                        // mon_grp_sta1 and tag 21 gives mon_grp_sta16. Each value is stored as
                        // text, not as a number.
                        string str_num = "mon_grp_sta" + ((obj[i] - 6) + 1).ToString();
                        row[str_num] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    default:
                        break;

                }
            }
            // Adds the last group, which has no closing 0 tag.
            DB.ScanMonitorGroup.Rows.Add(row);
        }
        /// <summary>
        /// Builds Station rows. A 0 tag closes the current record and opens a new one, and every
        /// record opened by a 0 receives a set of default values. Tags later in the same record
        /// replace those defaults.
        /// </summary>
        private void SetStation_pi8(byte majorVersion, byte minorVersion, List<Byte> obj, List<Byte[]> data)
        {
            System.Data.DataRow row = DB.Station.NewRow();
            for (int i = 0; i < obj.Count; i++)
            {
                if (obj[i] == 0)
                {
                    // Defaults are applied after the new row is created, so the row just added
                    // keeps the values it already had.
                    if (i > 0)
                    {
                        DB.Station.Rows.Add(row);
                        row = DB.Station.NewRow();
                    }

                    // These presets cover the columns filled by tags 67 to 90. Each preset stays
                    // in place unless its tag follows in the same record. If the first record is
                    // not preceded by a 0 tag, it gets none of these presets.
                    row["mpag_priority_order"] = "FIRST_ORDER";

                    row["is_enable_internal_eout"] = false;

                    row["mpag_direction"] = "SEND";

                    row["internal_eout_mode"] = "BUSY";
 
                    row["is_enable_invalid_mpag"] = false;
                    
                    row["invalid_mpag_start_time"] = "00:00";

                    row["invalid_mpag_stop_time"] = "00:00";

                    row["sp_talking"] = true;

                    row["sp_paging"] = true;

                    row["ein_dial"] = "";

                    row["second_call_level"] = 1;

                    row["third_call_level"] = 1;

                    row["talkkey_mode"] = false;

                    row["talkkey_timeout"] = 0;

                    row["start_chime"] = 0;

                    row["end_chime"] = 0;

                    // chime_vol starts at -6, which is a negative value. Tag 83 replaces it with a
                    // signed 16-bit value, so later values can also be negative.
                    row["chime_vol"] = -6;

                    // delay_time is preset as the text "0", matching tag 84, which stores a string
                    // rather than a number.
                    row["delay_time"] = "0";

                    row["setting_priority"] = 1;

                    row["num_of_rm"] = 0;

                    row["is_restriction"] = false;

                    row["activation_code"] = "";

                    row["is_long_press"] = false;

                    row["msg_mute"] = 0;

                    continue;
                }

                switch (obj[i])
                {
                    case 1:
                        row["system_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case 2:
                        row["pk"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case 3:
                        row["id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case 4:
                        row["line_no"] = data[i].ElementAt(0);
                        break;
                    case 5:
                        row["sta_type"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 6:
                        // Station numbers take 4 bytes, unlike id, which takes 2.
                        row["sta_no"] = BitConverter.ToInt32(data[i], 0);
                        break;
                    case 7:
                        // Station names are decoded as Shift_JIS while most other text is decoded
                        // as UTF-8. Decoding them as UTF-8 would garble multibyte names.
                        row["sta_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case 8:
                        row["block_gr_no"] = data[i].ElementAt(0);
                        break;
                    case 9:
                        row["is_enable_pag"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case 10:
                        row["is_enable_emerg_pag"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case 11:
                        row["is_enable_ctrl"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case 12:
                        row["is_enable_monitor"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case 13:
                        row["door_sta_timer"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case 14:
                        row["is_enable_emerg_call"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case 15:
                        row["is_trigger_setting"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case 16:
                        row["receipt_mode"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case 17:
                        row["auto_callsig"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case 18:
                        row["manual_callsig"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case 19:
                        row["priority_call_level"] = data[i].ElementAt(0);
                        break;
                    case 20:
                        row["rec_id"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 21:
                        row["door_remote"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 22:
                        row["calling_no"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 23:
                    case 24:
                    case 25:
                    case 26:
                    case 27:
                    case 28:
                    case 29:
                    case 30:
                        // Tags 23 to 30 fill eight called-number columns. For example, tag 23
                        // gives called_no1 and tag 30 gives called_no8.
                        string str_num = "called_no" + ((obj[i] - 23) + 1).ToString();
                        row[str_num] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 31:
                    case 32:
                    case 33:
                    case 34:
                    case 35:
                    case 36:
                    case 37:
                    case 38:
                    case 39:
                    case 40:
                    case 41:
                    case 42:
                    case 43:
                    case 44:
                    case 45:
                        // Tags 31 to 45 fill fifteen group-member columns. For example, tag 31
                        // gives gr_member1 and tag 45 gives gr_member15.
                        string str_num2 = "gr_member" + ((obj[i] - 31) + 1).ToString();
                        row[str_num2] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 46:
                        row["mic_level"] = data[i].ElementAt(0);
                        break;
                    case 47:
                        row["sp_level"] = data[i].ElementAt(0);
                        break;
                    case 48:
                        row["sig_level"] = data[i].ElementAt(0);
                        break;
                    case 49:
                        row["priority_sta"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case 50:
                        row["priority_lim"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case 51:
                        row["mon_time"] = data[i].ElementAt(0);
                        break;
                    case 52:
                        row["mon_alert"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 53:
                        row["onetouch7"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 54:
                        row["onetouch8"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 55:
                        row["onetouch9"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 56:
                        row["onetouch0"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 57:
                        row["onetouch_oh"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 58:
                        row["bgm_mode"] = data[i].ElementAt(0);
                        break;
                    case 59:
                        row["remote"] = data[i].ElementAt(0);
                        break;
                    case 60:
                        row["is_enable_msg_pag"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case 61:
                        row["start_mode"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 62:
                        row["repeat_param"] = data[i].ElementAt(0);
                        break;
                    case 63:
                        row["msg_pag_id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case 64:
                        row["interlock_mode"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 65:
                        row["interlock_contact"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 66:
                        row["rec_mode"] = data[i].ElementAt(0);
                        break;
                    case 67:
                        // This tag stores the raw first byte instead of using ToBoolean, so the
                        // column receives a byte value over the false preset.
                        row["is_enable_internal_eout"] = data[i].ElementAt(0);
                        break;
                    case 68:
                        row["mpag_direction"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 69:
                        row["internal_eout_mode"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 70:
                        row["mpag_priority_order"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 71:
                        row["is_enable_invalid_mpag"] = data[i].ElementAt(0);
                        break;
                    case 72:
                        row["invalid_mpag_start_time"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 73:
                        row["invalid_mpag_stop_time"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 74:
                        row["sp_talking"] = data[i].ElementAt(0);
                        break;
                    case 75:
                        row["sp_paging"] = data[i].ElementAt(0);
                        break;

                    case 76:
                        row["ein_dial"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 77:
                        row["second_call_level"] = data[i].ElementAt(0);
                        break;
                    case 78:
                        row["third_call_level"] = data[i].ElementAt(0);
                        break;
                    case 79:
                        row["talkkey_mode"] = data[i].ElementAt(0);
                        break;
                    case 80:
                        row["talkkey_timeout"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case 81:
                        row["start_chime"] = data[i].ElementAt(0);
                        break;
                    case 82:
                        row["end_chime"] = data[i].ElementAt(0);
                        break;
                    case 83:
                        // Read as a signed 16-bit value, so the -6 preset and other negative
                        // volumes round-trip.
                        row["chime_vol"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case 84:
                        row["delay_time"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 85:
                        row["setting_priority"] = data[i].ElementAt(0);
                        break;
                    case 86:
                        row["num_of_rm"] = data[i].ElementAt(0);
                        break;
                    case 87:
                        row["is_restriction"] = data[i].ElementAt(0);
                        break;
                    case 88:
                        row["activation_code"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 89:
                        row["is_long_press"] = data[i].ElementAt(0);
                        break;
                    case 90:
                        row["msg_mute"] = data[i].ElementAt(0);
                        break;
                    default:
                        break;

                }
            }
            // Adds the final station, which has no closing 0 tag. An empty list adds one row with
            // only column defaults.
            DB.Station.Rows.Add(row);
        }
        /// <summary>
        /// Builds TimeEvent rows. Tag 0 separates records, and a leading 0 is skipped. Case order
        /// in the switch does not matter, since each tag matches exactly one case.
        /// </summary>
        private void SetTimeEvent_pi8(byte majorVersion, byte minorVersion, List<Byte> obj, List<Byte[]> data)
        {
            System.Data.DataRow row = DB.TimeEvent.NewRow();
            for (int i = 0; i < obj.Count; i++)
            {
                if (obj[i] == 0)
                {
                    if (i == 0)
                        continue;
                    DB.TimeEvent.Rows.Add(row);
                    row = DB.TimeEvent.NewRow();
                    continue;
                }

                switch (obj[i])
                {
                    case 1:
                        row["system_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case 2:
                        row["pk"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case 3:
                        row["id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case 4:
                        row["event_no"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case 5:
                        // schedule_id is one raw byte, so it holds 0 to 255.
                        row["schedule_id"] = data[i].ElementAt(0);
                        break;
                    case 6:
                        row["event_time"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 7:
                        row["day_of_week"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 8:
                        row["day"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    case 16:
                    case 17:
                    case 18:
                    case 19:
                    case 20:
                        // Tags 11 to 20 fill ten paging id columns. For example, tag 11 gives
                        // event_pag_id1 and tag 20 gives event_pag_id10. Each payload is read as a
                        // 2-byte integer.
                        string str_num = "event_pag_id" + ((obj[i] - 11) + 1).ToString();
                        row[str_num] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case 9:
                        row["event_sig_no"] = data[i].ElementAt(0);
                        break;
                    case 10:
                        row["is_enable_ctrl"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case 21:
                        // Schedule names use Shift_JIS like station names. The code fields
                        // are read as UTF-8.
                        row["schedule_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    default:
                        break;

                }
            }
            // Adds the last event, which has no closing 0 tag.
            DB.TimeEvent.Rows.Add(row);
        }
        /// <summary>
        /// Builds Transfer rows. Tag 0 separates records, and a leading 0 is skipped. The four
        /// transfer fields are kept as text.
        /// </summary>
        private void SetTransfer_pi8(byte majorVersion, byte minorVersion, List<Byte> obj, List<Byte[]> data)
        {
            System.Data.DataRow row = DB.Transfer.NewRow();
            for (int i = 0; i < obj.Count; i++)
            {
                if (obj[i] == 0)
                {
                    if (i == 0)
                        continue;
                    DB.Transfer.Rows.Add(row);
                    row = DB.Transfer.NewRow();
                    continue;
                }

                switch (obj[i])
                {
                    case 1:
                        row["system_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case 2:
                        row["pk"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case 3:
                        row["id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case 4:
                        row["line_no"] = data[i].ElementAt(0);
                        break;
                    case 5:
                        row["xfer_abs"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 6:
                        row["xfer_time"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 7:
                        row["xfer_noans"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 8:
                        row["xfer_busy"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    default:
                        break;

                }
            }
            // Adds the last transfer record, which has no closing 0 tag.
            DB.Transfer.Rows.Add(row);
        }
        /// <summary>
        /// Builds ExtSysInfo rows. Tag 0 separates records. Every numeric field here is a 2-byte
        /// integer, so each payload needs at least 2 bytes.
        /// </summary>
        private void SetExtSysInfo_pi8(byte majorVersion, byte minorVersion, List<Byte> obj, List<Byte[]> data)
        {
            System.Data.DataRow row = DB.ExtSysInfo.NewRow();
            for (int i = 0; i < obj.Count; i++)
            {
                if (obj[i] == 0)
                {
                    if (i == 0)
                        continue;
                    DB.ExtSysInfo.Rows.Add(row);
                    row = DB.ExtSysInfo.NewRow();
                    continue;
                }

                switch (obj[i])
                {
                    case 1:
                        row["system_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case 2:
                        row["pk"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case 3:
                        row["id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case 4:
                        row["mode"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 5:
                        row["ext_sys_id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case 6:
                        row["slot_eq_id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case 7:
                        row["slot_no"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    default:
                        break;

                }
            }
            // Adds the last external system record, which has no closing 0 tag.
            DB.ExtSysInfo.Rows.Add(row);
        }
        /// <summary>
        /// Builds RMFuncKey rows. Tag 0 separates records. Each key holds two mode and value pairs,
        /// where the mode is one raw byte and the value is text.
        /// </summary>
        private void SetRMFuncKey_pi8(byte majorVersion, byte minorVersion, List<Byte> obj, List<Byte[]> data)
        {
            System.Data.DataRow row = DB.RMFuncKey.NewRow();
            for (int i = 0; i < obj.Count; i++)
            {
                if (obj[i] == 0)
                {
                    if (i == 0)
                        continue;
                    DB.RMFuncKey.Rows.Add(row);
                    row = DB.RMFuncKey.NewRow();
                    continue;
                }

                switch (obj[i])
                {
                    case 1:
                        row["system_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case 2:
                        row["pk"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case 3:
                        row["id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case 4:
                        row["key_no"] =  BitConverter.ToInt16(data[i], 0);
                        break;
                    case 5:
                        row["mode1"] = data[i].ElementAt(0);
                        break;
                    case 6:
                        row["value1"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 7:
                        row["mode2"] = data[i].ElementAt(0);
                        break;
                    case 8:
                        row["value2"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    default:
                        break;

                }
            }
            // Adds the last key record, which has no closing 0 tag.
            DB.RMFuncKey.Rows.Add(row);
        }
        /// <summary>
        /// Builds RMPattern rows. Tag 0 separates records. pattern_no and ext_pattern_id take 4
        /// bytes each, while ext_sys_id takes 2.
        /// </summary>
        private void SetRMPattern_pi8(byte majorVersion, byte minorVersion, List<Byte> obj, List<Byte[]> data)
        {
            System.Data.DataRow row = DB.RMPattern.NewRow();
            for (int i = 0; i < obj.Count; i++)
            {
                if (obj[i] == 0)
                {
                    if (i == 0)
                        continue;
                    DB.RMPattern.Rows.Add(row);
                    row = DB.RMPattern.NewRow();
                    continue;
                }

                switch (obj[i])
                {
                    case 1:
                        row["system_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case 2:
                        row["pk"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case 3:
                        row["id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case 4:
                        row["type"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case 5:
                        row["pattern_no"] = BitConverter.ToInt32(data[i], 0);
                        break;
                    case 6:
                        row["ext_sys_id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case 7:
                        row["ext_pattern_id"] = BitConverter.ToInt32(data[i], 0);
                        break;
                    case 8:
                        row["value"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    default:
                        break;

                }
            }
            // Adds the last pattern record, which has no closing 0 tag. An empty list still adds
            // one empty row.
            DB.RMPattern.Rows.Add(row);
        }
    }
}

/*
 * Decodes tagged binary records into rows of several DataTables reached through DB, with one
 * method per table. Each method walks obj and data in step: obj[i] is a field tag and data[i]
 * holds that field's raw bytes. A tag of 0 closes the row being built and opens a new one, and the
 * last row is added after the loop ends. Field bytes become column values by kind: Shift_JIS or
 * UTF-8 text, 16- or 32-bit integers through BitConverter, booleans from the first byte, or the
 * first byte itself. Tags a method does not handle are skipped, and the methods share nothing
 * except the tables they append to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ConfigurationSoft
{
    partial class DBDataConverter
    {
        /// <summary>
        /// Fills DB.Func from one tagged stream. Every 0 tag, including one at index 0, also seeds
        /// the current row with "DS_REMOTE" in the four ds_ext_out_mode columns before any fields
        /// are read. A record without those tags therefore keeps that value, and a tag that comes
        /// later overwrites it. Trace for obj = [0, id, pk, 0, id]: index 0 seeds the first row,
        /// index 3 adds it and starts a seeded second row, and the second row is added after the
        /// loop, giving two rows.
        /// </summary>
        private void SetFunc_pi8(byte majorVersion, byte minorVersion, List<Byte> obj, List<Byte[]> data)
        {
            // A row from NewRow has the table's columns but stays detached until Rows.Add. Its
            // columns can be filled in any order, and any constraint the table defines is checked
            // only when the row is added.
            System.Data.DataRow row = DB.Func.NewRow();
            // Indexing data with the same i as obj requires data to have at least obj.Count
            // entries. A field tag at a position with no matching data entry throws
            // ArgumentOutOfRangeException.
            for (int i = 0; i < obj.Count; i++)
            {
                // A 0 tag separates records and carries no value, so data[i] is never read at its
                // position.
                if (obj[i] == 0)
                {
                    // At index 0 no record has been filled yet, so nothing is stored and the row
                    // created before the loop takes the defaults. If obj does not begin with 0,
                    // the first row gets no defaults.
                    if (i > 0)
                    {
                        DB.Func.Rows.Add(row);
                        row = DB.Func.NewRow();
                    }

                    // These defaults are applied before the record's own tags, so a
                    // ds_ext_out_mode tag later in the same record takes precedence.
                    row["ds_ext_out_mode2"] = "DS_REMOTE";

                    row["ds_ext_out_mode3"] = "DS_REMOTE";

                    row["ds_ext_out_mode4"] = "DS_REMOTE";

                    row["ds_ext_out_mode5"] = "DS_REMOTE";

                    // Skips the switch so that the separator is never treated as a field tag.
                    continue;
                }

                // Each tag sets one column. If a tag repeats within a record, the later value
                // overwrites the earlier one. Tags not listed fall to default and are dropped
                // without error.
                switch (obj[i])
                {
                    case (byte)DBObj_Func.system_name:
                        // The whole byte array is decoded as Shift_JIS, so any padding bytes in it
                        // become part of the stored string.
                        row["system_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case (byte)DBObj_Func.pk:
                        row["pk"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case (byte)DBObj_Func.id:
                        // BitConverter.ToInt16 reads the first two bytes in the platform's byte
                        // order and ignores any extra bytes. An array shorter than two bytes
                        // throws.
                        row["id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBObj_Func.is_abs_xfer:
                        // BitConverter.ToBoolean looks only at the first byte: any nonzero value
                        // gives true and 0 gives false. An empty array throws.
                        row["is_abs_xfer"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBObj_Func.is_time_xfer:
                        row["is_time_xfer"] = BitConverter.ToBoolean(data[i], 0);
                       break;
                    case (byte)DBObj_Func.abs_xfer_start_time:
                        // The full array is decoded as UTF-8 with no trimming, so trailing zero
                        // bytes stay in the text.
                        row["abs_xfer_start_time"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Func.abs_xfer_end_time:
                        row["abs_xfer_end_time"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Func.is_busy_xfer:
                        row["is_busy_xfer"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBObj_Func.is_no_ans_xfer:
                        row["is_no_ans_xfer"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBObj_Func.no_ans_time:
                        row["no_ans_time"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBObj_Func.alert_time:
                        row["alert_time"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBObj_Func.cnv_time:
                        row["cnv_time"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBObj_Func.pag_answer_mode:
                        row["pag_answer_mode"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Func.pag_priority_mode:
                        row["pag_priority_mode"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Func.is_pag_signal:
                         row["is_pag_signal"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBObj_Func.pag_time:
                        row["pag_time"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBObj_Func.oneshot_time:
                        // ElementAt(0) stores the first byte as a byte in the range 0–255 and
                        // ignores the rest. An empty array throws ArgumentOutOfRangeException.
                        row["oneshot_time"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_Func.calling_party_indication_mode:
                        row["calling_party_indication_mode"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Func.ds_out_mode:
                        row["ds_out_mode"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Func.is_enable_time_trigger:
                        row["is_enable_time_trigger"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBObj_Func.trigger_start_time:
                        row["trigger_start_time"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Func.trigger_end_time:
                        row["trigger_end_time"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Func.trigger_mon_time:
                        row["trigger_mon_time"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBObj_Func.pag_delay:
                        // Like oneshot_time, this value is limited to one unsigned byte, 0–255.
                        row["pag_delay"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_Func.is_enable_input_pag_priority:
                        row["is_enable_input_pag_priority"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBObj_Func.ds_ext_out_mode2:
                        row["ds_ext_out_mode2"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Func.ds_ext_out_mode3:
                        row["ds_ext_out_mode3"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Func.ds_ext_out_mode4:
                        row["ds_ext_out_mode4"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Func.ds_ext_out_mode5:
                        row["ds_ext_out_mode5"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    default:
                        break;

                }
            }
            // The final record has no closing 0, so it is added here. If obj is empty, this adds
            // one row with no fields set. If obj ends with 0, it adds a row that holds only the
            // DS_REMOTE defaults.
            DB.Func.Rows.Add(row);
        }
        /// <summary>
        /// Fills DB.SamplingAdjust using the same record scheme, with no default values. A 0 tag
        /// only closes the previous record, so columns a record does not tag keep whatever value
        /// the new row starts with.
        /// </summary>
        private void SetSamplingAdjust_pi8(byte majorVersion, byte minorVersion, List<Byte> obj, List<Byte[]> data)
        {
            System.Data.DataRow row = DB.SamplingAdjust.NewRow();
            for (int i = 0; i < obj.Count; i++)
            {
                if (obj[i] == 0)
                {
                    // A leading 0 opens the first record, and the row created before the loop
                    // serves for it. Nothing is added at this point.
                    if (i == 0)
                        continue;
                    // Reaching a later 0 means the current record is complete, so it is stored
                    // before a new row replaces it.
                    DB.SamplingAdjust.Rows.Add(row);
                    row = DB.SamplingAdjust.NewRow();
                    continue;
                }

                switch (obj[i])
                {
                    case (byte)DBObj_SamplingAdjust.system_name:
                        // Name and key text is decoded as Shift_JIS, while mode and address fields
                        // below are decoded as UTF-8.
                        row["system_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case (byte)DBObj_SamplingAdjust.pk:
                        row["pk"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case (byte)DBObj_SamplingAdjust.id:
                        row["id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBObj_SamplingAdjust.syn_mode:
                        row["syn_mode"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_SamplingAdjust.syn_source:
                        row["syn_source"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_SamplingAdjust.syn_multi:
                        row["syn_multi"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_SamplingAdjust.syn1_dest_ip:
                    case (byte)DBObj_SamplingAdjust.syn2_dest_ip:
                    case (byte)DBObj_SamplingAdjust.syn3_dest_ip:
                    case (byte)DBObj_SamplingAdjust.syn4_dest_ip:
                    case (byte)DBObj_SamplingAdjust.syn5_dest_ip:
                    case (byte)DBObj_SamplingAdjust.syn6_dest_ip:
                    case (byte)DBObj_SamplingAdjust.syn7_dest_ip:
                    case (byte)DBObj_SamplingAdjust.syn8_dest_ip:
                    case (byte)DBObj_SamplingAdjust.syn9_dest_ip:
                    case (byte)DBObj_SamplingAdjust.syn10_dest_ip:
                    case (byte)DBObj_SamplingAdjust.syn11_dest_ip:
                    case (byte)DBObj_SamplingAdjust.syn12_dest_ip:
                    case (byte)DBObj_SamplingAdjust.syn13_dest_ip:
                    case (byte)DBObj_SamplingAdjust.syn14_dest_ip:
                    case (byte)DBObj_SamplingAdjust.syn15_dest_ip:
                    case (byte)DBObj_SamplingAdjust.syn16_dest_ip:
                        // The column name is built from the raw tag value, not from the case
                        // label. Tag 7 gives "syn1_dest_ip" and tag 22 gives "syn16_dest_ip". The
                        // name matches the case label only if the sixteen members run
                        // consecutively from 7.
                        string str_num = "syn" + ((obj[i] - 7) + 1).ToString() + "_dest_ip";
                        // The address is stored as the UTF-8 text of the whole array. No parsing
                        // or validation happens here.
                        row[str_num] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_SamplingAdjust.syn1_dest_port:
                    case (byte)DBObj_SamplingAdjust.syn2_dest_port:
                    case (byte)DBObj_SamplingAdjust.syn3_dest_port:
                    case (byte)DBObj_SamplingAdjust.syn4_dest_port:
                    case (byte)DBObj_SamplingAdjust.syn5_dest_port:
                    case (byte)DBObj_SamplingAdjust.syn6_dest_port:
                    case (byte)DBObj_SamplingAdjust.syn7_dest_port:
                    case (byte)DBObj_SamplingAdjust.syn8_dest_port:
                    case (byte)DBObj_SamplingAdjust.syn9_dest_port:
                    case (byte)DBObj_SamplingAdjust.syn10_dest_port:
                    case (byte)DBObj_SamplingAdjust.syn11_dest_port:
                    case (byte)DBObj_SamplingAdjust.syn12_dest_port:
                    case (byte)DBObj_SamplingAdjust.syn13_dest_port:
                    case (byte)DBObj_SamplingAdjust.syn14_dest_port:
                    case (byte)DBObj_SamplingAdjust.syn15_dest_port:
                    case (byte)DBObj_SamplingAdjust.syn16_dest_port:
                        // The same mapping with an offset of 23: tag 23 gives "syn1_dest_port" and
                        // tag 38 gives "syn16_dest_port". It lines up only if the port members
                        // follow each other from 23.
                        string str_num2 = "syn" + ((obj[i] - 23) + 1).ToString() + "_dest_port";
                        // The port is read as a 32-bit integer from the first four bytes in the
                        // platform's byte order. An array shorter than four bytes throws.
                        row[str_num2] = BitConverter.ToInt32(data[i], 0);
                        break;
                    default:
                        break;

                }
            }
            // Adds the last record. An empty obj, or one that ends in 0, still adds a row with
            // nothing set.
            DB.SamplingAdjust.Rows.Add(row);
        }
        /// <summary>
        /// Fills DB.ScanMonitorGroup using the same 0-separated records, with no defaults. Each
        /// record carries identity fields, a line and group number, and up to sixteen mon_grp_sta
        /// text fields.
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
                    case (byte)DBObj_ScanMonitorGroup.system_name:
                        row["system_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case (byte)DBObj_ScanMonitorGroup.pk:
                        row["pk"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case (byte)DBObj_ScanMonitorGroup.id:
                        row["id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBObj_ScanMonitorGroup.line_no:
                        // line_no and group_no are single bytes, 0–255, taken from the first byte
                        // of their data.
                        row["line_no"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_ScanMonitorGroup.group_no:
                        row["group_no"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_ScanMonitorGroup.mon_grp_sta1:
                    case (byte)DBObj_ScanMonitorGroup.mon_grp_sta2:
                    case (byte)DBObj_ScanMonitorGroup.mon_grp_sta3:
                    case (byte)DBObj_ScanMonitorGroup.mon_grp_sta4:
                    case (byte)DBObj_ScanMonitorGroup.mon_grp_sta5:
                    case (byte)DBObj_ScanMonitorGroup.mon_grp_sta6:
                    case (byte)DBObj_ScanMonitorGroup.mon_grp_sta7:
                    case (byte)DBObj_ScanMonitorGroup.mon_grp_sta8:
                    case (byte)DBObj_ScanMonitorGroup.mon_grp_sta9:
                    case (byte)DBObj_ScanMonitorGroup.mon_grp_sta10:
                    case (byte)DBObj_ScanMonitorGroup.mon_grp_sta11:
                    case (byte)DBObj_ScanMonitorGroup.mon_grp_sta12:
                    case (byte)DBObj_ScanMonitorGroup.mon_grp_sta13:
                    case (byte)DBObj_ScanMonitorGroup.mon_grp_sta14:
                    case (byte)DBObj_ScanMonitorGroup.mon_grp_sta15:
                    case (byte)DBObj_ScanMonitorGroup.mon_grp_sta16:
                        // The column suffix is tag − 6 + 1, so tag 6 gives "mon_grp_sta1" and tag
                        // 21 gives "mon_grp_sta16". This relies on those members being consecutive
                        // from 6.
                        string str_num = "mon_grp_sta" + ((obj[i] - 6) + 1).ToString();
                        row[str_num] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    default:
                        break;

                }
            }
            // Adds the record that is still open when the loop ends.
            DB.ScanMonitorGroup.Rows.Add(row);
        }
        /// <summary>
        /// Fills DB.Station. Like SetFunc_pi8, every 0 tag, including a leading one, seeds the
        /// current row with a fixed set of defaults before its fields are read. Any column that a
        /// record's tags do not supply keeps these seeded values, and tags that follow override
        /// them. A first record not preceded by 0 gets none of them.
        /// </summary>
        private void SetStation_pi8(byte majorVersion, byte minorVersion, List<Byte> obj, List<Byte[]> data)
        {
            // The row starts detached, and every separator swaps it for a fresh one after the
            // finished row has been added.
            System.Data.DataRow row = DB.Station.NewRow();
            for (int i = 0; i < obj.Count; i++)
            {
                if (obj[i] == 0)
                {
                    // Only a 0 after position 0 has a completed record to store. The leading 0
                    // falls through to seed the initial row.
                    if (i > 0)
                    {
                        DB.Station.Rows.Add(row);
                        row = DB.Station.NewRow();
                    }

                    // The defaults mix types: strings, bools and integers. Each value goes into
                    // its column as written here.
                    row["mpag_priority_order"] = "FIRST_ORDER";

                    row["is_enable_internal_eout"] = false;

                    row["mpag_direction"] = "SEND";

                    row["internal_eout_mode"] = "BUSY";
 
                    row["is_enable_invalid_mpag"] = false;
                    
                    // Both times default to "00:00", the same text form that the matching tags
                    // decode from UTF-8 further down.
                    row["invalid_mpag_start_time"] = "00:00";

                    row["invalid_mpag_stop_time"] = "00:00";

                    row["sp_talking"] = true;

                    row["sp_paging"] = true;

                    // ein_dial and activation_code default to empty strings, which UTF-8 tags
                    // replace when present.
                    row["ein_dial"] = "";

                    row["second_call_level"] = 1;

                    row["third_call_level"] = 1;

                    row["talkkey_mode"] = false;

                    row["talkkey_timeout"] = 0;

                    row["start_chime"] = 0;

                    row["end_chime"] = 0;

                    // chime_vol is the only negative default. Its tag is read with ToInt16, which
                    // is signed and can therefore carry values below zero.
                    row["chime_vol"] = -6;

                    // delay_time defaults to the text "0", not a number, because its tag is also
                    // decoded as a UTF-8 string.
                    row["delay_time"] = "0";

                    row["setting_priority"] = 1;

                    row["num_of_rm"] = 0;

                    row["is_restriction"] = false;

                    row["activation_code"] = "";

                    row["is_long_press"] = false;

                    row["msg_mute"] = 0;

                    // Skips the switch, so the separator's data entry is never decoded.
                    continue;
                }

                // Each tag fills one column of the open record. Unknown tags are dropped, and a
                // tag repeated within a record keeps only its last value.
                switch (obj[i])
                {
                    case (byte)DBObj_Station.system_name:
                        row["system_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case (byte)DBObj_Station.pk:
                        row["pk"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case (byte)DBObj_Station.id:
                        row["id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBObj_Station.line_no:
                        row["line_no"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_Station.sta_type:
                        row["sta_type"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Station.sta_no:
                        // sta_no is read as a 32-bit integer from the first four bytes. Shorter
                        // data throws.
                        row["sta_no"] = BitConverter.ToInt32(data[i], 0);
                        break;
                    case (byte)DBObj_Station.sta_name:
                        // sta_name uses Shift_JIS like system_name and pk, while the mode and
                        // number fields nearby use UTF-8.
                        row["sta_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case (byte)DBObj_Station.block_gr_no:
                        row["block_gr_no"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_Station.is_enable_pag:
                        row["is_enable_pag"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBObj_Station.is_enable_emerg_pag:
                        row["is_enable_emerg_pag"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBObj_Station.is_enable_ctrl:
                        row["is_enable_ctrl"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBObj_Station.is_enable_monitor:
                        row["is_enable_monitor"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBObj_Station.door_sta_timer:
                        // door_sta_timer is read as a boolean, so only zero versus nonzero in the
                        // first byte matters.
                        row["door_sta_timer"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBObj_Station.is_enable_emerg_call:
                        row["is_enable_emerg_call"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBObj_Station.is_trigger_setting:
                        row["is_trigger_setting"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBObj_Station.receipt_mode:
                        row["receipt_mode"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBObj_Station.auto_callsig:
                        row["auto_callsig"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBObj_Station.manual_callsig:
                        row["manual_callsig"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBObj_Station.priority_call_level:
                        // priority_call_level is stored as the first byte, 0–255.
                        row["priority_call_level"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_Station.rec_id:
                        row["rec_id"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Station.door_remote:
                        row["door_remote"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Station.calling_no:
                        row["calling_no"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Station.called_no1:
                    case (byte)DBObj_Station.called_no2:
                    case (byte)DBObj_Station.called_no3:
                    case (byte)DBObj_Station.called_no4:
                    case (byte)DBObj_Station.called_no5:
                    case (byte)DBObj_Station.called_no6:
                    case (byte)DBObj_Station.called_no7:
                    case (byte)DBObj_Station.called_no8:
                        // The suffix is tag − 23 + 1: tag 23 gives "called_no1" and tag 30 gives
                        // "called_no8". The label and the computed name agree only if these eight
                        // members are consecutive from 23.
                        string str_num = "called_no" + ((obj[i] - 23) + 1).ToString();
                        row[str_num] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Station.gr_member1:
                    case (byte)DBObj_Station.gr_member2:
                    case (byte)DBObj_Station.gr_member3:
                    case (byte)DBObj_Station.gr_member4:
                    case (byte)DBObj_Station.gr_member5:
                    case (byte)DBObj_Station.gr_member6:
                    case (byte)DBObj_Station.gr_member7:
                    case (byte)DBObj_Station.gr_member8:
                    case (byte)DBObj_Station.gr_member9:
                    case (byte)DBObj_Station.gr_member10:
                    case (byte)DBObj_Station.gr_member11:
                    case (byte)DBObj_Station.gr_member12:
                    case (byte)DBObj_Station.gr_member13:
                    case (byte)DBObj_Station.gr_member14:
                    case (byte)DBObj_Station.gr_member15:
                        // The suffix is tag − 31 + 1: tag 31 gives "gr_member1" and tag 45 gives
                        // "gr_member15". This assumes the fifteen members run consecutively from
                        // 31.
                        string str_num2 = "gr_member" + ((obj[i] - 31) + 1).ToString();
                        row[str_num2] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Station.mic_level:
                        row["mic_level"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_Station.sp_level:
                        row["sp_level"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_Station.sig_level:
                        row["sig_level"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_Station.priority_sta:
                        row["priority_sta"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBObj_Station.priority_lim:
                        row["priority_lim"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBObj_Station.mon_time:
                        row["mon_time"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_Station.mon_alert:
                        row["mon_alert"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Station.onetouch7:
                        row["onetouch7"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Station.onetouch8:
                        row["onetouch8"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Station.onetouch9:
                        row["onetouch9"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Station.onetouch0:
                        row["onetouch0"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Station.onetouch_oh:
                        row["onetouch_oh"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Station.bgm_mode:
                        row["bgm_mode"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_Station.remote:
                        row["remote"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_Station.is_enable_msg_pag:
                        row["is_enable_msg_pag"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBObj_Station.start_mode:
                        row["start_mode"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Station.repeat_param:
                        row["repeat_param"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_Station.msg_pag_id:
                        // msg_pag_id is a signed 16-bit value read from the first two bytes in the
                        // platform's byte order.
                        row["msg_pag_id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBObj_Station.interlock_mode:
                        row["interlock_mode"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Station.interlock_contact:
                        row["interlock_contact"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Station.rec_mode:
                        row["rec_mode"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_Station.is_enable_internal_eout:
                        // This column and several others seeded with bool defaults above, such as
                        // is_enable_invalid_mpag, sp_talking and talkkey_mode, receive the tag's
                        // first byte here rather than a BitConverter boolean.
                        row["is_enable_internal_eout"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_Station.mpag_direction:
                        row["mpag_direction"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Station.internal_eout_mode:
                        row["internal_eout_mode"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Station.mpag_priority_order:
                        row["mpag_priority_order"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Station.is_enable_invalid_mpag:
                        row["is_enable_invalid_mpag"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_Station.invalid_mpag_start_time:
                        row["invalid_mpag_start_time"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Station.invalid_mpag_stop_time:
                        row["invalid_mpag_stop_time"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Station.sp_talking:
                        row["sp_talking"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_Station.sp_paging:
                        row["sp_paging"] = data[i].ElementAt(0);
                        break;

                    case (byte)DBObj_Station.ein_dial:
                        row["ein_dial"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Station.second_call_level:
                        row["second_call_level"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_Station.third_call_level:
                        row["third_call_level"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_Station.talkkey_mode:
                        row["talkkey_mode"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_Station.talkkey_timeout:
                        // talkkey_timeout is read as 16 bits, even though its default above is a
                        // plain 0.
                        row["talkkey_timeout"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBObj_Station.start_chime:
                        row["start_chime"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_Station.end_chime:
                        row["end_chime"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_Station.chime_vol:
                        // The signed 16-bit read lets this column hold negative values such as the
                        // −6 default.
                        row["chime_vol"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBObj_Station.delay_time:
                        // delay_time stays text, matching its "0" default.
                        row["delay_time"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Station.setting_priority:
                        // setting_priority, num_of_rm and the call levels are single bytes, 0–255,
                        // each replacing a numeric default set at the separator.
                        row["setting_priority"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_Station.num_of_rm:
                        row["num_of_rm"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_Station.is_restriction:
                        row["is_restriction"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_Station.activation_code:
                        row["activation_code"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Station.is_long_press:
                        row["is_long_press"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_Station.msg_mute:
                        row["msg_mute"] = data[i].ElementAt(0);
                        break;
                    default:
                        break;

                }
            }
            // Stores the open record. An obj that ends in 0 produces a final row holding only the
            // seeded defaults. An empty obj produces a row with no defaults at all.
            DB.Station.Rows.Add(row);
        }
        /// <summary>
        /// Fills DB.TimeEvent using the 0-separated record scheme, without defaults. Each record
        /// holds an event number, a one-byte schedule id, text time and day fields, up to ten
        /// paging ids, a signal number and a control flag.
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
                    case (byte)DBObj_TimeEvent.system_name:
                        row["system_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case (byte)DBObj_TimeEvent.pk:
                        row["pk"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case (byte)DBObj_TimeEvent.id:
                        row["id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBObj_TimeEvent.event_no:
                        row["event_no"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBObj_TimeEvent.schedule_id:
                        // schedule_id is a single byte, 0–255, while event_no is a signed 16-bit
                        // value.
                        row["schedule_id"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_TimeEvent.event_time:
                        // event_time, day_of_week and day are stored as raw UTF-8 text. No date or
                        // time parsing happens here.
                        row["event_time"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_TimeEvent.day_of_week:
                        row["day_of_week"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_TimeEvent.day:
                        row["day"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_TimeEvent.event_pag_id1:
                    case (byte)DBObj_TimeEvent.event_pag_id2:
                    case (byte)DBObj_TimeEvent.event_pag_id3:
                    case (byte)DBObj_TimeEvent.event_pag_id4:
                    case (byte)DBObj_TimeEvent.event_pag_id5:
                    case (byte)DBObj_TimeEvent.event_pag_id6:
                    case (byte)DBObj_TimeEvent.event_pag_id7:
                    case (byte)DBObj_TimeEvent.event_pag_id8:
                    case (byte)DBObj_TimeEvent.event_pag_id9:
                    case (byte)DBObj_TimeEvent.event_pag_id10:
                        // The suffix is tag − 11 + 1: tag 11 gives "event_pag_id1" and tag 20
                        // gives "event_pag_id10". This relies on those ten members being
                        // consecutive from 11.
                        string str_num = "event_pag_id" + ((obj[i] - 11) + 1).ToString();
                        // Each paging id is a signed 16-bit value taken from the first two bytes.
                        row[str_num] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBObj_TimeEvent.event_sig_no:
                        row["event_sig_no"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_TimeEvent.is_enable_ctrl:
                        row["is_enable_ctrl"] = BitConverter.ToBoolean(data[i], 0);
                        break;
                    case (byte)DBObj_TimeEvent.schedule_name:
                        // Schedule names use Shift_JIS like station names. The code fields
                        // are read as UTF-8.
                        row["schedule_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    default:
                        break;

                }
            }
            // Adds the last record. An empty obj still adds one blank row.
            DB.TimeEvent.Rows.Add(row);
        }
        /// <summary>
        /// Fills DB.Transfer, one row per 0-separated record, with no defaults. Beyond the identity
        /// fields there is a one-byte line number and four transfer fields, all stored as UTF-8
        /// text.
        /// </summary>
        private void SetTransfer_pi8(byte majorVersion, byte minorVersion, List<Byte> obj, List<Byte[]> data)
        {
            System.Data.DataRow row = DB.Transfer.NewRow();
            for (int i = 0; i < obj.Count; i++)
            {
                if (obj[i] == 0)
                {
                    // A leading 0 opens the first record without storing anything.
                    if (i == 0)
                        continue;
                    DB.Transfer.Rows.Add(row);
                    row = DB.Transfer.NewRow();
                    continue;
                }

                switch (obj[i])
                {
                    case (byte)DBObj_Transfer.system_name:
                        row["system_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case (byte)DBObj_Transfer.pk:
                        row["pk"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case (byte)DBObj_Transfer.id:
                        row["id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBObj_Transfer.line_no:
                        row["line_no"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_Transfer.xfer_abs:
                        // The four xfer_ columns keep the decoded text unchanged, including any
                        // padding bytes.
                        row["xfer_abs"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Transfer.xfer_time:
                        row["xfer_time"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Transfer.xfer_noans:
                        row["xfer_noans"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_Transfer.xfer_busy:
                        row["xfer_busy"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    default:
                        break;

                }
            }
            // Stores the record that is still open after the last tag.
            DB.Transfer.Rows.Add(row);
        }
        /// <summary>
        /// Fills DB.ExtSysInfo from 0-separated records, with no defaults. Apart from the text
        /// fields system_name, pk and mode, every field is a signed 16-bit integer.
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
                    case (byte)DBObj_ExtSysInfo.system_name:
                        row["system_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case (byte)DBObj_ExtSysInfo.pk:
                        row["pk"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case (byte)DBObj_ExtSysInfo.id:
                        row["id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBObj_ExtSysInfo.mode:
                        row["mode"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_ExtSysInfo.ext_sys_id:
                        // ext_sys_id, slot_eq_id and slot_no each take the first two bytes in the
                        // platform's byte order. Data shorter than that throws.
                        row["ext_sys_id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBObj_ExtSysInfo.slot_eq_id:
                        row["slot_eq_id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBObj_ExtSysInfo.slot_no:
                        row["slot_no"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    default:
                        break;

                }
            }
            // Adds the record that ends the stream. An empty obj still adds an empty row.
            DB.ExtSysInfo.Rows.Add(row);
        }
        /// <summary>
        /// Fills DB.RMFuncKey from 0-separated records, with no defaults. Each record describes a
        /// key_no with two mode/value pairs.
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
                    case (byte)DBObj_RMFuncKey.system_name:
                        row["system_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case (byte)DBObj_RMFuncKey.pk:
                        row["pk"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case (byte)DBObj_RMFuncKey.id:
                        row["id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBObj_RMFuncKey.key_no:
                        // key_no is a signed 16-bit value, wider than the one-byte mode fields
                        // that follow.
                        row["key_no"] =  BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBObj_RMFuncKey.mode1:
                        // mode1 and mode2 are the first byte of their data, 0–255. value1 and
                        // value2 are UTF-8 text.
                        row["mode1"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_RMFuncKey.value1:
                        row["value1"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_RMFuncKey.mode2:
                        row["mode2"] = data[i].ElementAt(0);
                        break;
                    case (byte)DBObj_RMFuncKey.value2:
                        row["value2"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    default:
                        break;

                }
            }
            // Stores the final record. A trailing 0 produces an extra row with nothing set.
            DB.RMFuncKey.Rows.Add(row);
        }
        /// <summary>
        /// Fills DB.RMPattern from 0-separated records, with no defaults. Identity fields, type and
        /// value are text, while the pattern numbers and external ids are integers of mixed width.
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
                    case (byte)DBObj_RMPattern.system_name:
                        row["system_name"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case (byte)DBObj_RMPattern.pk:
                        row["pk"] = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                        break;
                    case (byte)DBObj_RMPattern.id:
                        row["id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBObj_RMPattern.type:
                        row["type"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    case (byte)DBObj_RMPattern.pattern_no:
                        // pattern_no and ext_pattern_id use 32-bit reads needing four bytes, while
                        // ext_sys_id needs only two.
                        row["pattern_no"] = BitConverter.ToInt32(data[i], 0);
                        break;
                    case (byte)DBObj_RMPattern.ext_sys_id:
                        row["ext_sys_id"] = BitConverter.ToInt16(data[i], 0);
                        break;
                    case (byte)DBObj_RMPattern.ext_pattern_id:
                        row["ext_pattern_id"] = BitConverter.ToInt32(data[i], 0);
                        break;
                    case (byte)DBObj_RMPattern.value:
                        row["value"] = System.Text.Encoding.UTF8.GetString(data[i]);
                        break;
                    default:
                        break;

                }
            }
            // Adds the record still open at the end. The same rule holds here as in every method:
            // the final record needs no closing 0.
            DB.RMPattern.Rows.Add(row);
        }
    }
}

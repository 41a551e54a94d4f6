/*
 * Rebuilds rows of the DB dataset's tables (system info, paging, blocking groups and blocking
 * paging, AF and its external control, AudioMI, AudioTrigger, CO, Contact, Equipment and equipment
 * paging settings) from two parallel lists: obj holds one field code per entry, and data holds
 * that entry's raw value bytes at the same index. A code of 0 marks a record boundary: every
 * boundary after index 0 appends the row being filled and starts a new one, and each method
 * appends its last row after the loop. Each field is decoded by its own rule: names and keys as
 * Shift_JIS text, and modes, times, addresses and codes as UTF-8 text; small numbers come from a
 * single byte, while wider numbers and true/false values go through BitConverter. A few methods
 * seed defaults into each new row at the boundary, so fields absent from the stream still get a
 * value. The methods share nothing but the tables they append to, and none clears its table first,
 * so running one twice on the same input doubles its rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data;

using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;

namespace ConfigurationSoft
{
    partial class DBDataConverter
    {
        // 各マスタデータをシリアライズする作業

        private void SetSystemInfo_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // 空行を用意
            DataRow newSysAtt = DB.SystemInfo.NewRow();

            // obj and data are read in lockstep, so data must hold at least obj.Count entries.
            // data[i] is the payload of field code obj[i], and a separator's payload is never read
            // in this method.
            for (int i = 0; i < obj.Count; i++)
            {
                // オブジェクト区切りの場合は行データをテーブルに追加して次のデータ行の作成に入る
                // 初回区切りは無視する
                if (obj[i] == 0 && i > 0)
                {
                    // Commits the finished record. Rows.Add checks the table's constraints, so a
                    // record that breaks them (for example a duplicate key, if the schema defines
                    // one) throws here and stops the rest of the stream.
                    DB.SystemInfo.Rows.Add(newSysAtt);
                    // The replacement row comes from NewRow, so it starts with the column defaults
                    // of the table's schema until the seeding below and later fields overwrite
                    // them.
                    newSysAtt = DB.SystemInfo.NewRow();
                }
                // 初回区切りは既定値
                if (obj[i] == 0)
                {
                    // This second test runs after the swap above, so the defaults land in the
                    // freshly created row rather than the one just added. At index 0 the same
                    // branch seeds the first row. Trace: obj = [0, code, 0, code] seeds row 1 at i
                    // = 0, adds it and seeds row 2 at i = 2, and row 2 is added after the loop.
                    newSysAtt["NTP_client_id"] = 0;
                    newSysAtt["svr_addr"] = "";
                    newSysAtt["NTP_port"] = "";
                    // These defaults only hold when the record carries no NTP fields. The
                    // separator that seeds them precedes the record's fields, so any NTP field in
                    // the same record replaces its value.
                    newSysAtt["NTP_start_time"] = "02:45";
                }
                else
                { 
                    // Only non-zero codes reach this switch, because the separator is fully
                    // handled above.
                    switch (obj[i])
                    {
                        // The system name is the one text field this method decodes as Shift_JIS.
                        // The times, password, language and addresses below are all read as UTF-8.
                        case (byte)DBObj_SystemInfo.system_name:
                            // Decoding uses the whole byte array, so any trailing padding
                            // bytes in the value end up in the string.
                            newSysAtt["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                            break;

                        case (byte)DBObj_SystemInfo.sta_no_digits:
                            // Single-byte fields take data[i][0] as a byte from 0 to 255. Extra
                            // bytes are ignored, and an empty array throws.
                            newSysAtt["sta_no_digits"] = data[i].ElementAt(0);
                            break;

                        case (byte)DBObj_SystemInfo.pag_no_digits:
                            newSysAtt["pag_no_digits"] = data[i].ElementAt(0);
                            break;

                        case (byte)DBObj_SystemInfo.ctrl_no_digits:
                            newSysAtt["ctrl_no_digits"] = data[i].ElementAt(0);
                            break;

                        case (byte)DBObj_SystemInfo.co_passwd:
                            // BitConverter.ToInt16 reads the first two bytes in the host's byte
                            // order. On a little-endian machine, bytes {0x39, 0x30} give 0x3039 =
                            // 12345. Fewer than two bytes throws, and any further bytes are
                            // ignored.
                            newSysAtt["co_passwd"] = BitConverter.ToInt16(data[i], 0);
                            break;

                        case (byte)DBObj_SystemInfo.response_mode:
                            newSysAtt["response_mode"] = data[i].ElementAt(0);
                            break;

                        case (byte)DBObj_SystemInfo.master_clock_id:
                            // master_clock_id and time_signal_id are 16-bit numbers decoded like
                            // co_passwd, so each payload needs at least two bytes.
                            newSysAtt["master_clock_id"] = BitConverter.ToInt16(data[i], 0);
                            break;

                        case (byte)DBObj_SystemInfo.time_signal_id:
                            newSysAtt["time_signal_id"] = BitConverter.ToInt16(data[i], 0);
                            break;

                        case (byte)DBObj_SystemInfo.DST_enable:
                            // ToBoolean looks only at the first byte: 0 gives false, and any other
                            // value, such as 0x01 or 0xFF, gives true.
                            newSysAtt["DST_enable"] = BitConverter.ToBoolean(data[i], 0);
                            break;

                        case (byte)DBObj_SystemInfo.dst_start_time:
                            // DST start and end times are stored as the decoded text without
                            // parsing, so their format is whatever the stream supplied.
                            newSysAtt["dst_start_time"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        case (byte)DBObj_SystemInfo.dst_end_time:
                            newSysAtt["dst_end_time"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        case (byte)DBObj_SystemInfo.clock_sync:
                            // The field code clock_sync fills the column named clock_sync_time.
                            newSysAtt["clock_sync_time"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        // パスワード
                        case (byte)DBObj_SystemInfo.passwd:
                            // The password is kept as UTF-8 text. co_passwd and sta_passwd are
                            // read as 16-bit numbers instead, so those two are limited to the
                            // range -32768 to 32767.
                            newSysAtt["passwd"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        // ダイヤル入力設備パスワード
                        case (byte)DBObj_SystemInfo.sta_passwd:
                            newSysAtt["sta_passwd"] = BitConverter.ToInt16(data[i], 0);
                            break;

                        case (byte)DBObj_SystemInfo.language:
                            newSysAtt["language"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        case (byte)DBObj_SystemInfo.multicast_addr:
                            newSysAtt["multicast_addr"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        case (byte)DBObj_SystemInfo.siren_no:
                            // siren_no is a single byte, like the digit-count fields above.
                            newSysAtt["siren_no"] = data[i].ElementAt(0);
                            break;

                        case (byte)DBObj_SystemInfo.NTP_client_id:
                            // A value read here replaces the 0 that the separator seeded into this
                            // row.
                            newSysAtt["NTP_client_id"] = BitConverter.ToInt16(data[i], 0);
                            break;

                        case (byte)DBObj_SystemInfo.svr_addr:
                            newSysAtt["svr_addr"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        case (byte)DBObj_SystemInfo.NTP_port:
                            newSysAtt["NTP_port"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        case (byte)DBObj_SystemInfo.NTP_start_time:
                            newSysAtt["NTP_start_time"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        default:
                            // A code with no case is skipped together with its payload. continue
                            // here simply moves the for loop to the next entry, just as break
                            // would.
                            continue;
                    }
                }
            }
            // Commits the last record, which has no separator after it. This runs unconditionally,
            // so an empty obj still adds one row holding only schema defaults. A stream ending in
            // a separator adds a trailing row holding only the NTP defaults, and a stream not
            // starting with 0 leaves its first row without those defaults.
            DB.SystemInfo.Rows.Add(newSysAtt);
        }


        /// <summary>
        /// Builds Paging rows with the same separator scheme as SetSystemInfo_pi8 but seeds no
        /// defaults, so any column a record omits keeps its schema default.
        /// </summary>
        private void SetPaging_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // 空行を用意
            DataRow newPag = DB.Paging.NewRow();

            // Walks obj and data in lockstep, pairing each non-zero code with the payload at the
            // same index.
            for (int i = 0; i < obj.Count; i++)
            {
                // オブジェクト区切りの場合は行データをテーブルに追加して次のデータ行の作成に入る
                // 初回区切りは無視する
                if (obj[i] == 0 && i > 0)
                {
                    // Adds the finished paging row before starting the next one; table constraints
                    // are checked at this point.
                    DB.Paging.Rows.Add(newPag);
                    newPag = DB.Paging.NewRow();
                }
                else
                {
                    // The if above tests i > 0, so a separator at index 0 comes through this else
                    // and is switched on as code 0 instead of being skipped.
                    switch (obj[i])
                    {
                        case (byte)DBObj_Paging.system_name:
                            newPag["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                            break;

                        case (byte)DBObj_Paging.pk:
                            // The key is decoded as Shift_JIS text, so pk is stored as a string
                            // rather than a number.
                            newPag["pk"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                            break;

                        case (byte)DBObj_Paging.pag_no:
                            // pag_no here is a two-byte number, whereas the BlockingPaging table
                            // reads its pag_no from a single byte.
                            newPag["pag_no"] = (short)BitConverter.ToInt16(data[i], 0);
                            break;

                        case (byte)DBObj_Paging.pag_name:
                            newPag["pag_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                            break;
                        default:
                            continue;
                    }
                }
            }
            // Adds the last paging row. With an empty obj, this still adds one row of schema
            // defaults.
            DB.Paging.Rows.Add(newPag);
        }

        /// <summary>
        /// Builds BlockingGroup rows, each holding a group number plus up to 31 flag columns (grp1
        /// to grp31), using the same separator scheme as the methods above.
        /// </summary>
        private void SetBlockingGroup_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // No defaults are seeded, so a flag missing from a record keeps the column's schema
            // default.
            DataRow newBlockingGroup = DB.BlockingGroup.NewRow();

            for (int i = 0; i < obj.Count; i++)
            {
                // オブジェクト区切りの場合は行データをテーブルに追加して次のデータ行の作成に入る
                // 初回区切りは無視する
                if (obj[i] == 0 && i > 0)
                {
                    // Commits the group row; the next row starts again from schema defaults.
                    DB.BlockingGroup.Rows.Add(newBlockingGroup);
                    newBlockingGroup = DB.BlockingGroup.NewRow();
                }
                else
                {
                    switch (obj[i])
                    {
                        case (byte)DBObj_BlockingGroup.system_name:
                            newBlockingGroup["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                            break;

                        case (byte)DBObj_BlockingGroup.pk:
                            newBlockingGroup["pk"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                            break;

                        case (byte)DBObj_BlockingGroup.no:
                            // The group number is one byte, 0 to 255.
                            newBlockingGroup["no"] = data[i].ElementAt(0);
                            break;

                        case (byte)DBObj_BlockingGroup.grp1:
                        case (byte)DBObj_BlockingGroup.grp2:
                        case (byte)DBObj_BlockingGroup.grp3:
                        case (byte)DBObj_BlockingGroup.grp4:
                        case (byte)DBObj_BlockingGroup.grp5:
                        case (byte)DBObj_BlockingGroup.grp6:
                        case (byte)DBObj_BlockingGroup.grp7:
                        case (byte)DBObj_BlockingGroup.grp8:
                        case (byte)DBObj_BlockingGroup.grp9:
                        case (byte)DBObj_BlockingGroup.grp10:
                        case (byte)DBObj_BlockingGroup.grp11:
                        case (byte)DBObj_BlockingGroup.grp12:
                        case (byte)DBObj_BlockingGroup.grp13:
                        case (byte)DBObj_BlockingGroup.grp14:
                        case (byte)DBObj_BlockingGroup.grp15:
                        case (byte)DBObj_BlockingGroup.grp16:
                        case (byte)DBObj_BlockingGroup.grp17:
                        case (byte)DBObj_BlockingGroup.grp18:
                        case (byte)DBObj_BlockingGroup.grp19:
                        case (byte)DBObj_BlockingGroup.grp20:
                        case (byte)DBObj_BlockingGroup.grp21:
                        case (byte)DBObj_BlockingGroup.grp22:
                        case (byte)DBObj_BlockingGroup.grp23:
                        case (byte)DBObj_BlockingGroup.grp24:
                        case (byte)DBObj_BlockingGroup.grp25:
                        case (byte)DBObj_BlockingGroup.grp26:
                        case (byte)DBObj_BlockingGroup.grp27:
                        case (byte)DBObj_BlockingGroup.grp28:
                        case (byte)DBObj_BlockingGroup.grp29:
                        case (byte)DBObj_BlockingGroup.grp30:
                        case (byte)DBObj_BlockingGroup.grp31:
                            // The column name is computed from the code, so it only matches when
                            // grpN has code N + 3. Code 4 gives "grp" + 1 = "grp1", and code 34
                            // gives "grp31".
                            string colName = "grp" + (obj[i] - 3).ToString();
                            // Each flag is true when the first payload byte is non-zero.
                            newBlockingGroup[colName] = BitConverter.ToBoolean(data[i], 0);
                            break;
                        default:
                            continue;
                    }
                }
            }
            // Commits the final group row, even when obj is empty.
            DB.BlockingGroup.Rows.Add(newBlockingGroup);
        }

        /// <summary>
        /// Builds BlockingPaging rows with the same 31-flag layout as SetBlockingGroup_pi8, keyed
        /// by pag_no instead of no.
        /// </summary>
        private void SetBlockingPaging_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            DataRow newBlockingPag = DB.BlockingPaging.NewRow();

            for (int i = 0; i < obj.Count; i++)
            {
                // オブジェクト区切りの場合は行データをテーブルに追加して次のデータ行の作成に入る
                // 初回区切りは無視する
                if (obj[i] == 0 && i > 0)
                {
                    // Commits the row for one paging entry and starts the next from schema
                    // defaults.
                    DB.BlockingPaging.Rows.Add(newBlockingPag);
                    newBlockingPag = DB.BlockingPaging.NewRow();
                }
                else
                {
                    switch (obj[i])
                    {
                        case (byte)DBObj_BlockingPaging.system_name:
                            newBlockingPag["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                            break;

                        case (byte)DBObj_BlockingPaging.pk:
                            newBlockingPag["pk"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                            break;

                        case (byte)DBObj_BlockingPaging.pag_no:
                            // pag_no is a single byte here, so values run from 0 to 255, unlike
                            // the two-byte pag_no of Paging and EquipmentPagSetting.
                            newBlockingPag["pag_no"] = data[i].ElementAt(0);
                            break;

                        case (byte)DBObj_BlockingPaging.grp1:
                        case (byte)DBObj_BlockingPaging.grp2:
                        case (byte)DBObj_BlockingPaging.grp3:
                        case (byte)DBObj_BlockingPaging.grp4:
                        case (byte)DBObj_BlockingPaging.grp5:
                        case (byte)DBObj_BlockingPaging.grp6:
                        case (byte)DBObj_BlockingPaging.grp7:
                        case (byte)DBObj_BlockingPaging.grp8:
                        case (byte)DBObj_BlockingPaging.grp9:
                        case (byte)DBObj_BlockingPaging.grp10:
                        case (byte)DBObj_BlockingPaging.grp11:
                        case (byte)DBObj_BlockingPaging.grp12:
                        case (byte)DBObj_BlockingPaging.grp13:
                        case (byte)DBObj_BlockingPaging.grp14:
                        case (byte)DBObj_BlockingPaging.grp15:
                        case (byte)DBObj_BlockingPaging.grp16:
                        case (byte)DBObj_BlockingPaging.grp17:
                        case (byte)DBObj_BlockingPaging.grp18:
                        case (byte)DBObj_BlockingPaging.grp19:
                        case (byte)DBObj_BlockingPaging.grp20:
                        case (byte)DBObj_BlockingPaging.grp21:
                        case (byte)DBObj_BlockingPaging.grp22:
                        case (byte)DBObj_BlockingPaging.grp23:
                        case (byte)DBObj_BlockingPaging.grp24:
                        case (byte)DBObj_BlockingPaging.grp25:
                        case (byte)DBObj_BlockingPaging.grp26:
                        case (byte)DBObj_BlockingPaging.grp27:
                        case (byte)DBObj_BlockingPaging.grp28:
                        case (byte)DBObj_BlockingPaging.grp29:
                        case (byte)DBObj_BlockingPaging.grp30:
                        case (byte)DBObj_BlockingPaging.grp31:
                            // Uses the same offset of 3 as SetBlockingGroup_pi8, so grp1 must
                            // carry code 4 in this enum as well. Code 10, for example, gives
                            // "grp7".
                            string colName = "grp" + (obj[i] - 3).ToString();
                            newBlockingPag[colName] = BitConverter.ToBoolean(data[i], 0);
                            break;
                        default:
                            continue;
                    }
                }
            }
            // Commits the final row.
            DB.BlockingPaging.Rows.Add(newBlockingPag);
        }

        // AF
        private void SetAF_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // 空行を用意
            DataRow newAf = DB.AF.NewRow();
            // mic_line is preset to false because a record may omit it. This covers the first row,
            // and the separator branch repeats it for every later row.
            newAf["mic_line"] = false;

            // Parallel walk over codes and payloads, in the same order as the other methods.
            for (int i = 0; i < obj.Count; i++)
            {
                // オブジェクト区切りの場合は行データをテーブルに追加して次のデータ行の作成に入る
                // 初回区切りは無視する
                if (obj[i] == 0 && i > 0)
                {
                    // Commits the AF row before a fresh one replaces it.
                    DB.AF.Rows.Add(newAf);
                    newAf = DB.AF.NewRow();
                    // Re-applies the mic_line default to the new row, since NewRow starts it from
                    // schema defaults only.
                    newAf["mic_line"] = false;
                }
                    else
                {

                    // A separator at index 0 also ends up here and is switched on as code 0.
                    switch (obj[i])
                    {
                        case (byte)DBObj_AF.id:
                            // id is a 16-bit value taken from the first two bytes.
                            newAf["id"] = BitConverter.ToInt16(data[i], 0);
                            break;

                        case (byte)DBObj_AF.pk:
                            newAf["pk"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                            break;

                        case (byte)DBObj_AF.system_name:
                            newAf["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                            break;

                        // AF種別
                        case (byte)DBObj_AF.af_mode:
                            // af_mode is kept as UTF-8 text.
                            newAf["af_mode"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        // 入力レベル
                        case (byte)DBObj_AF.input_level:
                            // Input and output levels are single bytes, 0 to 255.
                            newAf["input_level"] = data[i].ElementAt(0);
                            break;

                        // 出力レベル
                        case (byte)DBObj_AF.output_level:
                            newAf["output_level"] = data[i].ElementAt(0);
                            break;

                        // 入力1受持ch ～ 8受持ch
                        case (byte)DBObj_AF.in1_pag_id:
                        case (byte)DBObj_AF.in2_pag_id:
                        case (byte)DBObj_AF.in3_pag_id:
                        case (byte)DBObj_AF.in4_pag_id:
                        case (byte)DBObj_AF.in5_pag_id:
                        case (byte)DBObj_AF.in6_pag_id:
                        case (byte)DBObj_AF.in7_pag_id:
                        case (byte)DBObj_AF.in8_pag_id:
                            // Maps the eight consecutive codes onto in1_pag_id to in8_pag_id. Code
                            // 0x07 gives "in" + (7 - 7 + 1) = "in1_pag_id", and 0x0E gives
                            // "in8_pag_id", so in1_pag_id must sit at code 0x07 with the rest
                            // following in order.
                            string inCh = "in" + (obj[i] - 0x07 + 1).ToString() + "_pag_id";
                            // Each input's paging id is a 16-bit value.
                            newAf[inCh] = BitConverter.ToInt16(data[i], 0);
                            break;

                        // スケジュールNo.
                        case (byte)DBObj_AF.schedule_id:
                            // schedule_id is one byte.
                            newAf["schedule_id"] = data[i].ElementAt(0);
                            break;

                        // 時刻補正実施
                        case (byte)DBObj_AF.is_enable_clock_adjust:
                            newAf["is_enable_clock_adjust"] = BitConverter.ToBoolean(data[i], 0);
                            break;

                        // 補正タイミング At
                        case (byte)DBObj_AF.clock_adjust_start:
                            // Correction start and stop times are stored as unparsed text.
                            newAf["clock_adjust_start"] = Encoding.UTF8.GetString(data[i]);
                            break;

                            // 補正タイミング Off
                        case (byte)DBObj_AF.clock_adjust_stop:
                            newAf["clock_adjust_stop"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        // 共有信号1出力時間長 ～ 共有信号9出力時間長
                        case (byte)DBObj_AF.sig1_time:
                        case (byte)DBObj_AF.sig2_time:
                        case (byte)DBObj_AF.sig3_time:
                        case (byte)DBObj_AF.sig4_time:
                        case (byte)DBObj_AF.sig5_time:
                        case (byte)DBObj_AF.sig6_time:
                        case (byte)DBObj_AF.sig7_time:
                        case (byte)DBObj_AF.sig8_time:
                        case (byte)DBObj_AF.sig9_time:
                            // Maps the nine codes to sig1_time through sig9_time using base 0x13.
                            // Code 0x13 gives "sig1_time", and 0x1B gives "sig9_time".
                            string sigTime = "sig" + (obj[i] - 0x13 + 1).ToString() + "_time";
                            // Each signal duration is a 16-bit number, so its payload needs at
                            // least two bytes.
                            newAf[sigTime] = BitConverter.ToInt16(data[i], 0);
                            break;

                        // 外部制御信号ID
                        case (byte)DBObj_AF.ext_ctrl_id:
                            // ext_ctrl_id is stored as text, not as a number like id.
                            newAf["ext_ctrl_id"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        // パターン2入力時外部制御出力時間
                        case (byte)DBObj_AF.ext_ctrl_time:
                            // ext_ctrl_time is a 16-bit number.
                            newAf["ext_ctrl_time"] = BitConverter.ToInt16(data[i], 0);
                            break;

                        // マイクライン
                        case (byte)DBObj_AF.mic_line:
                            // A mic_line value in the record replaces the false preset.
                            newAf["mic_line"] = BitConverter.ToBoolean(data[i], 0);
                            break;

                        default:
                            continue;
                    }
                }
            }
            // Commits the last AF row, which carries the mic_line preset even when obj is empty.
            DB.AF.Rows.Add(newAf);
        }

        // AF外部制御信号
        private void SetAFExternalCtrl_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // 空行を用意
            DataRow newAfExC = DB.AFExternalCtrl.NewRow();

            // Same separator scheme as the methods above; no defaults are seeded for this table.
            for (int i = 0; i < obj.Count; i++)
            {
                // オブジェクト区切りの場合は行データをテーブルに追加して次のデータ行の作成に入る
                // 初回区切りは無視する
                if (obj[i] == 0 && i > 0)
                {
                    // Commits the external-control row.
                    DB.AFExternalCtrl.Rows.Add(newAfExC);
                    newAfExC = DB.AFExternalCtrl.NewRow();
                }
                else
                {
                    switch (obj[i])
                    {
                        case (byte)DBObj_AFExternalCtrl.id:
                            newAfExC["id"] = BitConverter.ToInt16(data[i], 0);
                            break;

                        case (byte)DBObj_AFExternalCtrl.pk:
                            newAfExC["pk"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                            break;

                        case (byte)DBObj_AFExternalCtrl.system_name:
                            newAfExC["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                            break;

                        // CH
                        case (byte)DBObj_AFExternalCtrl.ch:
                            // ch is one byte.
                            newAfExC["ch"] = data[i].ElementAt(0);
                            break;

                        // タイマー動作入出力時外部制御信号出力実施
                        case (byte)DBObj_AFExternalCtrl.ext_timer_is_enable:
                            // Flags are true when the first byte is non-zero.
                            newAfExC["ext_timer_is_enable"] = BitConverter.ToBoolean(data[i], 0);
                            break;

                        // タイマー動作入出力時外部制御信号出力信号No
                        case (byte)DBObj_AFExternalCtrl.ext_timer_sig_no:
                            // The signal number is one byte.
                            newAfExC["ext_timer_sig_no"] = data[i].ElementAt(0);
                            break;

                        // タイマー以外の出力指示実施
                        case (byte)DBObj_AFExternalCtrl.ext_timer_is_enable_ctrl:
                            newAfExC["ext_timer_is_enable_ctrl"] = BitConverter.ToBoolean(data[i], 0);
                            break;

                        // タイマー動作入出力時外部制御信号出力欄1 ～ 欄10
                        case (byte)DBObj_AFExternalCtrl.ext_timer_pag_id1:
                        case (byte)DBObj_AFExternalCtrl.ext_timer_pag_id2:
                        case (byte)DBObj_AFExternalCtrl.ext_timer_pag_id3:
                        case (byte)DBObj_AFExternalCtrl.ext_timer_pag_id4:
                        case (byte)DBObj_AFExternalCtrl.ext_timer_pag_id5:
                        case (byte)DBObj_AFExternalCtrl.ext_timer_pag_id6:
                        case (byte)DBObj_AFExternalCtrl.ext_timer_pag_id7:
                        case (byte)DBObj_AFExternalCtrl.ext_timer_pag_id8:
                        case (byte)DBObj_AFExternalCtrl.ext_timer_pag_id9:
                        case (byte)DBObj_AFExternalCtrl.ext_timer_pag_id10:
                            // Maps ten codes using base 0x08. Code 0x08 gives "ext_timer_pag_id1",
                            // and 0x11 gives "ext_timer_pag_id10", so the codes must run
                            // contiguously from 0x08.
                            string extPag = "ext_timer_pag_id" + (obj[i] - 0x08 + 1).ToString();
                            // Each of the ten paging ids is a 16-bit number.
                            newAfExC[extPag] = BitConverter.ToInt16(data[i], 0);
                            break;

                        default:
                            continue;
                    }
                }
            }
            // Commits the final external-control row.
            DB.AFExternalCtrl.Rows.Add(newAfExC);
        }


        // AudioMI
        private void SetAudioMI_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // 空行を用意
            DataRow newAudioMi = DB.AudioMI.NewRow();

            // Same separator scheme; no defaults are seeded.
            for (int i = 0; i < obj.Count; i++)
            {
                // オブジェクト区切りの場合は行データをテーブルに追加して次のデータ行の作成に入る
                // 初回区切りは無視する
                if (obj[i] == 0 && i > 0)
                {
                    // Commits the AudioMI row.
                    DB.AudioMI.Rows.Add(newAudioMi);
                    newAudioMi = DB.AudioMI.NewRow();
                }
                else
                {

                    switch (obj[i])
                    {
                        case (byte)DBObj_AudioMI.id:
                            newAudioMi["id"] = BitConverter.ToInt16(data[i], 0);
                            break;

                        case (byte)DBObj_AudioMI.ch:
                            // ch is one byte, while id above is two.
                            newAudioMi["ch"] = data[i].ElementAt(0);
                            break;

                        case (byte)DBObj_AudioMI.pk:
                            newAudioMi["pk"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                            break;

                        case (byte)DBObj_AudioMI.system_name:
                            newAudioMi["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                            break;

                        case (byte)DBObj_AudioMI.audio_in_mode:
                            // Audio input and output modes are stored as UTF-8 text.
                            newAudioMi["audio_in_mode"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        case (byte)DBObj_AudioMI.audio_out_mode:
                            newAudioMi["audio_out_mode"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        case (byte)DBObj_AudioMI.pag_id:
                            // pag_id is a 16-bit value.
                            newAudioMi["pag_id"] = BitConverter.ToInt16(data[i], 0);
                            break;

                        case (byte)DBObj_AudioMI.line_attr:
                            // line_attr and line_start are stored as text values.
                            newAudioMi["line_attr"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        case (byte)DBObj_AudioMI.line_start:
                            newAudioMi["line_start"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        case (byte)DBObj_AudioMI.input_level:
                            newAudioMi["input_level"] = data[i].ElementAt(0);
                            break;

                        case (byte)DBObj_AudioMI.output_level:
                            newAudioMi["output_level"] = data[i].ElementAt(0);
                            break;

                        case (byte)DBObj_AudioMI.access:
                            // access is a 16-bit value, limited to the range -32768 to 32767.
                            newAudioMi["access"] = (short)BitConverter.ToInt16(data[i], 0);
                            break;

                        case (byte)DBObj_AudioMI.block_gr_no:
                            // block_gr_no is the first payload byte.
                            newAudioMi["block_gr_no"] = (byte)data[i].ElementAt(0);
                            break;

                        default:
                            continue;
                    }
                }
            }
            // Commits the last AudioMI row.
            DB.AudioMI.Rows.Add(newAudioMi);
        }

        // AudioTrigger
        private void SetAudioTrigger_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // 空行を用意
            DataRow newAudioTrig = DB.AudioTrigger.NewRow();

            // Same separator scheme as SetSystemInfo_pi8, including seeding at each separator.
            for (int i = 0; i < obj.Count; i++)
            {
                // オブジェクト区切りの場合は行データをテーブルに追加して次のデータ行の作成に入る
                // 初回区切りは無視する
                if (obj[i] == 0 && i > 0)
                {
                    // Commits the trigger row and starts a new one, which the seeding just below
                    // fills in.
                    DB.AudioTrigger.Rows.Add(newAudioTrig);
                    newAudioTrig = DB.AudioTrigger.NewRow();
                    
                }
                // 区切りでは既定値で初期化
                if (obj[i] == 0)
                {
                    // Seeds the four trigger tuning values with 5 into the row that is current
                    // after the swap above; a record that carries its own value overwrites it.
                    // Trace: obj = [0, trigger_level] gives trigger_level from the payload and 5
                    // for the other three. A stream not starting with 0 leaves its first row
                    // unseeded.
                    newAudioTrig["trigger_duration"] = 5;
                    newAudioTrig["trigger_level"] = 5;
                    newAudioTrig["trigger_audio_duration"] = 5;
                    newAudioTrig["trigger_sensitivity"] = 5;
                }
                else
                {
                    // Only non-zero codes reach this switch.
                    switch (obj[i])
                    {
                        case (byte)DBObj_AudioTrigger.id:
                            newAudioTrig["id"] = BitConverter.ToInt16(data[i], 0);
                            break;

                        case (byte)DBObj_AudioTrigger.pk:
                            newAudioTrig["pk"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                            break;

                        case (byte)DBObj_AudioTrigger.system_name:
                            newAudioTrig["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                            break;

                        case (byte)DBObj_AudioTrigger.line_no:
                            // line_no is one byte.
                            newAudioTrig["line_no"] = data[i].ElementAt(0);
                            break;

                        case (byte)DBObj_AudioTrigger.is_enable_trigger:
                            newAudioTrig["is_enable_trigger"] = BitConverter.ToBoolean(data[i], 0);
                            break;

                        case (byte)DBObj_AudioTrigger.trigger_mode:
                            newAudioTrig["trigger_mode"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        case (byte)DBObj_AudioTrigger.trigger_eout_id:
                            // trigger_mode and trigger_eout_id are stored as UTF-8 text.
                            newAudioTrig["trigger_eout_id"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        case (byte)DBObj_AudioTrigger.trigger_detect:
                            // trigger_detect is one byte.
                            newAudioTrig["trigger_detect"] = data[i].ElementAt(0);
                            break;

                        case (byte)DBObj_AudioTrigger.trigger_duration:
                            // Each of the four tuning values is a 16-bit number and replaces the
                            // seeded 5.
                            newAudioTrig["trigger_duration"] = BitConverter.ToInt16(data[i], 0);
                            break;

                        case (byte)DBObj_AudioTrigger.trigger_level:
                            newAudioTrig["trigger_level"] = BitConverter.ToInt16(data[i], 0);
                            break;

                        case (byte)DBObj_AudioTrigger.trigger_audio_duration:
                            newAudioTrig["trigger_audio_duration"] = BitConverter.ToInt16(data[i], 0);
                            break;

                        case (byte)DBObj_AudioTrigger.trigger_sensitivity:
                            newAudioTrig["trigger_sensitivity"] = BitConverter.ToInt16(data[i], 0);
                            break;

                        default:
                            continue;
                    }
                }
            }
            // Commits the last trigger row. If the stream ends with a separator, this adds a row
            // holding only the seeded 5s.
            DB.AudioTrigger.Rows.Add(newAudioTrig);
        }

        // CO
        private void SetCO_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // 空行を用意
            DataRow newCo = DB.CO.NewRow();

            // Same separator scheme; each separator seeds calling_no.
            for (int i = 0; i < obj.Count; i++)
            {
                // オブジェクト区切りの場合は行データをテーブルに追加して次のデータ行の作成に入る
                // 初回区切りは無視する
                if (obj[i] == 0 && i > 0)
                {
                    // Commits the CO row.
                    DB.CO.Rows.Add(newCo);
                    newCo = DB.CO.NewRow();
                }
                // 区切りでは着信番号は空文字
                if (obj[i] == 0)
                {
                    // calling_no starts as an empty string in each row created at a separator, so
                    // a record without calling_no stores "" rather than the schema default.
                    newCo["calling_no"] = "";
                }
                else
                {
                    // Only non-zero codes reach this switch.
                    switch (obj[i])
                    {
                        case (byte)DBObj_CO.id:
                            newCo["id"] = BitConverter.ToInt16(data[i], 0);
                            break;

                        case (byte)DBObj_CO.pk:
                            newCo["pk"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                            break;

                        case (byte)DBObj_CO.system_name:
                            newCo["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                            break;

                        case (byte)DBObj_CO.audio_in_mode:
                            newCo["audio_in_mode"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        case (byte)DBObj_CO.audio_out_mode:
                            newCo["audio_out_mode"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        case (byte)DBObj_CO.co_name:
                            // The line name is decoded as Shift_JIS, like system_name and pk.
                            newCo["co_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                            break;

                        // 応答時間
                        case (byte)DBObj_CO.co_line_time:
                            // co_line_time and co_line_mon_time are single bytes, 0 to 255.
                            newCo["co_line_time"] = data[i].ElementAt(0);
                            break;

                        // 自動発呼モニタ時間
                        case (byte)DBObj_CO.co_line_mon_time:
                            newCo["co_line_mon_time"] = data[i].ElementAt(0);
                            break;

                        // 呼び出し先設定実施
                        case (byte)DBObj_CO.is_enable_co_call:
                            newCo["is_enable_co_call"] = BitConverter.ToBoolean(data[i], 0);
                            break;

                        // OS毎アクセス可
                        case (byte)DBObj_CO.co_access:
                            // co_access is a 16-bit value.
                            newCo["co_access"] = BitConverter.ToInt16(data[i], 0);
                            break;

                        case (byte)DBObj_CO.xfer_telephone:
                            // xfer_telephone is kept as text.
                            newCo["xfer_telephone"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        //  着呼一斉受信
                        case (byte)DBObj_CO.is_enable_did:
                            newCo["is_enable_did"] = BitConverter.ToBoolean(data[i], 0);
                            break;
                        //  一斉受信代表
                        case (byte)DBObj_CO.is_enable_dil:
                            newCo["is_enable_dil"] = BitConverter.ToBoolean(data[i], 0);
                            break;
                        //  一斉受信代表者
                        case (byte)DBObj_CO.dil_representative_sta:
                            newCo["dil_representative_sta"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        //  一斉受信メンバ1 ～ 一斉受信メンバ3
                        case (byte)DBObj_CO.dil_member_sta1:
                        case (byte)DBObj_CO.dil_member_sta2:
                        case (byte)DBObj_CO.dil_member_sta3:
                            // Maps three codes using base 0x0f. Code 0x0f gives "dil_member_sta1",
                            // and 0x11 gives "dil_member_sta3".
                            string staColName = "dil_member_sta" + (obj[i] - 0x0f + 1).ToString();
                            // Member stations are stored as text values.
                            newCo[staColName] = Encoding.UTF8.GetString(data[i]);
                            break;

                        //  発信パスワード入力
                        case (byte)DBObj_CO.is_enable_co_passwd:
                            newCo["is_enable_co_passwd"] = BitConverter.ToBoolean(data[i], 0);
                            break;

                        //  着信番号グループ
                        case (byte)DBObj_CO.calling_no:
                            // Replaces the empty-string seed with the record's own value.
                            newCo["calling_no"] = Encoding.UTF8.GetString(data[i]);
                            break;
                        default:
                            continue;
                    }
                }
            }
            // Commits the last CO row. A stream ending in a separator adds a row with only
            // calling_no set to "".
            DB.CO.Rows.Add(newCo);
        }

        // Contact
        private void SetContact_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // 空行を用意
            DataRow newContact = DB.Contact.NewRow();

            // Same separator scheme; no defaults are seeded.
            for (int i = 0; i < obj.Count; i++)
            {
                // オブジェクト区切りの場合は行データをテーブルに追加して次のデータ行の作成に入る
                // 初回区切りは無視する
                if (obj[i] == 0 && i > 0)
                {
                    // Commits the Contact row.
                    DB.Contact.Rows.Add(newContact);
                    newContact = DB.Contact.NewRow();
                }
                else
                {

                    // A separator at index 0 reaches this switch as code 0.
                    switch (obj[i])
                    {
                        //　PK
                        case (byte)DBObj_Contact.pk:
                            newContact["pk"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                            break;

                        //　システム名
                        case (byte)DBObj_Contact.system_name:
                            newContact["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                            break;

                        // ID
                        case (byte)DBObj_Contact.id:
                            newContact["id"] = BitConverter.ToInt16(data[i], 0);
                            break;

                        // 設備コード
                        case (byte)DBObj_Contact.ch:
                            // ch is one byte.
                            newContact["ch"] = data[i].ElementAt(0);
                            break;

                        // 動作表示コード
                        case (byte)DBObj_Contact.ein_mode:
                            newContact["ein_mode"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        // 演算No.
                        case (byte)DBObj_Contact.operation_number:
                            // operation_number is read with ToInt32, so the payload needs at least
                            // four bytes. On a little-endian host, {0x01, 0x00, 0x00, 0x00} gives
                            // 1.
                            newContact["operation_number"] = BitConverter.ToInt32(data[i], 0);
                            break;

                        // 一斉並送グループ番号
                        case (byte)DBObj_Contact.blick_gr_no:
                            // The field code blick_gr_no fills the column block_gr_no, using the
                            // first payload byte.
                            newContact["block_gr_no"] = data[i].ElementAt(0);
                            break;

                        // 親局入力区分
                        case (byte)DBObj_Contact.input_signal_no:
                            newContact["input_signal_no"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        // 放送欄ID
                        case (byte)DBObj_Contact.pag_id:
                            // pag_id is a 16-bit value.
                            newContact["pag_id"] = BitConverter.ToInt16(data[i], 0);
                            break;

                        // 中継制御
                        case (byte)DBObj_Contact.bridge_eout:
                            // bridge_eout and the remote and direct fields below are stored as
                            // text values.
                            newContact["bridge_eout"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        // 遠隔用局番
                        case (byte)DBObj_Contact.remote_stn:
                            newContact["remote_stn"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        // 遠隔用ダイヤル
                        case (byte)DBObj_Contact.remote_dial:
                            newContact["remote_dial"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        // ダイレクト親局
                        case (byte)DBObj_Contact.direct_master:
                            newContact["direct_master"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        // ダイレクト用局番
                        case (byte)DBObj_Contact.direct_stn:
                            newContact["direct_stn"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        //  回線監視
                        case (byte)DBObj_Contact.network_surveillance:
                            // network_surveillance is a 16-bit number, while line_surveillance
                            // below is text.
                            newContact["network_surveillance"] = BitConverter.ToInt16(data[i], 0);
                            break;

                        // 回線監視グループ
                        case (byte)DBObj_Contact.line_surveillance:
                            newContact["line_surveillance"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        //  出力装置名
                        case (byte)DBObj_Contact.output_device:
                            // output_device is one byte.
                            newContact["output_device"] = data[i].ElementAt(0);
                            break;
                        default:
                            continue;
                    }
                }
            }
            // Commits the last Contact row.
            DB.Contact.Rows.Add(newContact);
        }

        // Equipment
        private void SetEquipment_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // 空行を用意
            DataRow newEquipment = DB.Equipment.NewRow();

            // Same separator scheme; no defaults are seeded.
            for (int i = 0; i < obj.Count; i++)
            {
                // オブジェクト区切りの場合は行データをテーブルに追加して次のデータ行の作成に入る
                // 初回区切りは無視する
                if (obj[i] == 0 && i > 0)
                {
                    // Commits the Equipment row.
                    DB.Equipment.Rows.Add(newEquipment);
                    newEquipment = DB.Equipment.NewRow();
                }
                else
                {

                    // A separator at index 0 reaches this switch as code 0.
                    switch (obj[i])
                    {
                        // システム名
                        case (byte)DBObj_Equipment.system_name:
                            newEquipment["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                            break;

                        // EX-ID
                        case (byte)DBObj_Equipment.ex_id:
                            // ex_id is a 16-bit value, as is id further down; the two are separate
                            // columns.
                            newEquipment["ex_id"] = BitConverter.ToInt16(data[i], 0);
                            break;

                        // PK
                        case (byte)DBObj_Equipment.pk:
                            newEquipment["pk"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                            break;

                        // 装置名称
                        case (byte)DBObj_Equipment.ex_name:
                            // The device name is decoded as Shift_JIS, like the paging zone name.
                            // Codes and addresses in this file are UTF-8.
                            newEquipment["ex_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                            break;

                        // 装置種別
                        case (byte)DBObj_Equipment.ex_type:
                            // ex_type is kept as text.
                            newEquipment["ex_type"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        // ローカルIPアドレス
                        case (byte)DBObj_Equipment.ip_address:
                            // Addresses are stored as the decoded text without any parsing or
                            // validation.
                            newEquipment["ip_address"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        // サブネットマスク
                        case (byte)DBObj_Equipment.subnet:
                            newEquipment["subnet"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        // デフォルトゲートウェイ
                        case (byte)DBObj_Equipment.gateway:
                            newEquipment["gateway"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        // WEBSポート
                        case (byte)DBObj_Equipment.webs_port:
                            // Port numbers are four-byte values read with ToInt32. On a
                            // little-endian host, {0x50, 0x00, 0x00, 0x00} gives 80, and a payload
                            // shorter than four bytes throws.
                            newEquipment["webs_port"] = BitConverter.ToInt32(data[i], 0);
                            break;

                        // TCPポート
                        case (byte)DBObj_Equipment.tcp_port:
                            newEquipment["tcp_port"] = BitConverter.ToInt32(data[i], 0);
                            break;

                        // UDPポート
                        case (byte)DBObj_Equipment.udp_port:
                            newEquipment["udp_port"] = BitConverter.ToInt32(data[i], 0);
                            break;

                        // マルチキャストポート
                        case (byte)DBObj_Equipment.multicast_port:
                            newEquipment["multicast_port"] = BitConverter.ToInt32(data[i], 0);
                            break;

                        // 対向IPアドレス
                        case (byte)DBObj_Equipment.wan_ip_addr:
                            // The peer address is stored as text, like the local one.
                            newEquipment["wan_ip_addr"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        // 対向WEBSポート
                        case (byte)DBObj_Equipment.wan_webs_port:
                            newEquipment["wan_webs_port"] = BitConverter.ToInt32(data[i], 0);
                            break;

                        // 対向TCPポート
                        case (byte)DBObj_Equipment.wan_tcp_port:
                            newEquipment["wan_tcp_port"] = BitConverter.ToInt32(data[i], 0);
                            break;

                        // 対向UDPポート
                        case (byte)DBObj_Equipment.wan_udp_port:
                            newEquipment["wan_udp_port"] = BitConverter.ToInt32(data[i], 0);
                            break;

                        // ネットワークNo.
                        case (byte)DBObj_Equipment.network_id:
                            // network_id is a 16-bit value.
                            newEquipment["network_id"] = BitConverter.ToInt16(data[i], 0);
                            break;

                        // 装置ID
                        case (byte)DBObj_Equipment.id:
                            newEquipment["id"] = BitConverter.ToInt16(data[i], 0);
                            break;

                        // FS
                        case (byte)DBObj_Equipment.fs:
                            // fs is one byte.
                            newEquipment["fs"] = data[i].ElementAt(0);
                            break;

                        // LEN
                        case (byte)DBObj_Equipment.len:
                            // len is a 16-bit value.
                            newEquipment["len"] = BitConverter.ToInt16(data[i], 0);
                            break;

                        // RANGE
                        case (byte)DBObj_Equipment.range:
                            // range is stored as text.
                            newEquipment["range"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        // BGM入力1 ～ 8
                        case (byte)DBObj_Equipment.bgm_input_no1:
                        case (byte)DBObj_Equipment.bgm_input_no2:
                        case (byte)DBObj_Equipment.bgm_input_no3:
                        case (byte)DBObj_Equipment.bgm_input_no4:
                        case (byte)DBObj_Equipment.bgm_input_no5:
                        case (byte)DBObj_Equipment.bgm_input_no6:
                        case (byte)DBObj_Equipment.bgm_input_no7:
                        case (byte)DBObj_Equipment.bgm_input_no8:
                            // Maps eight codes using base 0x16. Code 0x16 gives "bgm_input_no1",
                            // and 0x1D gives "bgm_input_no8"; each BGM input is stored as text.
                            string bgm = "bgm_input_no" + (obj[i] - 0x16 + 1).ToString();
                            newEquipment[bgm] = Encoding.UTF8.GetString(data[i]);
                            break;

                        // マルチキャスト受信
                        case (byte)DBObj_Equipment.is_receive_multicast:
                            // is_receive_multicast and is_connectable are decoded as UTF-8 text,
                            // not with ToBoolean, so each column gets the text the payload spells.
                            newEquipment["is_receive_multicast"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        // 接続対象
                        case (byte)DBObj_Equipment.is_connectable:
                            newEquipment["is_connectable"] = Encoding.UTF8.GetString(data[i]);
                            break;

                        default:
                            continue;
                    }
                }
            }
            // Commits the last Equipment row.
            DB.Equipment.Rows.Add(newEquipment);
        }

        // EquipmentPAGSetting
        private void SetEquipmentPagSetting_pi8(byte majorVersion, byte minorVersion, List<byte> obj, List<byte[]> data)
        {
            // 空行を用意
            DataRow newEqPagSet = DB.EquipmentPagSetting.NewRow();

            // Same separator scheme; no defaults are seeded.
            for (int i = 0; i < obj.Count; i++)
            {
                // オブジェクト区切りの場合は行データをテーブルに追加して次のデータ行の作成に入る
                // 初回区切りは無視する
                if (obj[i] == 0 && i > 0)
                {
                    // Commits the setting row.
                    DB.EquipmentPagSetting.Rows.Add(newEqPagSet);
                    newEqPagSet = DB.EquipmentPagSetting.NewRow();
                }
                else
                {
                    // A separator at index 0 reaches this switch as code 0.
                    switch (obj[i])
                    {
                        // システム名
                        case (byte)DBObj_EquipmentPagSetting.system_name:
                            newEqPagSet["system_name"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                            break;

                        // PK
                        case (byte)DBObj_EquipmentPagSetting.pk:
                            newEqPagSet["pk"] = Encoding.GetEncoding("Shift_JIS").GetString(data[i]);
                            break;

                        // ID
                        case (byte)DBObj_EquipmentPagSetting.id:
                            newEqPagSet["id"] = BitConverter.ToInt16(data[i], 0);
                            break;

                        // 放送欄No.
                        case (byte)DBObj_EquipmentPagSetting.pag_no:
                            // pag_no is a 16-bit value here.
                            newEqPagSet["pag_no"] = BitConverter.ToInt16(data[i], 0);
                            break;
                        // 回線利用1 ～ 回線利用16
                        case (byte)DBObj_EquipmentPagSetting.line1:
                        case (byte)DBObj_EquipmentPagSetting.line2:
                        case (byte)DBObj_EquipmentPagSetting.line3:
                        case (byte)DBObj_EquipmentPagSetting.line4:
                        case (byte)DBObj_EquipmentPagSetting.line5:
                        case (byte)DBObj_EquipmentPagSetting.line6:
                        case (byte)DBObj_EquipmentPagSetting.line7:
                        case (byte)DBObj_EquipmentPagSetting.line8:
                        case (byte)DBObj_EquipmentPagSetting.line9:
                        case (byte)DBObj_EquipmentPagSetting.line10:
                        case (byte)DBObj_EquipmentPagSetting.line11:
                        case (byte)DBObj_EquipmentPagSetting.line12:
                        case (byte)DBObj_EquipmentPagSetting.line13:
                        case (byte)DBObj_EquipmentPagSetting.line14:
                        case (byte)DBObj_EquipmentPagSetting.line15:
                        case (byte)DBObj_EquipmentPagSetting.line16:
                            // Maps sixteen codes using base 5. Code 5 gives "line1", and 20 (0x14)
                            // gives "line16", which leaves 0x15 for pa1 below.
                            string lineCol = "line" + (obj[i] - 5 + 1).ToString();
                            newEqPagSet[lineCol] = BitConverter.ToBoolean(data[i], 0);
                            break;

                        // PA利用1 ～ PA利用2
                        case (byte)DBObj_EquipmentPagSetting.pa1:
                        case (byte)DBObj_EquipmentPagSetting.pa2:
                            // Uses base 0x15: code 0x15 gives "pa1" and 0x16 gives "pa2", directly
                            // after line16.
                            string paCol = "pa" + (obj[i] - 0x15 + 1).ToString();
                            newEqPagSet[paCol] = BitConverter.ToBoolean(data[i], 0);
                            break;
                        // コンタクト利用1 ～ コンタクト利用16
                        case (byte)DBObj_EquipmentPagSetting.contact1:
                        case (byte)DBObj_EquipmentPagSetting.contact2:
                        case (byte)DBObj_EquipmentPagSetting.contact3:
                        case (byte)DBObj_EquipmentPagSetting.contact4:
                        case (byte)DBObj_EquipmentPagSetting.contact5:
                        case (byte)DBObj_EquipmentPagSetting.contact6:
                        case (byte)DBObj_EquipmentPagSetting.contact7:
                        case (byte)DBObj_EquipmentPagSetting.contact8:
                        case (byte)DBObj_EquipmentPagSetting.contact9:
                        case (byte)DBObj_EquipmentPagSetting.contact10:
                        case (byte)DBObj_EquipmentPagSetting.contact11:
                        case (byte)DBObj_EquipmentPagSetting.contact12:
                        case (byte)DBObj_EquipmentPagSetting.contact13:
                        case (byte)DBObj_EquipmentPagSetting.contact14:
                        case (byte)DBObj_EquipmentPagSetting.contact15:
                        case (byte)DBObj_EquipmentPagSetting.contact16:
                            // Uses base 0x17: code 0x17 gives "contact1" and 0x26 gives
                            // "contact16", directly after pa2. Each flag is true for a non-zero
                            // first byte.
                            string contactCol = "contact" + (obj[i] - 0x17 + 1).ToString();
                            newEqPagSet[contactCol] = BitConverter.ToBoolean(data[i], 0);
                            break;
                        default:
                            // Unknown codes and their payloads are skipped.
                            continue;
                    }
                }
            }
            // これがない場合は、最後の行にデータが追加されない
            DB.EquipmentPagSetting.Rows.Add(newEqPagSet);
        }
    }

}

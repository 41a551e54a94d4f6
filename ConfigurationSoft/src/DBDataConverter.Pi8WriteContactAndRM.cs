/*
 * Turns the rows of eleven configuration tables that belong to the current SystemName into flat
 * byte records for a .pi8 output, with one method per table. Each method filters its DataTable on
 * system_name, using EscapeFilterValue to build the filter, and orders the matches by pk. For
 * every row it writes a four-byte header that starts with the table number, then one tagged item
 * per column, each produced by the GetByteData overload that matches the value's cast type. All
 * records of a table are placed back to back in a MemoryStream and copied into one array, and a
 * table with no matching rows yields null instead of an empty array. The string overload of
 * GetByteData sets the item layout: table number, item number, a two-byte length with the high
 * byte first, then the Shift_JIS bytes.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using System.Linq;
namespace ConfigurationSoft
{
    partial class DBDataConverter
    {
        //AF/外部制御部
        private byte[]GetAFExternalCtrl_pi8()
        {
            // The filter compares system_name with SystemName inside single quotes, so the name
            // goes through EscapeFilterValue first. The second argument sorts the matches by pk,
            // and that sort fixes the order in which the records appear in the output; rows of
            // other systems never enter the result.
            DataRow[] dtRow = DB.AFExternalCtrl.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");

            // When no row matches, the method returns null rather than a zero-length array, so any
            // caller must test for null before writing or measuring the result.
            if (dtRow.Count() != 0)
            {
                byte[] buffer = null;
                // Every row of this table is appended to this one stream, with no row count and no
                // separator written between records.
                MemoryStream Memory = new MemoryStream();

                foreach (DataRow dr in dtRow)
                {
                    // Each record opens with four bytes: the table number, then three zero bytes.
                    // The other methods in this file use the same header layout with their own
                    // table numbers.
                    Memory.WriteByte((byte)DBTable.AFExternalCtrl);//テーブル
                    Memory.WriteByte(0);
                    Memory.WriteByte(0);
                    Memory.WriteByte(0);

                    // Columns are written in this fixed order, each as table number, item number
                    // and value. The pk is sent as text through the string overload. A DBNull read
                    // through ToString becomes an empty string, so it is written with a zero
                    // length instead of failing.
                    buffer = GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.system_name, dr["system_name"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.pk, dr["pk"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    // Each cast unboxes the stored value and picks the GetByteData overload.
                    // Unboxing needs the exact stored type, so a column here that holds an Int32
                    // or DBNull instead of an Int16 throws InvalidCastException and aborts the
                    // whole table.
                    buffer = GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.id, (Int16)dr["id"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.ch, (Byte)dr["ch"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    // Boolean columns go through their own overload; like the other casts, a
                    // DBNull in ext_timer_is_enable or ext_timer_is_enable_ctrl throws instead of
                    // being written.
                    buffer = GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.ext_timer_is_enable, (Boolean)dr["ext_timer_is_enable"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.ext_timer_sig_no, (Byte)dr["ext_timer_sig_no"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.ext_timer_is_enable_ctrl, (Boolean)dr["ext_timer_is_enable_ctrl"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    // The ten pag id columns are written in order 1 to 10. Each line pairs a
                    // DBObj_AFExternalCtrl item with the column of the same name, so adding or
                    // dropping one means editing both halves of that pair.
                    buffer = GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.ext_timer_pag_id1, (Int16)dr["ext_timer_pag_id1"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.ext_timer_pag_id2, (Int16)dr["ext_timer_pag_id2"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.ext_timer_pag_id3, (Int16)dr["ext_timer_pag_id3"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.ext_timer_pag_id4, (Int16)dr["ext_timer_pag_id4"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.ext_timer_pag_id5, (Int16)dr["ext_timer_pag_id5"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.ext_timer_pag_id6, (Int16)dr["ext_timer_pag_id6"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.ext_timer_pag_id7, (Int16)dr["ext_timer_pag_id7"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.ext_timer_pag_id8, (Int16)dr["ext_timer_pag_id8"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.ext_timer_pag_id9, (Int16)dr["ext_timer_pag_id9"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.AFExternalCtrl, (byte)DBObj_AFExternalCtrl.ext_timer_pag_id10, (Int16)dr["ext_timer_pag_id10"]);
                    Memory.Write(buffer, 0, buffer.Length);
                }

                buffer = null;

                // Rewinding to the start and reading the full length copies the concatenated
                // records of every row into a new array. A single Read is enough, because a
                // MemoryStream returns every requested byte it holds.
                buffer = new byte[Memory.Length];
                Memory.Seek(0, SeekOrigin.Begin);
                Memory.Read(buffer, 0, (int)Memory.Length);

                // Closing the stream only releases it; the array returned below is the separate
                // copy filled by the Read above.
                Memory.Close();
                return buffer;
            }
            else return null;
        }

        //AF/時刻イベント
        private byte[] GetTimeEvent_pi8()
        {
            // Rows of TimeEvent for the current SystemName, sorted by pk; the quote escaping keeps
            // a name that contains an apostrophe from breaking the filter expression.
            DataRow[] dtRow = DB.TimeEvent.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");

            // An empty selection returns null, the same as in the other methods, instead of a
            // header-only or empty buffer.
            if (dtRow.Count() != 0)
            {
                byte[] buffer = null;
                MemoryStream Memory = new MemoryStream();

                foreach (DataRow dr in dtRow)
                {
                    Memory.WriteByte((byte)DBTable.TimeEvent);//テーブル 
                    Memory.WriteByte(0);//項Ｎｏ
                    Memory.WriteByte(0);//ＤＢ追加時に使用しないのでアプリでは常に0を設定しておく
                    Memory.WriteByte(0);

                    // event_time, day_of_week and day are written as the text that ToString gives
                    // for the stored value. If one of these columns holds a non-string type, that
                    // type's ToString output is what gets encoded, and its Shift_JIS byte count
                    // sets the item length.
                    buffer = GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.system_name, dr["system_name"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.pk, dr["pk"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    // id and event_no are unboxed as Int16 and schedule_id as a single Byte; a
                    // stored value of any other type throws here.
                    buffer = GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.id, (Int16)dr["id"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.event_no, (Int16)dr["event_no"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.schedule_id, (Byte)dr["schedule_id"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.event_time, dr["event_time"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.day_of_week, dr["day_of_week"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.day, dr["day"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    // The ten event pag ids follow the day fields in order 1 to 10, so each
                    // TimeEvent record carries all ten whether or not they are used.
                    buffer = GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.event_pag_id1, (Int16)dr["event_pag_id1"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.event_pag_id2, (Int16)dr["event_pag_id2"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.event_pag_id3, (Int16)dr["event_pag_id3"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.event_pag_id4, (Int16)dr["event_pag_id4"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.event_pag_id5, (Int16)dr["event_pag_id5"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.event_pag_id6, (Int16)dr["event_pag_id6"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.event_pag_id7, (Int16)dr["event_pag_id7"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.event_pag_id8, (Int16)dr["event_pag_id8"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.event_pag_id9, (Int16)dr["event_pag_id9"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.event_pag_id10, (Int16)dr["event_pag_id10"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    // event_sig_no, is_enable_ctrl and schedule_name come after the pag ids, so
                    // schedule_name is the last item of each TimeEvent record.
                    buffer = GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.event_sig_no, (Byte)dr["event_sig_no"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.is_enable_ctrl, (Boolean)dr["is_enable_ctrl"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.TimeEvent, (byte)DBObj_TimeEvent.schedule_name, dr["schedule_name"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                }

                buffer = null;

                // Copies the whole stream, that is the records of every selected row, into the
                // array that is returned.
                buffer = new byte[Memory.Length];
                Memory.Seek(0, SeekOrigin.Begin);
                Memory.Read(buffer, 0, (int)Memory.Length);

                Memory.Close();
                return buffer;
            }
            else return null;
        }

        //AF/音声モジュール
        private byte[] GetAudioMI_pi8()
        {
            // Rows of AudioMI for the current system, ordered by pk so the records come out in key
            // order.
            DataRow[] dtRow = DB.AudioMI.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");

            // No matching rows gives null; otherwise the buffer below holds at least one complete
            // record.
            if (dtRow.Count() != 0)
            {
                byte[] buffer = null;
                MemoryStream Memory = new MemoryStream();

                foreach (DataRow dr in dtRow)
                {
                    // Record header as a worked case: if the table number were 7, a row whose
                    // system_name is "S" starts with 07 00 00 00, and its first item is 07, the
                    // system_name item number, 00 01, then the byte for S.
                    Memory.WriteByte((byte)DBTable.AudioMI);//テーブル 
                    Memory.WriteByte(0);//項Ｎｏ
                    Memory.WriteByte(0);//ＤＢ追加時に使用しないのでアプリでは常に0を設定しておく
                    Memory.WriteByte(0);

                    buffer = GetByteData((byte)DBTable.AudioMI, (byte)DBObj_AudioMI.system_name, dr["system_name"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.AudioMI, (byte)DBObj_AudioMI.pk, dr["pk"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    // The types here are mixed: id, pag_id and access are unboxed as Int16, ch and
                    // the level columns as Byte. Each must match the stored type exactly, or the
                    // cast throws.
                    buffer = GetByteData((byte)DBTable.AudioMI, (byte)DBObj_AudioMI.id, (Int16)dr["id"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.AudioMI, (byte)DBObj_AudioMI.ch, (Byte)dr["ch"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    // The two audio mode columns, line_attr and line_start, are sent as text, so
                    // their item lengths vary with the stored strings.
                    buffer = GetByteData((byte)DBTable.AudioMI, (byte)DBObj_AudioMI.audio_in_mode, dr["audio_in_mode"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.AudioMI, (byte)DBObj_AudioMI.audio_out_mode, dr["audio_out_mode"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.AudioMI, (byte)DBObj_AudioMI.pag_id, (Int16)dr["pag_id"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.AudioMI, (byte)DBObj_AudioMI.line_attr, dr["line_attr"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.AudioMI, (byte)DBObj_AudioMI.line_start, dr["line_start"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.AudioMI, (byte)DBObj_AudioMI.input_level, (Byte)dr["input_level"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.AudioMI, (byte)DBObj_AudioMI.output_level, (Byte)dr["output_level"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.AudioMI, (byte)DBObj_AudioMI.access, (Int16)dr["access"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    // block_gr_no is the last item of each AudioMI record and is unboxed as a
                    // Byte.
                    buffer = GetByteData((byte)DBTable.AudioMI, (byte)DBObj_AudioMI.block_gr_no, (Byte)dr["block_gr_no"]);
                    Memory.Write(buffer, 0, buffer.Length);
                }

                buffer = null;

                // Gathers every AudioMI record into one array after the loop has finished.
                buffer = new byte[Memory.Length];
                Memory.Seek(0, SeekOrigin.Begin);
                Memory.Read(buffer, 0, (int)Memory.Length);

                Memory.Close();
                return buffer;
            }
            else return null;
        }

        //AF/着信観察
        private byte[] GetCO_pi8()
        {
            // Rows of CO for the current system, sorted by pk.
            DataRow[] dtRow = DB.CO.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");

            if (dtRow.Count() != 0)
            {
                byte[] buffer = null;
                MemoryStream Memory = new MemoryStream();

                foreach (DataRow dr in dtRow)
                {
                    Memory.WriteByte((byte)DBTable.CO);//テーブル 
                    Memory.WriteByte(0);//項Ｎｏ
                    Memory.WriteByte(0);//ＤＢ追加時に使用しないのでアプリでは常に0を設定しておく
                    Memory.WriteByte(0);

                    // system_name and pk lead each CO record, as in every table here; the
                    // remaining items follow in the column order written below.
                    buffer = GetByteData((byte)DBTable.CO, (byte)DBObj_CO.system_name, dr["system_name"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.CO, (byte)DBObj_CO.pk, dr["pk"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.CO, (byte)DBObj_CO.id, (Int16)dr["id"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.CO, (byte)DBObj_CO.audio_in_mode, dr["audio_in_mode"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.CO, (byte)DBObj_CO.audio_out_mode, dr["audio_out_mode"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    // co_name is text, while co_line_time and co_line_mon_time that follow are
                    // single bytes; an overflow cannot happen here, because the value is unboxed
                    // rather than converted.
                    buffer = GetByteData((byte)DBTable.CO, (byte)DBObj_CO.co_name, dr["co_name"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.CO, (byte)DBObj_CO.co_line_time, (Byte)dr["co_line_time"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.CO, (byte)DBObj_CO.co_line_mon_time, (Byte)dr["co_line_mon_time"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    // The flags is_enable_co_call, is_enable_did, is_enable_dil and
                    // is_enable_co_passwd use the Boolean overload; a DBNull flag throws on the
                    // cast.
                    buffer = GetByteData((byte)DBTable.CO, (byte)DBObj_CO.is_enable_co_call, (Boolean)dr["is_enable_co_call"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.CO, (byte)DBObj_CO.co_access, (Int16)dr["co_access"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    // xfer_telephone is written as text through ToString, so an empty or DBNull
                    // value becomes a zero-length item.
                    buffer = GetByteData((byte)DBTable.CO, (byte)DBObj_CO.xfer_telephone, dr["xfer_telephone"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.CO, (byte)DBObj_CO.is_enable_did, (Boolean)dr["is_enable_did"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.CO, (byte)DBObj_CO.is_enable_dil, (Boolean)dr["is_enable_dil"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    // The representative station and the three member stations are all text items,
                    // written in fixed order 1 to 3 after the representative.
                    buffer = GetByteData((byte)DBTable.CO, (byte)DBObj_CO.dil_representative_sta, dr["dil_representative_sta"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.CO, (byte)DBObj_CO.dil_member_sta1, dr["dil_member_sta1"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.CO, (byte)DBObj_CO.dil_member_sta2, dr["dil_member_sta2"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.CO, (byte)DBObj_CO.dil_member_sta3, dr["dil_member_sta3"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.CO, (byte)DBObj_CO.is_enable_co_passwd, (Boolean)dr["is_enable_co_passwd"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    // calling_no is the last item of each CO record.
                    buffer = GetByteData((byte)DBTable.CO, (byte)DBObj_CO.calling_no, dr["calling_no"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                }

                buffer = null;

                // Copies the concatenated CO records into the returned array.
                buffer = new byte[Memory.Length];
                Memory.Seek(0, SeekOrigin.Begin);
                Memory.Read(buffer, 0, (int)Memory.Length);

                Memory.Close();
                return buffer;
            }
            else return null;
        }

        //AF/接触
        private byte[] GetContact_pi8()
        {
            // Rows of Contact for the current system, ordered by pk.
            DataRow[] dtRow = DB.Contact.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");

            if (dtRow.Count() != 0)
            {
                byte[] buffer = null;
                MemoryStream Memory = new MemoryStream();

                foreach (DataRow dr in dtRow)
                {
                    Memory.WriteByte((byte)DBTable.Contact);//テーブル 
                    Memory.WriteByte(0);//項Ｎｏ
                    Memory.WriteByte(0);//ＤＢ追加時に使用しないのでアプリでは常に0を設定しておく
                    Memory.WriteByte(0);

                    // Each Contact record starts, like the others, with the system_name and pk
                    // text items after the four-byte header.
                    buffer = GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.system_name, dr["system_name"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.pk, dr["pk"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.id, (Int16)dr["id"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.ch, (Byte)dr["ch"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.ein_mode, dr["ein_mode"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    // operation_number is one of the few values in this file unboxed as Int32, so
                    // it uses a different overload from the Int16 ids; the stored value must be an
                    // Int32 exactly.
                    buffer = GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.operation_number, (Int32)dr["operation_number"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    // The item constant blick_gr_no is paired with the block_gr_no column.
                    // Renaming either side means updating this pair together, because the item
                    // number and the column are looked up separately.
                    buffer = GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.blick_gr_no, (Byte)dr["block_gr_no"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    // input_signal_no is read as text, unlike pag_id on the next call, which must
                    // be an Int16.
                    buffer = GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.input_signal_no, dr["input_signal_no"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.pag_id, (Int16)dr["pag_id"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    // The bridge, remote and direct fields are text items, so each one's length is
                    // its Shift_JIS byte count and an empty value becomes a zero-length item.
                    buffer = GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.bridge_eout, dr["bridge_eout"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.remote_stn, dr["remote_stn"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.remote_dial, dr["remote_dial"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.direct_master, dr["direct_master"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.direct_stn, dr["direct_stn"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    // network_surveillance is numeric (Int16) and line_surveillance is text, even
                    // though the two are written next to each other.
                    buffer = GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.network_surveillance, (Int16)dr["network_surveillance"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.line_surveillance, dr["line_surveillance"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    // output_device, a single byte, closes each Contact record.
                    buffer = GetByteData((byte)DBTable.Contact, (byte)DBObj_Contact.output_device, (Byte)dr["output_device"]);
                    Memory.Write(buffer, 0, buffer.Length);
                }

                buffer = null;

                // Copies every Contact record into one array.
                buffer = new byte[Memory.Length];
                Memory.Seek(0, SeekOrigin.Begin);
                Memory.Read(buffer, 0, (int)Memory.Length);

                Memory.Close();
                return buffer;
            }
            else return null;
        }

        //AF/転送
        private byte[] GetTransfer_pi8()
        {
            // Rows of Transfer for the current system, sorted by pk.
            DataRow[] dtRow = DB.Transfer.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");

            // Returns null when the system has no transfer rows.
            if (dtRow.Count() != 0)
            {
                byte[] buffer = null;
                MemoryStream Memory = new MemoryStream();

                foreach (DataRow dr in dtRow)
                {
                    Memory.WriteByte((byte)DBTable.Transfer);//テーブル 
                    Memory.WriteByte(0);//項Ｎｏ
                    Memory.WriteByte(0);//ＤＢ追加時に使用しないのでアプリでは常に0を設定しておく
                    Memory.WriteByte(0);

                    buffer = GetByteData((byte)DBTable.Transfer, (byte)DBObj_Transfer.system_name, dr["system_name"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.Transfer, (byte)DBObj_Transfer.pk, dr["pk"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.Transfer, (byte)DBObj_Transfer.id, (Int16)dr["id"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    // line_no is unboxed as a single Byte, so its stored type must be Byte.
                    buffer = GetByteData((byte)DBTable.Transfer, (byte)DBObj_Transfer.line_no, (Byte)dr["line_no"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    // The four transfer settings xfer_abs, xfer_time, xfer_noans and xfer_busy are
                    // all text items, in this order.
                    buffer = GetByteData((byte)DBTable.Transfer, (byte)DBObj_Transfer.xfer_abs, dr["xfer_abs"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.Transfer, (byte)DBObj_Transfer.xfer_time, dr["xfer_time"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.Transfer, (byte)DBObj_Transfer.xfer_noans, dr["xfer_noans"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.Transfer, (byte)DBObj_Transfer.xfer_busy, dr["xfer_busy"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                }

                buffer = null;

                // Gathers all Transfer records into the returned array.
                buffer = new byte[Memory.Length];
                Memory.Seek(0, SeekOrigin.Begin);
                Memory.Read(buffer, 0, (int)Memory.Length);

                Memory.Close();
                return buffer;
            }
            else return null;
        }

        //AF/モニター群
        private byte[] GetScanMonitorGroup_pi8()
        {
            // Rows of ScanMonitorGroup for the current system, ordered by pk.
            DataRow[] dtRow = DB.ScanMonitorGroup.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");

            // An empty selection returns null rather than an empty buffer.
            if (dtRow.Count() != 0)
            {
                byte[] buffer = null;
                MemoryStream Memory = new MemoryStream();

                foreach (DataRow dr in dtRow)
                {
                    Memory.WriteByte((byte)DBTable.ScanMonitorGroup);//テーブル 
                    Memory.WriteByte(0);//項Ｎｏ
                    Memory.WriteByte(0);//ＤＢ追加時に使用しないのでアプリでは常に0を設定しておく
                    Memory.WriteByte(0);

                    buffer = GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.system_name, dr["system_name"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.pk, dr["pk"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.id, (Int16)dr["id"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    // line_no and group_no are both single bytes, unboxed from their stored
                    // values.
                    buffer = GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.line_no, (Byte)dr["line_no"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.group_no, (Byte)dr["group_no"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    // Sixteen station columns follow, always in order 1 to 16. Worked case: if all
                    // sixteen are empty, each becomes a four-byte item (table, item, 00 00), which
                    // adds 64 bytes to the record.
                    buffer = GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta1, dr["mon_grp_sta1"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta2, dr["mon_grp_sta2"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta3, dr["mon_grp_sta3"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta4, dr["mon_grp_sta4"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta5, dr["mon_grp_sta5"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta6, dr["mon_grp_sta6"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta7, dr["mon_grp_sta7"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta8, dr["mon_grp_sta8"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta9, dr["mon_grp_sta9"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta10, dr["mon_grp_sta10"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta11, dr["mon_grp_sta11"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta12, dr["mon_grp_sta12"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta13, dr["mon_grp_sta13"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta14, dr["mon_grp_sta14"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta15, dr["mon_grp_sta15"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.ScanMonitorGroup, (byte)DBObj_ScanMonitorGroup.mon_grp_sta16, dr["mon_grp_sta16"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                }

                buffer = null;

                // Copies the concatenated ScanMonitorGroup records into one array.
                buffer = new byte[Memory.Length];
                Memory.Seek(0, SeekOrigin.Begin);
                Memory.Read(buffer, 0, (int)Memory.Length);

                Memory.Close();
                return buffer;
            }
            else return null;
        }

        //AF/音声トリガ
        private byte[] GetAudioTrigger_pi8()
        {
            // Rows of AudioTrigger for the current system, ordered by pk.
            DataRow[] dtRow = DB.AudioTrigger.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");

            // With no rows, null is returned.
            if (dtRow.Count() != 0)
            {
                byte[] buffer = null;
                MemoryStream Memory = new MemoryStream();

                foreach (DataRow dr in dtRow)
                {
                    Memory.WriteByte((byte)DBTable.AudioTrigger);//テーブル 
                    Memory.WriteByte(0);//項Ｎｏ
                    Memory.WriteByte(0);//ＤＢ追加時に使用しないのでアプリでは常に0を設定しておく
                    Memory.WriteByte(0);

                    buffer = GetByteData((byte)DBTable.AudioTrigger, (byte)DBObj_AudioTrigger.system_name, dr["system_name"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.AudioTrigger, (byte)DBObj_AudioTrigger.pk, dr["pk"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.AudioTrigger, (byte)DBObj_AudioTrigger.id, (Int16)dr["id"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.AudioTrigger, (byte)DBObj_AudioTrigger.line_no, (Byte)dr["line_no"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    // is_enable_trigger uses the Boolean overload, and trigger_mode after it is
                    // text.
                    buffer = GetByteData((byte)DBTable.AudioTrigger, (byte)DBObj_AudioTrigger.is_enable_trigger, (Boolean)dr["is_enable_trigger"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.AudioTrigger, (byte)DBObj_AudioTrigger.trigger_mode, dr["trigger_mode"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    // trigger_eout_id is sent as text through ToString, unlike the other id
                    // columns, which are unboxed as Int16.
                    buffer = GetByteData((byte)DBTable.AudioTrigger, (byte)DBObj_AudioTrigger.trigger_eout_id, dr["trigger_eout_id"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    // trigger_detect is a Byte, while duration, level, audio duration and
                    // sensitivity that follow are all Int16, in this fixed order.
                    buffer = GetByteData((byte)DBTable.AudioTrigger, (byte)DBObj_AudioTrigger.trigger_detect, (Byte)dr["trigger_detect"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.AudioTrigger, (byte)DBObj_AudioTrigger.trigger_duration, (Int16)dr["trigger_duration"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.AudioTrigger, (byte)DBObj_AudioTrigger.trigger_level, (Int16)dr["trigger_level"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.AudioTrigger, (byte)DBObj_AudioTrigger.trigger_audio_duration, (Int16)dr["trigger_audio_duration"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.AudioTrigger, (byte)DBObj_AudioTrigger.trigger_sensitivity, (Int16)dr["trigger_sensitivity"]);
                    Memory.Write(buffer, 0, buffer.Length);
                }

                buffer = null;

                // Copies all AudioTrigger records into the returned array.
                buffer = new byte[Memory.Length];
                Memory.Seek(0, SeekOrigin.Begin);
                Memory.Read(buffer, 0, (int)Memory.Length);

                Memory.Close();
                return buffer;
            }
            else return null;
        }

        //外部システム設定/外部システム情報
        private byte[] GetExtSysInfo_pi8()
        {
            // The filter has no spaces around the equals sign; DataTable expression syntax treats
            // it the same as the spaced form used elsewhere. Matches are sorted by pk.
            DataRow[] dtRow = DB.ExtSysInfo.Select("system_name='" + EscapeFilterValue(SystemName) + "'", "pk");

            // Returns null when there is nothing to write for this system, as the other methods
            // do.
            if (dtRow != null && dtRow.Count() != 0)
            {
                byte[] buffer = null;
                MemoryStream Memory = new MemoryStream();

                foreach (DataRow dr in dtRow)
                {
                    Memory.WriteByte((byte)DBTable.ExtSysInfo);//テーブル 
                    Memory.WriteByte(0);//項Ｎｏ
                    Memory.WriteByte(0);//ＤＢ追加時に使用しないのでアプリでは常に0を設定しておく
                    Memory.WriteByte(0);

                    buffer = GetByteData((byte)DBTable.ExtSysInfo, (byte)DBObj_ExtSysInfo.system_name, dr["system_name"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.ExtSysInfo, (byte)DBObj_ExtSysInfo.pk, dr["pk"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    // id, ext_sys_id, slot_eq_id and slot_no are all unboxed as Int16, while mode
                    // between them is text.
                    buffer = GetByteData((byte)DBTable.ExtSysInfo, (byte)DBObj_ExtSysInfo.id, (Int16)dr["id"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.ExtSysInfo, (byte)DBObj_ExtSysInfo.mode, dr["mode"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.ExtSysInfo, (byte)DBObj_ExtSysInfo.ext_sys_id, (Int16)dr["ext_sys_id"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.ExtSysInfo, (byte)DBObj_ExtSysInfo.slot_eq_id, (Int16)dr["slot_eq_id"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.ExtSysInfo, (byte)DBObj_ExtSysInfo.slot_no, (Int16)dr["slot_no"]);
                    Memory.Write(buffer, 0, buffer.Length);
                }

                buffer = null;

                // Copies all ExtSysInfo records into one array.
                buffer = new byte[Memory.Length];
                Memory.Seek(0, SeekOrigin.Begin);
                Memory.Read(buffer, 0, (int)Memory.Length);

                Memory.Close();
                return buffer;
            }
            else return null;
        }

        //外部システム設定/ＲＭ機能キー
        private byte[] GetRMFuncKey_pi8()
        {
            // Rows of RMFuncKey for the current system, ordered by pk.
            DataRow[] dtRow = DB.RMFuncKey.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");

            // Null is returned when the system has no function key rows.
            if (dtRow.Count() != 0)
            {
                byte[] buffer = null;
                MemoryStream Memory = new MemoryStream();

                foreach (DataRow dr in dtRow)
                {
                    Memory.WriteByte((byte)DBTable.RMFuncKey);//テーブル 
                    Memory.WriteByte(0);//項Ｎｏ
                    Memory.WriteByte(0);//ＤＢ追加時に使用しないのでアプリでは常に0を設定しておく
                    Memory.WriteByte(0);

                    buffer = GetByteData((byte)DBTable.RMFuncKey, (byte)DBObj_RMFuncKey.system_name, dr["system_name"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.RMFuncKey, (byte)DBObj_RMFuncKey.pk, dr["pk"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.RMFuncKey, (byte)DBObj_RMFuncKey.id, (Int16)dr["id"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    // key_no is an Int16 and identifies the key within the record, after the id.
                    buffer = GetByteData((byte)DBTable.RMFuncKey, (byte)DBObj_RMFuncKey.key_no, (Int16)dr["key_no"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    // Each key carries two mode/value pairs written as pair 1 then pair 2: a Byte
                    // mode followed by its value as text. An empty value becomes a zero-length
                    // item.
                    buffer = GetByteData((byte)DBTable.RMFuncKey, (byte)DBObj_RMFuncKey.mode1, (Byte)dr["mode1"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.RMFuncKey, (byte)DBObj_RMFuncKey.value1, dr["value1"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.RMFuncKey, (byte)DBObj_RMFuncKey.mode2, (Byte)dr["mode2"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.RMFuncKey, (byte)DBObj_RMFuncKey.value2, dr["value2"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                }

                buffer = null;

                // Gathers every RMFuncKey record into the returned array.
                buffer = new byte[Memory.Length];
                Memory.Seek(0, SeekOrigin.Begin);
                Memory.Read(buffer, 0, (int)Memory.Length);

                Memory.Close();
                return buffer;
            }
            else return null;
        }

    
        //外部システム設定/ＲＭパターン
        private byte[] GetRMPattern_pi8()
        {
            // Rows of RMPattern for the current system, sorted by pk.
            DataRow[] dtRow = DB.RMPattern.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "pk");

            // Returns null when there is no pattern row for this system.
            if (dtRow != null && dtRow.Count() != 0)
            {
                byte[] buffer = null;
                MemoryStream Memory = new MemoryStream();

                foreach (DataRow dr in dtRow)
                {
                    Memory.WriteByte((byte)DBTable.RMPattern);//テーブル 
                    Memory.WriteByte(0);//項Ｎｏ
                    Memory.WriteByte(0);//ＤＢ追加時に使用しないのでアプリでは常に0を設定しておく
                    Memory.WriteByte(0);

                    buffer = GetByteData((byte)DBTable.RMPattern, (byte)DBObj_RMPattern.system_name, dr["system_name"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.RMPattern, (byte)DBObj_RMPattern.pk, dr["pk"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.RMPattern, (byte)DBObj_RMPattern.id, (Int16)dr["id"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    // type is text. pattern_no and ext_pattern_id are unboxed as Int32, and
                    // ext_sys_id between them as Int16, so each column must hold exactly that
                    // type.
                    buffer = GetByteData((byte)DBTable.RMPattern, (byte)DBObj_RMPattern.type, dr["type"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.RMPattern, (byte)DBObj_RMPattern.pattern_no, (Int32)dr["pattern_no"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.RMPattern, (byte)DBObj_RMPattern.ext_sys_id, (Int16)dr["ext_sys_id"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    buffer = GetByteData((byte)DBTable.RMPattern, (byte)DBObj_RMPattern.ext_pattern_id, (Int32)dr["ext_pattern_id"]);
                    Memory.Write(buffer, 0, buffer.Length);
                    // value, written as text, is the final item of each RMPattern record.
                    buffer = GetByteData((byte)DBTable.RMPattern, (byte)DBObj_RMPattern.value, dr["value"].ToString());
                    Memory.Write(buffer, 0, buffer.Length);
                }

                buffer = null;

                // Copies the concatenated RMPattern records into one array.
                buffer = new byte[Memory.Length];
                Memory.Seek(0, SeekOrigin.Begin);
                Memory.Read(buffer, 0, (int)Memory.Length);

                Memory.Close();
                return buffer;
            }
            else return null;
        }

        /// <summary>
        /// Doubles every single quote, so the name stays one string literal inside the quoted
        /// filter expression. For example, A'B becomes A''B, which DataTable.Select reads back as
        /// A'B.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            // A null input returns null. When the callers concatenate it into their filters, it
            // contributes nothing between the quotes.
            return value == null ? null : value.Replace("'", "''");
        }
   

        #region //共通for“.pi8”begin
        /// <summary>
        /// Encodes one text item as table number, item number, a two-byte length and the Shift_JIS
        /// bytes. The value3 text may be null, and the result is a new array the caller appends to
        /// its record stream.
        /// </summary>
        private byte[] GetByteData(byte value1,byte value2, string value3)
        {
            byte[] bResult = null;
            // Scratch array for the two length bytes, filled below with the high byte first.
            byte[] buffer = new byte[2];

            MemoryStream Memory = new MemoryStream();

            //Table NO,項目No
            Memory.WriteByte(value1);
            // Every item starts with the table number and item number, which are the first two
            // arguments written unchanged.
            Memory.WriteByte(value2);
 
            // A non-null string gets a length and a body; null takes the else branch below.
            if (value3 != null)
            {
                // The length counts Shift_JIS bytes, not characters. Worked case: for table 5,
                // item 3 and "AB", the item is 05 03 00 02 41 42, while a single kanji character
                // encodes to two bytes, giving a length of 2.
                bResult = Encoding.GetEncoding("Shift_JIS").GetBytes(value3);
                // The length is the byte count of the Shift_JIS text, split high byte first. For
                // example, a length of 300 is written as 0x01 0x2C. Lengths from 65536 up wrap,
                // because only the low 16 bits are kept.
                buffer[0] = (byte)(bResult.Length / 256);
                buffer[1] = (byte)(bResult.Length % 256);
                Memory.WriteByte(buffer[0]);
                Memory.WriteByte(buffer[1]);
                // The encoded text follows the two length bytes directly, with no terminator or
                // padding.
                Memory.Write(bResult, 0, bResult.Length);
            }
            else
            {
                // A null value writes a zero length and no body. That gives exactly the same bytes
                // as an empty string, for example 05 03 00 00 for table 5, item 3, so the two
                // cases cannot be told apart in the output.
                Memory.WriteByte(0);
                Memory.WriteByte(0);
            }

            bResult = null;

            // The item's total size is four bytes plus the text's byte count, and all of it is
            // copied out of the stream here.
            bResult = new byte[Memory.Length];
            Memory.Seek(0, System.IO.SeekOrigin.Begin);
            Memory.Read(bResult, 0, (int)Memory.Length);

            // Closing only releases the stream; the bytes already copied into bResult remain valid
            // for the caller.
            Memory.Close();

            return bResult;
        }
        #endregion //共通for“.pi8”end
    }
}

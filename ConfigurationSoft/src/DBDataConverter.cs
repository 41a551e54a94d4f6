/*
 * Turns one system's rows in a ConfigDataSet into a single byte array. GetPI8File writes a 32-byte
 * header that holds a creation-time text, then calls one reader per table in a fixed order and
 * appends each non-null array it gets back. Each reader filters its table through
 * GetSystemNameFilter, and most also sort by pk. For each row it writes a four-byte record marker
 * and then one GetByteData chunk per column, keyed by the table id and a field tag. The only
 * shared state is the DataSet and the system name, and both are set in the constructor before any
 * export runs.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows;

namespace ConfigurationSoft 
{
    /// <summary>
    /// DBデータを各ファイル形式へ変換するためのクラス
    /// </summary>
    partial class DBDataConverter 
    {
        #region 定数
        /// <summary>
        /// マスター機器定義できる一斉・個別放送装置の最大数
        /// </summary>
        private const int MaxEquipmentSize = 192;
        /// <summary>
        /// 最大一斉放送ゾーン数
        /// </summary>
        private const short MaxPagingSize = 192;
        /// <summary>
        /// 機器毎の最大サーチモニター入力数
        /// </summary>
        private const byte MaxScanMonitorGroupSize = 4;
        /// <summary>
        /// 放送装置毎の最大回線数
        /// </summary>
        private const byte MaxLineSize = 16;
        /// <summary>
        /// 放送装置毎の最大AF BGM入力数
        /// </summary>
        private const byte MaxAudioInput = 2;
        /// <summary>
        /// 最大グループ数
        /// </summary>
        private const byte MaxGroupSize = 31;

        #endregion

        #region プロパティ
        /// <summary>
        /// System whose rows are exported. Every table is filtered on its system_name column with
        /// this value through GetSystemNameFilter.
        /// </summary>
        private string SystemName
        {
            // Every call to GetSystemNameFilter reads this property again, so each table query in
            // one GetPI8File run uses the value it holds at that moment. In the shown code only
            // the constructor assigns it.
            get;
            // The whole property is private, so a converter keeps the system name it was built
            // with unless code inside this class changes it. Exporting another system takes
            // another converter.
            set;
        }
        /// <summary>
        /// 接続しているDB
        /// </summary>
        public ConfigDataSet DB { private get; set; }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DBDataConverter(ConfigDataSet db, string systemName)
        {
            // Every section reader reads from this DataSet, so it must be set before GetPI8File is
            // called.
            DB = db;
            // The name is stored exactly as given and may hold quotes or be null. Escaping for the
            // filter expression is done on each use in GetSystemNameFilter, not here.
            this.SystemName = systemName;
        }

        #endregion


        #region インポートエクスポート
        /// <summary>
        /// システム名で絞り込む条件式を作成
        /// </summary>
        private string GetSystemNameFilter()
        {
            // Builds the DataTable.Select expression that keeps only rows of this converter's
            // system. Single quotes are doubled so a name like O'Neil stays one string literal
            // inside the expression instead of ending it early. A null name is treated as an empty
            // one, so the filter is always well formed.
            return "system_name = '" + (this.SystemName ?? string.Empty).Replace("'", "''") + "'";
        }

        /// <summary>
        /// pi8ファイルで出力する形式に変換
        /// </summary>
        public byte[] GetPI8File()
        {
            //十分なデータがなければ、処理を終了する。
            if ((DB.SystemInfo.Select(GetSystemNameFilter())).Length == 0)
            {
                // No SystemInfo row for this system means no file at all: the caller gets null,
                // not a file holding only a header.
                return null;
            }

            // bKind is used for three jobs in turn: first the UTF-8 creation-time text, then each
            // section's bytes as they are appended, and last the finished file copied out of the
            // stream.
            byte[] bKind = null; //対象データ種類
            // The MemoryStream grows as sections are written, so the file size never has to be
            // worked out in advance. The total is known only after the last section has been
            // appended.
            System.IO.MemoryStream stream = new System.IO.MemoryStream();


            // The file starts with a fixed 32-byte header. Bytes 0 and 1 are set below, bytes 8 to
            // 31 hold the creation time, and the rest stays zero.
            byte[] bHeader = new byte[32]; //ヘッダー情報

            // All 32 header bytes start at zero, so offsets 2 to 7, and any offsets beyond the end
            // of the creation-time text, are zero in the written file.
            for (int i = 0; i < 32; i++)
            {
                bHeader[i] = 0x00;
            }

            //id = 1のものはシステム制御器情報
            bHeader[0x00] = 0x01;
            // The first two header bytes are fixed values written for every file.
            bHeader[0x01] = 0x03;

            //作成日
            bKind = System.Text.Encoding.UTF8.GetBytes(System.DateTime.Now.ToString());
            // The creation time is taken from DateTime.Now.ToString(), so its text follows the
            // current culture, and its length depends on that culture.
            for (int i = 0; i < bKind.Length; i++)
            {
                // At most 24 bytes fit after offset 8 in the 32-byte header, so longer text is
                // cut. The cut counts bytes, not characters, so a multi-byte UTF-8 character at
                // the end can be split.
                if (i >= 24)
                {
                    // For example, a 19-byte ASCII time text fills offsets 8 to 26 and leaves 27
                    // to 31 at zero. A 30-byte text stops after its first 24 bytes, at offset 31.
                    break;
                }
                // Text byte i goes to header offset i + 8, so byte 0 lands at offset 8 and byte 23
                // at offset 31, the last byte of the header.
                bHeader[i + 8] = bKind[i];
            }

            // The header is always written first, at offset 0, before any section.
            stream.Write(bHeader, 0, bHeader.Length);

            //各テーブルの値をバイトデータで格納
            if ((bKind = GetSystemInfo_pi8()) != null)
            {
                // Sections are appended in this fixed order: system info, paging, group links,
                // paging links, equipment, functions, then the remaining tables. A method that
                // returns null leaves its section out entirely, and the following sections move up
                // in the file.
                stream.Write(bKind, 0, bKind.Length);
            }
            // Paging comes straight after system info. If it returns null, the group link records
            // follow system info directly, with no empty marker left between them.
            if ((bKind = GetPaging_pi8()) != null)
            {
                stream.Write(bKind, 0, bKind.Length);
            }
            // The group link records come next. Each row carries its own record marker, so the
            // rows sit back to back with no separator.
            if ((bKind = GetBlockingGroup_pi8()) != null)
            {
                stream.Write(bKind, 0, bKind.Length);
            }
            // The paging link records always follow the group link records, because these calls
            // run in a fixed sequence.
            if ((bKind = GetBlockingPaging_pi8()) != null)
            {
                stream.Write(bKind, 0, bKind.Length);
            }
            // Equipment records come after both link sections. Moving this call would move the
            // equipment records within the file.
            if ((bKind = GetEquipment_pi8()) != null)
            {
                stream.Write(bKind, 0, bKind.Length);
            }
            // Function records follow equipment. Every later section is appended the same way, in
            // the position this sequence fixes.
            if ((bKind = GetFunc_pi8()) != null)
            {
                stream.Write(bKind, 0, bKind.Length);
            }
            // Each call replaces bKind with its own result, so besides the stream only the current
            // section's array is held at a time.
            if ((bKind = GetSamplingAdjust_pi8()) != null)
            {
                stream.Write(bKind, 0, bKind.Length);
            }

            if ((bKind = GetEquipmentPagSetting_pi8()) != null)
            {
                stream.Write(bKind, 0, bKind.Length);
            }
            // A null result here only drops this section. Everything appended after it still
            // follows in sequence.
            if ((bKind = GetStation_pi8()) != null)
            {
                stream.Write(bKind, 0, bKind.Length);
            }
            if ((bKind = GetAF_pi8()) != null)
            {
                stream.Write(bKind, 0, bKind.Length);
            }
            if ((bKind = GetAFExternalCtrl_pi8()) != null)
            {
                stream.Write(bKind, 0, bKind.Length);
            }
            if ((bKind = GetTimeEvent_pi8()) != null)
            {
                stream.Write(bKind, 0, bKind.Length);
            }
            if ((bKind = GetAudioMI_pi8()) != null)
            {
                stream.Write(bKind, 0, bKind.Length);
            }
            if ((bKind = GetCO_pi8()) != null)
            {
                stream.Write(bKind, 0, bKind.Length);
            }
            if ((bKind = GetContact_pi8()) != null)
            {
                stream.Write(bKind, 0, bKind.Length);
            }
            if ((bKind = GetTransfer_pi8()) != null)
            {
                stream.Write(bKind, 0, bKind.Length);
            }
            // Like every call in this chain, this one can add zero bytes when it returns null, so
            // no section has a fixed offset in the file.
            if ((bKind = GetScanMonitorGroup_pi8()) != null)
            {
                stream.Write(bKind, 0, bKind.Length);
            }
            if ((bKind = GetAudioTrigger_pi8()) != null)
            {
                stream.Write(bKind, 0, bKind.Length);
            }
            if ((bKind = GetExtSysInfo_pi8()) != null)
            {
                stream.Write(bKind, 0, bKind.Length);
            }
            if ((bKind = GetRMFuncKey_pi8()) != null)
            {
                stream.Write(bKind, 0, bKind.Length);
            }
            if ((bKind = GetRMPattern_pi8()) != null)
            {
                // This is the last section appended. A new section added after this call would end
                // up at the very end of the file.
                stream.Write(bKind, 0, bKind.Length);
            }

            // Write leaves the stream position at the end, so it is moved back to 0 before the
            // whole buffer is copied out. The copy then holds the header plus every section
            // written above.
            bKind = null;
            // The output array is sized from stream.Length, which here equals the 32 header bytes
            // plus every section appended above.
            bKind = new byte[stream.Length];
            // Without this seek, the Read below would start at the end, where the last Write left
            // the position, and would copy nothing.
            stream.Seek(0, System.IO.SeekOrigin.Begin);
            // MemoryStream.Read copies straight from its in-memory buffer, so this one call fills
            // the whole array. The int cast caps the file at int.MaxValue bytes.
            stream.Read(bKind, 0, (int)stream.Length);
            // Closing the stream leaves bKind untouched, since bKind holds its own copy of the
            // bytes.
            stream.Close();

            // GetSystemInfo_pi8 uses the same filter as the check at the top, so it cannot return
            // null here. A returned array therefore always holds at least the header and the
            // system info record's four-byte marker.
            return bKind;
        }


        /// <summary>
        /// システム制御器情報のデータをバイト配列に格納
        /// </summary>
        private byte[] GetSystemInfo_pi8()
        {

            // Returns null when this system has no row, so GetPI8File skips the section.
            if ((this.DB.SystemInfo.Select(GetSystemNameFilter())).Count() == 0)
            {
                // The Linq Count over the Select result does the same job as Length in the other
                // readers: with no matching row, there is no section.
                return null;
            }

            // bKind holds each field's encoded bytes only until they are written, and at the end
            // it receives the finished record.
            byte[] bKind = null;
            // Each section gets its own stream, so the readers don't depend on one another.
            // GetPI8File only joins the arrays they return.
            System.IO.MemoryStream stream = new System.IO.MemoryStream();


            // Only the first matching row is exported. Any further rows with the same system_name
            // are ignored.
            System.Data.DataRow dr = this.DB.SystemInfo.Select(GetSystemNameFilter()).ElementAt (0);


            //Stream処理
            stream.WriteByte((byte)DBTable.SystemInfo);	//識別子
            // Each record starts with its section id followed by three length bytes. These are
            // written as zero here and are not filled in afterwards.
            stream.WriteByte(0x00);	//データ長1
            stream.WriteByte(0x00);	//データ長2
            // The field chunks start at byte 4 of the record, right after this marker, and follow
            // one another with no padding between them.
            stream.WriteByte(0x00);	//データ長3

            //データ取り出し
            //system_name
            bKind = GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.system_name, dr["system_name"].ToString());
            // Each field goes through GetByteData with the section id and a field tag. The tags
            // here run from 0x01 to 0x15 in the order written.
            stream.Write(bKind, 0, bKind.Length);
            //station_no_digit
            bKind = GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.sta_no_digits, (byte)dr["sta_no_digits"]);
            // The (byte) cast above unboxes the cell, so the column must hold exactly a byte. A
            // short, an int or a DBNull in it throws InvalidCastException and stops the whole
            // export.
            stream.Write(bKind, 0, bKind.Length);
            //block_no_digit
            bKind = GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.pag_no_digits, (byte)dr["pag_no_digits"]);
            // The cast picks the byte overload of GetByteData at compile time, so the encoding
            // follows the column's declared type, not the size of the value.
            stream.Write(bKind, 0, bKind.Length);
            //ctrl_no_digit
            bKind = GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.ctrl_no_digits, (byte)dr["ctrl_no_digits"]);
            // Fields have no offsets of their own beyond their place in the stream. Swapping two
            // calls swaps their chunks in the record.
            stream.Write(bKind, 0, bKind.Length);
            //CO_password
            bKind = GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.co_passwd, (short)dr["co_passwd"]);
            // co_passwd is cast to short, which selects the short overload. A value stored as int
            // in the DataSet would fail this unbox.
            stream.Write(bKind, 0, bKind.Length);
            //res_reg_mode
            bKind = GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.response_mode, (byte)dr["response_mode"]);
            // response_mode is a byte field like the digit counts above and goes through the same
            // byte overload.
            stream.Write(bKind, 0, bKind.Length);
            //master_clock_id
            bKind = GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.master_clock_id, (short)dr["master_clock_id"]);
            stream.Write(bKind, 0, bKind.Length);
            //time_signal_id
            bKind = GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.time_signal_id, (short)dr["time_signal_id"]);
            // Both clock ids above are short casts, so either column holding DBNull throws here
            // instead of writing a default.
            stream.Write(bKind, 0, bKind.Length);
            //DST_enable
            bKind = GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.DST_enable, (bool)dr["DST_enable"]);
            // DST_enable goes through the bool overload, so a DBNull cell throws at the cast
            // rather than being written as false.
            stream.Write(bKind, 0, bKind.Length);
            //DST_start_time
            bKind = GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.dst_start_time, dr["dst_start_time"].ToString());
            // ToString does not throw on DBNull, which gives an empty string. Text fields like
            // this one therefore accept a missing value where the cast fields do not.
            stream.Write(bKind, 0, bKind.Length);
            //DST_end_time
            bKind = GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.dst_end_time, dr["dst_end_time"].ToString());
            stream.Write(bKind, 0, bKind.Length);
            //Web_password
            bKind = GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.passwd, dr["passwd"].ToString());
            // The text sent is the column's ToString form. For a string column that is the stored
            // value unchanged.
            stream.Write(bKind, 0, bKind.Length);
            //sta_password
            bKind = GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.sta_passwd, (short)dr["sta_passwd"]);
            // sta_passwd is cast to short, unlike passwd above, so two password settings reach
            // GetByteData through different overloads.
            stream.Write(bKind, 0, bKind.Length);
            //language
            bKind = GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.language, dr["language"].ToString());
            stream.Write(bKind, 0, bKind.Length);
            //clock_sync_time
            bKind = GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.clock_sync, dr["clock_sync_time"].ToString());
            // The tag is named clock_sync while the row key is clock_sync_time, so renaming either
            // one means updating the DataRow key and the enum member separately.
            stream.Write(bKind, 0, bKind.Length);
            //multicast_address
            bKind = GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.multicast_addr, dr["multicast_addr"].ToString());
            stream.Write(bKind, 0, bKind.Length);

            //NasSirenSpecCd
            bKind = GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.siren_no, (byte)dr["siren_no"]);
            // siren_no is cast to byte, so it has to be stored as a byte, like the digit counts.
            stream.Write(bKind, 0, bKind.Length);
            //NTP_client_id
            bKind = GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.NTP_client_id, (short)dr["NTP_client_id"]);
            stream.Write(bKind, 0, bKind.Length);
            //svr_addr
            bKind = GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.svr_addr, dr["svr_addr"].ToString());
            stream.Write(bKind, 0, bKind.Length);
            //NTP_port
            bKind = GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.NTP_port, dr["NTP_port"].ToString());
            // NTP_port is sent as text through ToString, while the Equipment ports are cast to
            // int. Port values therefore reach GetByteData through different overloads depending
            // on the table.
            stream.Write(bKind, 0, bKind.Length);
            //NTP_start_time
            bKind = GetByteData((byte)DBTable.SystemInfo, (byte)DBObj_SystemInfo.NTP_start_time, dr["NTP_start_time"].ToString());
            // NTP_start_time is the last field of the record. A field added after it is written
            // after it and needs its own tag.
            stream.Write(bKind, 0, bKind.Length);


            bKind = null;
            // The record is copied out the same way as in GetPI8File: the array is sized from
            // Length, the stream is moved back to 0, and one Read copies the bytes.
            bKind = new byte[stream.Length];
            stream.Seek(0, System.IO.SeekOrigin.Begin);
            stream.Read(bKind, 0, (int)stream.Length);
            stream.Close();
            return bKind;

        }

        /// <summary>
        /// ページング情報のデータをバイト配列に格納
        /// </summary>
        private byte[] GetPaging_pi8()
        {
            // Rows are fetched sorted by pk, so records are written in ascending pk order. Select
            // runs again with the same filter and sort for the loop below.
            if ((this.DB.Paging.Select(GetSystemNameFilter(), "pk")).Length == 0)
            {
                // With no rows the reader returns null, so no empty record marker is ever written
                // for paging.
                return null;
            }

            byte[] bKind = null;
            System.IO.MemoryStream stream = new System.IO.MemoryStream();


            // Select returns an array of the matching rows, so the loop walks the rows found at
            // this moment, sorted by pk.
            foreach (System.Data.DataRow dr in this.DB.Paging.Select(GetSystemNameFilter(), "pk"))
            {
                //Stream処理
                stream.WriteByte((byte)DBTable.Paging);	//識別子
                // A full record header (id 0x02 and three zero bytes) is written for every row,
                // not once for the section. Each row is therefore its own record.
                stream.WriteByte(0x00);	//データ長1
                stream.WriteByte(0x00);	//データ長2
                stream.WriteByte(0x00);	//データ長3

                //データ取り出し
                //system_name
                bKind = this.GetByteData((byte)DBTable.Paging, (byte)DBObj_Paging.system_name, dr["system_name"].ToString());
                // system_name is written into every record even though all rows share the filtered
                // value, so each record carries its system name on its own.
                stream.Write(bKind, 0, bKind.Length);
                //pk
                bKind = this.GetByteData((byte)DBTable.Paging, (byte)DBObj_Paging.pk, dr["pk"].ToString());
                // pk goes out as text through ToString, so its bytes follow the column's string
                // form, not a fixed numeric width.
                stream.Write(bKind, 0, bKind.Length);
                //no
                bKind = this.GetByteData((byte)DBTable.Paging, (byte)DBObj_Paging.pag_no, (short)dr["pag_no"]);
                // pag_no must be a boxed short. Any other stored type, or DBNull, throws at the
                // cast above.
                stream.Write(bKind, 0, bKind.Length);
                //name
                bKind = this.GetByteData((byte)DBTable.Paging, (byte)DBObj_Paging.pag_name, dr["pag_name"].ToString());
                // pag_name is the last field of each paging record. A DBNull name is written as an
                // empty string.
                stream.Write(bKind, 0, bKind.Length);


            }

            bKind = null;
            bKind = new byte[stream.Length];
            stream.Seek(0, System.IO.SeekOrigin.Begin);
            stream.Read(bKind, 0, (int)stream.Length);
            stream.Close();
            // The returned array holds every paging record back to back, one per row, in pk order.
            return bKind;
        }

        /// <summary>
        /// 一斉放送グループ接続情報のデータをバイト配列に格納
        /// </summary>
        private byte[] GetBlockingGroup_pi8()
        {
            // Each BlockingGroup row becomes one record with id 0x03. It holds 34 tagged fields:
            // system_name, pk, no, then grp1 to grp31.
            if ((this.DB.BlockingGroup.Select(GetSystemNameFilter(), "pk")).Length == 0)
            {
                // No rows means a null return, so GetPI8File writes nothing for this section.
                return null;
            }

            byte[] bKind = null;
            System.IO.MemoryStream stream = new System.IO.MemoryStream();


            // Rows come sorted by pk, so the group link records appear in ascending pk order.
            foreach (System.Data.DataRow dr in this.DB.BlockingGroup.Select(GetSystemNameFilter(), "pk"))
            {
                //Stream処理
                stream.WriteByte((byte)DBTable.BlockingGroup);	//識別子
                stream.WriteByte(0x00);	//データ長1
                stream.WriteByte(0x00);	//データ長2
                stream.WriteByte(0x00);	//データ長3

                //データ取り出し
                //system_name
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.system_name, dr["system_name"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //pk
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.pk, dr["pk"].ToString());
                // As in the other sections, pk is written as text, so its byte length depends on
                // how many characters the key has.
                stream.Write(bKind, 0, bKind.Length);
                //no
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.no, (byte)dr["no"]);
                // no is cast to byte here, while BlockingPaging casts pag_no to short. The two
                // sections differ only in this key field and in their record id.
                stream.Write(bKind, 0, bKind.Length);
                //grp1
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp1, (bool)dr["grp1"]);
                // Each grp flag uses the bool overload with its own tag. The 31 calls, grp1 to
                // grp31, match the value of MaxGroupSize.
                stream.Write(bKind, 0, bKind.Length);
                //grp2
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp2, (bool)dr["grp2"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp3
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp3, (bool)dr["grp3"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp4
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp4, (bool)dr["grp4"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp5
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp5, (bool)dr["grp5"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp6
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp6, (bool)dr["grp6"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp7
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp7, (bool)dr["grp7"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp8
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp8, (bool)dr["grp8"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp9
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp9, (bool)dr["grp9"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp10
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp10, (bool)dr["grp10"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp11
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp11, (bool)dr["grp11"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp12
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp12, (bool)dr["grp12"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp13
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp13, (bool)dr["grp13"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp14
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp14, (bool)dr["grp14"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp15
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp15, (bool)dr["grp15"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp16
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp16, (bool)dr["grp16"]);
                // Every flag is required: one DBNull in any of the 31 grp columns throws and stops
                // the whole export.
                stream.Write(bKind, 0, bKind.Length);
                //grp17
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp17, (bool)dr["grp17"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp18
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp18, (bool)dr["grp18"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp19
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp19, (bool)dr["grp19"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp20
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp20, (bool)dr["grp20"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp21
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp21, (bool)dr["grp21"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp22
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp22, (bool)dr["grp22"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp23
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp23, (bool)dr["grp23"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp24
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp24, (bool)dr["grp24"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp25
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp25, (bool)dr["grp25"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp26
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp26, (bool)dr["grp26"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp27
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp27, (bool)dr["grp27"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp28
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp28, (bool)dr["grp28"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp29
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp29, (bool)dr["grp29"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp30
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp30, (bool)dr["grp30"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp31
                bKind = this.GetByteData((byte)DBTable.BlockingGroup, (byte)DBObj_BlockingGroup.grp31, (bool)dr["grp31"]);
                // The flags run from grp1 to grp31 with no gaps. Leaving one out would shift every
                // chunk after it.
                stream.Write(bKind, 0, bKind.Length);
            }

            bKind = null;
            bKind = new byte[stream.Length];
            stream.Seek(0, System.IO.SeekOrigin.Begin);
            stream.Read(bKind, 0, (int)stream.Length);
            stream.Close();
            // The array holds one group link record per row, each with its own marker, in pk
            // order.
            return bKind;
        }

        /// <summary>
        /// 一斉放送接続情報のデータをバイト配列に格納
        /// </summary>
        private byte[] GetBlockingPaging_pi8()
        {
            // Same layout as the group links section, but with record id 0x04 and a short pag_no
            // in place of the byte no.
            if ((this.DB.BlockingPaging.Select(GetSystemNameFilter(), "pk")).Length == 0)
            {
                // With no rows the section is left out and the equipment records follow the group
                // links directly.
                return null;
            }

            byte[] bKind = null;
            System.IO.MemoryStream stream = new System.IO.MemoryStream();

            // Rows are read in ascending pk order, as in every section sorted by pk.
            foreach (System.Data.DataRow dr in this.DB.BlockingPaging.Select(GetSystemNameFilter(), "pk"))
            {
                //Stream処理
                stream.WriteByte((byte)DBTable.BlockingPaging);	//識別子
                stream.WriteByte(0x00);	//データ長1
                stream.WriteByte(0x00);	//データ長2
                stream.WriteByte(0x00);	//データ長3

                //データ取り出し
                //system_name
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.system_name, dr["system_name"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //pk
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.pk, dr["pk"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //pag_no
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.pag_no, (short)dr["pag_no"]);
                // The short cast needs pag_no stored as a short. A byte column like
                // BlockingGroup.no would throw here.
                stream.Write(bKind, 0, bKind.Length);
                //grp1
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp1, (bool)dr["grp1"]);
                // The grp flags use the same bool overload as the group link section, but under
                // BlockingPaging's table id and tags.
                stream.Write(bKind, 0, bKind.Length);
                //grp2
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp2, (bool)dr["grp2"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp3
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp3, (bool)dr["grp3"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp4
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp4, (bool)dr["grp4"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp5
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp5, (bool)dr["grp5"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp6
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp6, (bool)dr["grp6"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp7
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp7, (bool)dr["grp7"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp8
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp8, (bool)dr["grp8"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp9
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp9, (bool)dr["grp9"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp10
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp10, (bool)dr["grp10"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp11
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp11, (bool)dr["grp11"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp12
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp12, (bool)dr["grp12"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp13
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp13, (bool)dr["grp13"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp14
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp14, (bool)dr["grp14"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp15
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp15, (bool)dr["grp15"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp16
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp16, (bool)dr["grp16"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp17
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp17, (bool)dr["grp17"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp18
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp18, (bool)dr["grp18"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp19
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp19, (bool)dr["grp19"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp20
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp20, (bool)dr["grp20"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp21
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp21, (bool)dr["grp21"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp22
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp22, (bool)dr["grp22"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp23
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp23, (bool)dr["grp23"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp24
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp24, (bool)dr["grp24"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp25
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp25, (bool)dr["grp25"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp26
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp26, (bool)dr["grp26"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp27
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp27, (bool)dr["grp27"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp28
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp28, (bool)dr["grp28"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp29
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp29, (bool)dr["grp29"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp30
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp30, (bool)dr["grp30"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp31
                bKind = this.GetByteData((byte)DBTable.BlockingPaging, (byte)DBObj_BlockingPaging.grp31, (bool)dr["grp31"]);
                // grp31 closes each record. The flag count matches the group link section, so both
                // sections grow together if groups are added.
                stream.Write(bKind, 0, bKind.Length);
            }

            bKind = null;
            bKind = new byte[stream.Length];
            stream.Seek(0, System.IO.SeekOrigin.Begin);
            stream.Read(bKind, 0, (int)stream.Length);
            stream.Close();
            // One paging link record per row is returned, in pk order, ready for GetPI8File to
            // append.
            return bKind;
        }


        /// <summary>
        /// EquipmentTableのデータをバイト配列に格納
        /// </summary>
        private byte[] GetEquipment_pi8()
        {
            // One record with id 0x05 is written per equipment row, in ascending pk order.
            if ((this.DB.Equipment.Select(GetSystemNameFilter(), "pk")).Length == 0)
            {
                // A system with no equipment rows gives a null result, and the function records
                // follow directly after the link sections.
                return null;
            }

            byte[] bKind = null;
            System.IO.MemoryStream stream = new System.IO.MemoryStream();

            // Rows come in ascending pk order, so equipment records appear in the file in that
            // order.
            foreach (System.Data.DataRow dr in this.DB.Equipment.Select(GetSystemNameFilter(), "pk"))
            {
                //Stream処理
                stream.WriteByte((byte)DBTable.Equipment);	//識別子
                stream.WriteByte(0x00);	//データ長1
                stream.WriteByte(0x00);	//データ長2
                stream.WriteByte(0x00);	//データ長3

                //データ取り出し
                //system_name
                bKind = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.system_name, dr["system_name"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //pk
                bKind = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.pk, dr["pk"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //id
                bKind = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.id, (short)dr["id"]);
                // id is cast to short, so the Equipment id column must hold shorts. Other sections
                // use the same name with their own casts.
                stream.Write(bKind, 0, bKind.Length);
                //ex_id
                bKind = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.ex_id, (short)dr["ex_id"]);
                stream.Write(bKind, 0, bKind.Length);
                //ex_type
                bKind = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.ex_type, dr["ex_type"].ToString());
                // ex_type goes out as text through ToString, not as a number, so the record holds
                // its string form.
                stream.Write(bKind, 0, bKind.Length);
                //ex_name
                bKind = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.ex_name, dr["ex_name"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //ip_address
                bKind = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.ip_address, dr["ip_address"].ToString());
                // ip_address is written as plain text. Nothing here parses or checks the address,
                // so whatever string is stored goes out.
                stream.Write(bKind, 0, bKind.Length);
                //subnet
                bKind = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.subnet, dr["subnet"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //gateway
                bKind = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.gateway, dr["gateway"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //webs_port
                bKind = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.webs_port, (int)dr["webs_port"]);
                // The ports are cast to int, not short, so they must be stored as int. A value
                // such as 8080 passes the int overload.
                stream.Write(bKind, 0, bKind.Length);
                //tcp_port
                bKind = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.tcp_port, (int)dr["tcp_port"]);
                stream.Write(bKind, 0, bKind.Length);
                //udp_port
                bKind = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.udp_port, (int)dr["udp_port"]);
                stream.Write(bKind, 0, bKind.Length);
                //multicast_port
                bKind = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.multicast_port, (int)dr["multicast_port"]);
                // multicast_port is the last LAN port. The WAN address and WAN ports follow with
                // the same types.
                stream.Write(bKind, 0, bKind.Length);
                //wan_ip_addr
                bKind = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.wan_ip_addr, dr["wan_ip_addr"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //wan_webs_port
                bKind = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.wan_webs_port, (int)dr["wan_webs_port"]);
                stream.Write(bKind, 0, bKind.Length);
                //wan_tcp_port
                bKind = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.wan_tcp_port, (int)dr["wan_tcp_port"]);
                stream.Write(bKind, 0, bKind.Length);
                //wan_udp_port
                bKind = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.wan_udp_port, (int)dr["wan_udp_port"]);
                // The WAN ports mirror the LAN ones: each must be a boxed int, and a DBNull
                // throws.
                stream.Write(bKind, 0, bKind.Length);
                //network_id
                bKind = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.network_id, (short)dr["network_id"]);
                // network_id uses the short overload like id and ex_id, so it has to be stored as
                // a short.
                stream.Write(bKind, 0, bKind.Length);
                //fs
                bKind = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.fs, (byte)dr["fs"]);
                // fs is cast to byte, so it has to hold a byte. A larger stored type throws at the
                // unbox.
                stream.Write(bKind, 0, bKind.Length);
                //len
                bKind = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.len, (short)dr["len"]);
                // len is a short field, written through the short overload.
                stream.Write(bKind, 0, bKind.Length);
                //range
                bKind = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.range, dr["range"].ToString());
                // range is sent as its ToString text, so a DBNull gives an empty string instead of
                // an error.
                stream.Write(bKind, 0, bKind.Length);

                //No1
                bKind = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.bgm_input_no1, dr["bgm_input_no1"].ToString());
                // The bgm_input fields are all sent as text, so each one's bytes follow its stored
                // string form.
                stream.Write(bKind, 0, bKind.Length);
                //No2
                bKind = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.bgm_input_no2, dr["bgm_input_no2"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //No3
                bKind = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.bgm_input_no3, dr["bgm_input_no3"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //No4
                bKind = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.bgm_input_no4, dr["bgm_input_no4"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //No5
                bKind = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.bgm_input_no5, dr["bgm_input_no5"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //No6
                bKind = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.bgm_input_no6, dr["bgm_input_no6"].ToString());
                stream.Write(bKind, 0, bKind.Length);

                //No7
                bKind = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.bgm_input_no7, dr["bgm_input_no7"].ToString());
                // Inputs 7 and 8 follow 1 to 6 with no other field between them, so the eight
                // inputs sit side by side in the record.
                stream.Write(bKind, 0, bKind.Length);
                //No8
                bKind = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.bgm_input_no8, dr["bgm_input_no8"].ToString());
                stream.Write(bKind, 0, bKind.Length);

                //is_receive_multicast
                bKind = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.is_receive_multicast, dr["is_receive_multicast"].ToString());
                // is_receive_multicast is sent through ToString, not cast to bool like the flags
                // elsewhere, so it goes out as the text form of whatever the column holds.
                stream.Write(bKind, 0, bKind.Length);
                //is_connectable
                bKind = this.GetByteData((byte)DBTable.Equipment, (byte)DBObj_Equipment.is_connectable, dr["is_connectable"].ToString());
                // is_connectable is the last field of each equipment record and is written as
                // text, like the field above.
                stream.Write(bKind, 0, bKind.Length);
            }

            bKind = null;
            bKind = new byte[stream.Length];
            stream.Seek(0, System.IO.SeekOrigin.Begin);
            stream.Read(bKind, 0, (int)stream.Length);
            stream.Close();
            // One equipment record per row is returned, each starting with its own four-byte
            // marker.
            return bKind;
        }


        /// <summary>
        /// 機器機能情報のデータをバイト配列に格納
        /// </summary>
        private byte[] GetFunc_pi8()
        {
            // One record with id 0x06 is written per function row, in ascending pk order. Its tags
            // run from 0x01 to 0x1D in the order written.
            if ((this.DB.Func.Select(GetSystemNameFilter(), "pk")).Length == 0)
            {
                // With no function rows this returns null, and the next section in GetPI8File
                // follows the equipment records directly.
                return null;
            }

            byte[] bKind = null;
            System.IO.MemoryStream stream = new System.IO.MemoryStream();

            // As in the other sorted sections, rows are read in ascending pk order.
            foreach (System.Data.DataRow dr in this.DB.Func.Select(GetSystemNameFilter(), "pk"))
            {
                //Stream処理
                stream.WriteByte((byte)DBTable.Func);	//識別子
                stream.WriteByte(0x00);	//データ長1
                stream.WriteByte(0x00);	//データ長2
                stream.WriteByte(0x00);	//データ長3

                //データ取り出し
                //system_name
                bKind = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.system_name, dr["system_name"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //pk
                bKind = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.pk, dr["pk"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //id
                bKind = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.id, (short)dr["id"]);
                // id is cast to short here, as in Equipment, so the Func id column must also hold
                // shorts.
                stream.Write(bKind, 0, bKind.Length);
                //is_abs_xfer
                bKind = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.is_abs_xfer, (bool)dr["is_abs_xfer"]);
                // The transfer flags use the bool overload, so a DBNull in any of them throws
                // rather than reading as false.
                stream.Write(bKind, 0, bKind.Length);
                //is_time_xfer
                bKind = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.is_time_xfer, (bool)dr["is_time_xfer"]);
                stream.Write(bKind, 0, bKind.Length);
                //abs_xfer_start_time
                bKind = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.abs_xfer_start_time, dr["abs_xfer_start_time"].ToString());
                // The start and end times are sent as ToString text, so their form depends on the
                // column type and, for date values, on the culture.
                stream.Write(bKind, 0, bKind.Length);
                //abs_xfer_end_time
                bKind = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.abs_xfer_end_time, dr["abs_xfer_end_time"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //is_busy_xfer
                bKind = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.is_busy_xfer, (bool)dr["is_busy_xfer"]);
                stream.Write(bKind, 0, bKind.Length);
                //is_no_ans_xfer
                bKind = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.is_no_ans_xfer, (bool)dr["is_no_ans_xfer"]);
                stream.Write(bKind, 0, bKind.Length);
                //no_ans_time
                bKind = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.no_ans_time, (short)dr["no_ans_time"]);
                // no_ans_time, alert_time and cnv_time are short casts, each going through the
                // short overload.
                stream.Write(bKind, 0, bKind.Length);
                //alert_time
                bKind = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.alert_time, (short)dr["alert_time"]);
                stream.Write(bKind, 0, bKind.Length);
                //cnv_time
                bKind = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.cnv_time, (short)dr["cnv_time"]);
                stream.Write(bKind, 0, bKind.Length);
                //pag_answer_mode
                bKind = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.pag_answer_mode, dr["pag_answer_mode"].ToString());
                // The mode fields go out as text through ToString, not as numbers, and DBNull
                // becomes an empty string.
                stream.Write(bKind, 0, bKind.Length);
                //pag_priority_mode
                bKind = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.pag_priority_mode, dr["pag_priority_mode"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //is_pag_signal
                bKind = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.is_pag_signal, (bool)dr["is_pag_signal"]);
                stream.Write(bKind, 0, bKind.Length);
                //pag_time
                bKind = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.pag_time, (short)dr["pag_time"]);
                stream.Write(bKind, 0, bKind.Length);
                //oneshot_time
                bKind = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.oneshot_time, (byte)dr["oneshot_time"]);
                // oneshot_time is a byte field, while pag_time just before it is a short, so the
                // two timing values use different overloads.
                stream.Write(bKind, 0, bKind.Length);
                //calling_party_indication_mode
                bKind = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.calling_party_indication_mode, dr["calling_party_indication_mode"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //ds_out_mode
                bKind = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.ds_out_mode, dr["ds_out_mode"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //is_enable_time_trigger
                bKind = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.is_enable_time_trigger, (bool)dr["is_enable_time_trigger"]);
                stream.Write(bKind, 0, bKind.Length);
                //trigger_start_time
                bKind = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.trigger_start_time, dr["trigger_start_time"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //trigger_end_time
                bKind = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.trigger_end_time, dr["trigger_end_time"].ToString());
                // The trigger window times are text, like the transfer times, and follow the flag
                // that enables them.
                stream.Write(bKind, 0, bKind.Length);
                //trigger_mon_time
                bKind = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.trigger_mon_time, (short)dr["trigger_mon_time"]);
                stream.Write(bKind, 0, bKind.Length);
                //pag_delay
                bKind = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.pag_delay, (byte)dr["pag_delay"]);
                // pag_delay is cast to byte, so it must be stored as a byte. Any other type throws
                // at the unbox.
                stream.Write(bKind, 0, bKind.Length);
                //is_enable_input_pag_priority
                bKind = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.is_enable_input_pag_priority, (bool)dr["is_enable_input_pag_priority"]);
                stream.Write(bKind, 0, bKind.Length);
                //ds_ext_out_mode2
                bKind = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.ds_ext_out_mode2, dr["ds_ext_out_mode2"].ToString());
                // The ds_ext_out_mode fields run from 2 to 5 in order, each as text under its own
                // tag.
                stream.Write(bKind, 0, bKind.Length);
                //ds_ext_out_mode3
                bKind = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.ds_ext_out_mode3, dr["ds_ext_out_mode3"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //ds_ext_out_mode4
                bKind = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.ds_ext_out_mode4, dr["ds_ext_out_mode4"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //ds_ext_out_mode5
                bKind = this.GetByteData((byte)DBTable.Func, (byte)DBObj_Func.ds_ext_out_mode5, dr["ds_ext_out_mode5"].ToString());
                // ds_ext_out_mode5 closes each function record. A field added after it is written
                // last and needs a new tag.
                stream.Write(bKind, 0, bKind.Length);
            }

            bKind = null;
            bKind = new byte[stream.Length];
            stream.Seek(0, System.IO.SeekOrigin.Begin);
            stream.Read(bKind, 0, (int)stream.Length);
            stream.Close();
            // The array holds one function record per row in pk order, and GetPI8File appends it
            // after the equipment records.
            return bKind;
        }


        #endregion
    }
}

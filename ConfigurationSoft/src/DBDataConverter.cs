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
            get;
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

            byte[] bKind = null; //対象データ種類
            System.IO.MemoryStream stream = new System.IO.MemoryStream();


            // The file starts with a fixed 32-byte header. Bytes 0 and 1 are set below, bytes 8 to
            // 31 hold the creation time, and the rest stays zero.
            byte[] bHeader = new byte[32]; //ヘッダー情報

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
                    break;
                }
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
            if ((bKind = GetPaging_pi8()) != null)
            {
                stream.Write(bKind, 0, bKind.Length);
            }
            if ((bKind = GetBlockingGroup_pi8()) != null)
            {
                stream.Write(bKind, 0, bKind.Length);
            }
            if ((bKind = GetBlockingPaging_pi8()) != null)
            {
                stream.Write(bKind, 0, bKind.Length);
            }
            if ((bKind = GetEquipment_pi8()) != null)
            {
                stream.Write(bKind, 0, bKind.Length);
            }
            if ((bKind = GetFunc_pi8()) != null)
            {
                stream.Write(bKind, 0, bKind.Length);
            }
            if ((bKind = GetSamplingAdjust_pi8()) != null)
            {
                stream.Write(bKind, 0, bKind.Length);
            }

            if ((bKind = GetEquipmentPagSetting_pi8()) != null)
            {
                stream.Write(bKind, 0, bKind.Length);
            }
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
                stream.Write(bKind, 0, bKind.Length);
            }

            // Write leaves the stream position at the end, so it is moved back to 0 before the
            // whole buffer is copied out. The copy then holds the header plus every section
            // written above.
            bKind = null;
            bKind = new byte[stream.Length];
            stream.Seek(0, System.IO.SeekOrigin.Begin);
            stream.Read(bKind, 0, (int)stream.Length);
            stream.Close();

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
                return null;
            }

            byte[] bKind = null;
            System.IO.MemoryStream stream = new System.IO.MemoryStream();


            // Only the first matching row is exported. Any further rows with the same system_name
            // are ignored.
            System.Data.DataRow dr = this.DB.SystemInfo.Select(GetSystemNameFilter()).ElementAt (0);


            //Stream処理
            stream.WriteByte(0x01);	//識別子
            // Each record starts with its section id followed by three length bytes. These are
            // written as zero here and are not filled in afterwards.
            stream.WriteByte(0x00);	//データ長1
            stream.WriteByte(0x00);	//データ長2
            stream.WriteByte(0x00);	//データ長3

            //データ取り出し
            //system_name
            bKind = GetByteData(0x01, 0x01, dr["system_name"].ToString());
            // Each field goes through GetByteData with the section id and a field tag. The tags
            // here run from 0x01 to 0x15 in the order written.
            stream.Write(bKind, 0, bKind.Length);
            //station_no_digit
            bKind = GetByteData(0x01, 0x02, (byte)dr["sta_no_digits"]);
            stream.Write(bKind, 0, bKind.Length);
            //block_no_digit
            bKind = GetByteData(0x01, 0x03, (byte)dr["pag_no_digits"]);
            stream.Write(bKind, 0, bKind.Length);
            //ctrl_no_digit
            bKind = GetByteData(0x01, 0x04, (byte)dr["ctrl_no_digits"]);
            stream.Write(bKind, 0, bKind.Length);
            //CO_password
            bKind = GetByteData(0x01, 0x05, (short)dr["co_passwd"]);
            stream.Write(bKind, 0, bKind.Length);
            //res_reg_mode
            bKind = GetByteData(0x01, 0x06, (byte)dr["response_mode"]);
            stream.Write(bKind, 0, bKind.Length);
            //master_clock_id
            bKind = GetByteData(0x01, 0x07, (short)dr["master_clock_id"]);
            stream.Write(bKind, 0, bKind.Length);
            //time_signal_id
            bKind = GetByteData(0x01, 0x08, (short)dr["time_signal_id"]);
            stream.Write(bKind, 0, bKind.Length);
            //DST_enable
            bKind = GetByteData(0x01, 0x09, (bool)dr["DST_enable"]);
            stream.Write(bKind, 0, bKind.Length);
            //DST_start_time
            bKind = GetByteData(0x01, 0x0A, dr["dst_start_time"].ToString());
            stream.Write(bKind, 0, bKind.Length);
            //DST_end_time
            bKind = GetByteData(0x01, 0x0B, dr["dst_end_time"].ToString());
            stream.Write(bKind, 0, bKind.Length);
            //Web_password
            bKind = GetByteData(0x01, 0x0C, dr["passwd"].ToString());
            stream.Write(bKind, 0, bKind.Length);
            //sta_password
            bKind = GetByteData(0x01, 0x0D, (short)dr["sta_passwd"]);
            stream.Write(bKind, 0, bKind.Length);
            //language
            bKind = GetByteData(0x01, 0x0E, dr["language"].ToString());
            stream.Write(bKind, 0, bKind.Length);
            //clock_sync_time
            bKind = GetByteData(0x01, 0x0F, dr["clock_sync_time"].ToString());
            stream.Write(bKind, 0, bKind.Length);
            //multicast_address
            bKind = GetByteData(0x01, 0x10, dr["multicast_addr"].ToString());
            stream.Write(bKind, 0, bKind.Length);

            //NasSirenSpecCd
            bKind = GetByteData(0x01, 0x11, (byte)dr["siren_no"]);
            stream.Write(bKind, 0, bKind.Length);
            //NTP_client_id
            bKind = GetByteData(0x01, 0x12, (short)dr["NTP_client_id"]);
            stream.Write(bKind, 0, bKind.Length);
            //svr_addr
            bKind = GetByteData(0x01, 0x13, dr["svr_addr"].ToString());
            stream.Write(bKind, 0, bKind.Length);
            //NTP_port
            bKind = GetByteData(0x01, 0x14, dr["NTP_port"].ToString());
            stream.Write(bKind, 0, bKind.Length);
            //NTP_start_time
            bKind = GetByteData(0x01, 0x15, dr["NTP_start_time"].ToString());
            stream.Write(bKind, 0, bKind.Length);


            bKind = null;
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
                return null;
            }

            byte[] bKind = null;
            System.IO.MemoryStream stream = new System.IO.MemoryStream();


            foreach (System.Data.DataRow dr in this.DB.Paging.Select(GetSystemNameFilter(), "pk"))
            {
                //Stream処理
                stream.WriteByte(0x02);	//識別子
                // A full record header (id 0x02 and three zero bytes) is written for every row,
                // not once for the section. Each row is therefore its own record.
                stream.WriteByte(0x00);	//データ長1
                stream.WriteByte(0x00);	//データ長2
                stream.WriteByte(0x00);	//データ長3

                //データ取り出し
                //system_name
                bKind = this.GetByteData(0x02, 0x01, dr["system_name"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //pk
                bKind = this.GetByteData(0x02, 0x02, dr["pk"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //no
                bKind = this.GetByteData(0x02, 0x03, (short)dr["pag_no"]);
                stream.Write(bKind, 0, bKind.Length);
                //name
                bKind = this.GetByteData(0x02, 0x04, dr["pag_name"].ToString());
                stream.Write(bKind, 0, bKind.Length);


            }

            bKind = null;
            bKind = new byte[stream.Length];
            stream.Seek(0, System.IO.SeekOrigin.Begin);
            stream.Read(bKind, 0, (int)stream.Length);
            stream.Close();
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
                return null;
            }

            byte[] bKind = null;
            System.IO.MemoryStream stream = new System.IO.MemoryStream();


            foreach (System.Data.DataRow dr in this.DB.BlockingGroup.Select(GetSystemNameFilter(), "pk"))
            {
                //Stream処理
                stream.WriteByte(0x03);	//識別子
                stream.WriteByte(0x00);	//データ長1
                stream.WriteByte(0x00);	//データ長2
                stream.WriteByte(0x00);	//データ長3

                //データ取り出し
                //system_name
                bKind = this.GetByteData(0x03, 0x01, dr["system_name"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //pk
                bKind = this.GetByteData(0x03, 0x02, dr["pk"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //no
                bKind = this.GetByteData(0x03, 0x03, (byte)dr["no"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp1
                bKind = this.GetByteData(0x03, 0x04, (bool)dr["grp1"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp2
                bKind = this.GetByteData(0x03, 0x05, (bool)dr["grp2"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp3
                bKind = this.GetByteData(0x03, 0x06, (bool)dr["grp3"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp4
                bKind = this.GetByteData(0x03, 0x07, (bool)dr["grp4"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp5
                bKind = this.GetByteData(0x03, 0x08, (bool)dr["grp5"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp6
                bKind = this.GetByteData(0x03, 0x09, (bool)dr["grp6"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp7
                bKind = this.GetByteData(0x03, 0x0A, (bool)dr["grp7"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp8
                bKind = this.GetByteData(0x03, 0x0B, (bool)dr["grp8"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp9
                bKind = this.GetByteData(0x03, 0x0C, (bool)dr["grp9"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp10
                bKind = this.GetByteData(0x03, 0x0D, (bool)dr["grp10"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp11
                bKind = this.GetByteData(0x03, 0x0E, (bool)dr["grp11"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp12
                bKind = this.GetByteData(0x03, 0x0F, (bool)dr["grp12"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp13
                bKind = this.GetByteData(0x03, 0x10, (bool)dr["grp13"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp14
                bKind = this.GetByteData(0x03, 0x11, (bool)dr["grp14"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp15
                bKind = this.GetByteData(0x03, 0x12, (bool)dr["grp15"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp16
                bKind = this.GetByteData(0x03, 0x13, (bool)dr["grp16"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp17
                bKind = this.GetByteData(0x03, 0x14, (bool)dr["grp17"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp18
                bKind = this.GetByteData(0x03, 0x15, (bool)dr["grp18"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp19
                bKind = this.GetByteData(0x03, 0x16, (bool)dr["grp19"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp20
                bKind = this.GetByteData(0x03, 0x17, (bool)dr["grp20"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp21
                bKind = this.GetByteData(0x03, 0x18, (bool)dr["grp21"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp22
                bKind = this.GetByteData(0x03, 0x19, (bool)dr["grp22"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp23
                bKind = this.GetByteData(0x03, 0x1A, (bool)dr["grp23"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp24
                bKind = this.GetByteData(0x03, 0x1B, (bool)dr["grp24"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp25
                bKind = this.GetByteData(0x03, 0x1C, (bool)dr["grp25"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp26
                bKind = this.GetByteData(0x03, 0x1D, (bool)dr["grp26"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp27
                bKind = this.GetByteData(0x03, 0x1E, (bool)dr["grp27"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp28
                bKind = this.GetByteData(0x03, 0x1F, (bool)dr["grp28"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp29
                bKind = this.GetByteData(0x03, 0x20, (bool)dr["grp29"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp30
                bKind = this.GetByteData(0x03, 0x21, (bool)dr["grp30"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp31
                bKind = this.GetByteData(0x03, 0x22, (bool)dr["grp31"]);
                stream.Write(bKind, 0, bKind.Length);
            }

            bKind = null;
            bKind = new byte[stream.Length];
            stream.Seek(0, System.IO.SeekOrigin.Begin);
            stream.Read(bKind, 0, (int)stream.Length);
            stream.Close();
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
                return null;
            }

            byte[] bKind = null;
            System.IO.MemoryStream stream = new System.IO.MemoryStream();

            foreach (System.Data.DataRow dr in this.DB.BlockingPaging.Select(GetSystemNameFilter(), "pk"))
            {
                //Stream処理
                stream.WriteByte(0x04);	//識別子
                stream.WriteByte(0x00);	//データ長1
                stream.WriteByte(0x00);	//データ長2
                stream.WriteByte(0x00);	//データ長3

                //データ取り出し
                //system_name
                bKind = this.GetByteData(0x04, 0x01, dr["system_name"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //pk
                bKind = this.GetByteData(0x04, 0x02, dr["pk"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //pag_no
                bKind = this.GetByteData(0x04, 0x03, (short)dr["pag_no"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp1
                bKind = this.GetByteData(0x04, 0x04, (bool)dr["grp1"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp2
                bKind = this.GetByteData(0x04, 0x05, (bool)dr["grp2"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp3
                bKind = this.GetByteData(0x04, 0x06, (bool)dr["grp3"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp4
                bKind = this.GetByteData(0x04, 0x07, (bool)dr["grp4"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp5
                bKind = this.GetByteData(0x04, 0x08, (bool)dr["grp5"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp6
                bKind = this.GetByteData(0x04, 0x09, (bool)dr["grp6"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp7
                bKind = this.GetByteData(0x04, 0x0A, (bool)dr["grp7"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp8
                bKind = this.GetByteData(0x04, 0x0B, (bool)dr["grp8"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp9
                bKind = this.GetByteData(0x04, 0x0C, (bool)dr["grp9"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp10
                bKind = this.GetByteData(0x04, 0x0D, (bool)dr["grp10"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp11
                bKind = this.GetByteData(0x04, 0x0E, (bool)dr["grp11"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp12
                bKind = this.GetByteData(0x04, 0x0F, (bool)dr["grp12"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp13
                bKind = this.GetByteData(0x04, 0x10, (bool)dr["grp13"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp14
                bKind = this.GetByteData(0x04, 0x11, (bool)dr["grp14"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp15
                bKind = this.GetByteData(0x04, 0x12, (bool)dr["grp15"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp16
                bKind = this.GetByteData(0x04, 0x13, (bool)dr["grp16"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp17
                bKind = this.GetByteData(0x04, 0x14, (bool)dr["grp17"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp18
                bKind = this.GetByteData(0x04, 0x15, (bool)dr["grp18"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp19
                bKind = this.GetByteData(0x04, 0x16, (bool)dr["grp19"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp20
                bKind = this.GetByteData(0x04, 0x17, (bool)dr["grp20"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp21
                bKind = this.GetByteData(0x04, 0x18, (bool)dr["grp21"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp22
                bKind = this.GetByteData(0x04, 0x19, (bool)dr["grp22"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp23
                bKind = this.GetByteData(0x04, 0x1A, (bool)dr["grp23"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp24
                bKind = this.GetByteData(0x04, 0x1B, (bool)dr["grp24"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp25
                bKind = this.GetByteData(0x04, 0x1C, (bool)dr["grp25"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp26
                bKind = this.GetByteData(0x04, 0x1D, (bool)dr["grp26"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp27
                bKind = this.GetByteData(0x04, 0x1E, (bool)dr["grp27"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp28
                bKind = this.GetByteData(0x04, 0x1F, (bool)dr["grp28"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp29
                bKind = this.GetByteData(0x04, 0x20, (bool)dr["grp29"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp30
                bKind = this.GetByteData(0x04, 0x21, (bool)dr["grp30"]);
                stream.Write(bKind, 0, bKind.Length);
                //grp31
                bKind = this.GetByteData(0x04, 0x22, (bool)dr["grp31"]);
                stream.Write(bKind, 0, bKind.Length);
            }

            bKind = null;
            bKind = new byte[stream.Length];
            stream.Seek(0, System.IO.SeekOrigin.Begin);
            stream.Read(bKind, 0, (int)stream.Length);
            stream.Close();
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
                return null;
            }

            byte[] bKind = null;
            System.IO.MemoryStream stream = new System.IO.MemoryStream();

            foreach (System.Data.DataRow dr in this.DB.Equipment.Select(GetSystemNameFilter(), "pk"))
            {
                //Stream処理
                stream.WriteByte(0x05);	//識別子
                stream.WriteByte(0x00);	//データ長1
                stream.WriteByte(0x00);	//データ長2
                stream.WriteByte(0x00);	//データ長3

                //データ取り出し
                //system_name
                bKind = this.GetByteData(0x05, 0x01, dr["system_name"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //pk
                bKind = this.GetByteData(0x05, 0x02, dr["pk"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //id
                bKind = this.GetByteData(0x05, 0x03, (short)dr["id"]);
                stream.Write(bKind, 0, bKind.Length);
                //ex_id
                bKind = this.GetByteData(0x05, 0x04, (short)dr["ex_id"]);
                stream.Write(bKind, 0, bKind.Length);
                //ex_type
                bKind = this.GetByteData(0x05, 0x06, dr["ex_type"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //ex_name
                bKind = this.GetByteData(0x05, 0x05, dr["ex_name"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //ip_address
                bKind = this.GetByteData(0x05, 0x07, dr["ip_address"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //subnet
                bKind = this.GetByteData(0x05, 0x08, dr["subnet"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //gateway
                bKind = this.GetByteData(0x05, 0x09, dr["gateway"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //webs_port
                bKind = this.GetByteData(0x05, 0x0A, (int)dr["webs_port"]);
                stream.Write(bKind, 0, bKind.Length);
                //tcp_port
                bKind = this.GetByteData(0x05, 0x0B, (int)dr["tcp_port"]);
                stream.Write(bKind, 0, bKind.Length);
                //udp_port
                bKind = this.GetByteData(0x05, 0x0C, (int)dr["udp_port"]);
                stream.Write(bKind, 0, bKind.Length);
                //multicast_port
                bKind = this.GetByteData(0x05, 0x0D, (int)dr["multicast_port"]);
                stream.Write(bKind, 0, bKind.Length);
                //wan_ip_addr
                bKind = this.GetByteData(0x05, 0x0E, dr["wan_ip_addr"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //wan_webs_port
                bKind = this.GetByteData(0x05, 0x0F, (int)dr["wan_webs_port"]);
                stream.Write(bKind, 0, bKind.Length);
                //wan_tcp_port
                bKind = this.GetByteData(0x05, 0x10, (int)dr["wan_tcp_port"]);
                stream.Write(bKind, 0, bKind.Length);
                //wan_udp_port
                bKind = this.GetByteData(0x05, 0x11, (int)dr["wan_udp_port"]);
                stream.Write(bKind, 0, bKind.Length);
                //network_id
                bKind = this.GetByteData(0x05, 0x12, (short)dr["network_id"]);
                stream.Write(bKind, 0, bKind.Length);
                //fs
                bKind = this.GetByteData(0x05, 0x13, (byte)dr["fs"]);
                stream.Write(bKind, 0, bKind.Length);
                //len
                bKind = this.GetByteData(0x05, 0x14, (short)dr["len"]);
                stream.Write(bKind, 0, bKind.Length);
                //range
                bKind = this.GetByteData(0x05, 0x15, dr["range"].ToString());
                stream.Write(bKind, 0, bKind.Length);

                //No1
                bKind = this.GetByteData(0x05, 0x16, dr["bgm_input_no1"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //No2
                bKind = this.GetByteData(0x05, 0x17, dr["bgm_input_no2"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //No3
                bKind = this.GetByteData(0x05, 0x18, dr["bgm_input_no3"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //No4
                bKind = this.GetByteData(0x05, 0x19, dr["bgm_input_no4"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //No5
                bKind = this.GetByteData(0x05, 0x1A, dr["bgm_input_no5"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //No6
                bKind = this.GetByteData(0x05, 0x1B, dr["bgm_input_no6"].ToString());
                stream.Write(bKind, 0, bKind.Length);

                //No7
                bKind = this.GetByteData(0x05, 0x1C, dr["bgm_input_no7"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //No8
                bKind = this.GetByteData(0x05, 0x1D, dr["bgm_input_no8"].ToString());
                stream.Write(bKind, 0, bKind.Length);

                //is_receive_multicast
                bKind = this.GetByteData(0x05, 0x1E, dr["is_receive_multicast"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //is_connectable
                bKind = this.GetByteData(0x05, 0x1F, dr["is_connectable"].ToString());
                stream.Write(bKind, 0, bKind.Length);
            }

            bKind = null;
            bKind = new byte[stream.Length];
            stream.Seek(0, System.IO.SeekOrigin.Begin);
            stream.Read(bKind, 0, (int)stream.Length);
            stream.Close();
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
                return null;
            }

            byte[] bKind = null;
            System.IO.MemoryStream stream = new System.IO.MemoryStream();

            foreach (System.Data.DataRow dr in this.DB.Func.Select(GetSystemNameFilter(), "pk"))
            {
                //Stream処理
                stream.WriteByte(0x06);	//識別子
                stream.WriteByte(0x00);	//データ長1
                stream.WriteByte(0x00);	//データ長2
                stream.WriteByte(0x00);	//データ長3

                //データ取り出し
                //system_name
                bKind = this.GetByteData(0x06, 0x01, dr["system_name"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //pk
                bKind = this.GetByteData(0x06, 0x02, dr["pk"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //id
                bKind = this.GetByteData(0x06, 0x03, (short)dr["id"]);
                stream.Write(bKind, 0, bKind.Length);
                //is_abs_xfer
                bKind = this.GetByteData(0x06, 0x04, (bool)dr["is_abs_xfer"]);
                stream.Write(bKind, 0, bKind.Length);
                //is_time_xfer
                bKind = this.GetByteData(0x06, 0x05, (bool)dr["is_time_xfer"]);
                stream.Write(bKind, 0, bKind.Length);
                //abs_xfer_start_time
                bKind = this.GetByteData(0x06, 0x06, dr["abs_xfer_start_time"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //abs_xfer_end_time
                bKind = this.GetByteData(0x06, 0x07, dr["abs_xfer_end_time"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //is_busy_xfer
                bKind = this.GetByteData(0x06, 0x08, (bool)dr["is_busy_xfer"]);
                stream.Write(bKind, 0, bKind.Length);
                //is_no_ans_xfer
                bKind = this.GetByteData(0x06, 0x09, (bool)dr["is_no_ans_xfer"]);
                stream.Write(bKind, 0, bKind.Length);
                //no_ans_time
                bKind = this.GetByteData(0x06, 0x0A, (short)dr["no_ans_time"]);
                stream.Write(bKind, 0, bKind.Length);
                //alert_time
                bKind = this.GetByteData(0x06, 0x0B, (short)dr["alert_time"]);
                stream.Write(bKind, 0, bKind.Length);
                //cnv_time
                bKind = this.GetByteData(0x06, 0x0C, (short)dr["cnv_time"]);
                stream.Write(bKind, 0, bKind.Length);
                //pag_answer_mode
                bKind = this.GetByteData(0x06, 0x0D, dr["pag_answer_mode"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //pag_priority_mode
                bKind = this.GetByteData(0x06, 0x0E, dr["pag_priority_mode"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //is_pag_signal
                bKind = this.GetByteData(0x06, 0x0F, (bool)dr["is_pag_signal"]);
                stream.Write(bKind, 0, bKind.Length);
                //pag_time
                bKind = this.GetByteData(0x06, 0x10, (short)dr["pag_time"]);
                stream.Write(bKind, 0, bKind.Length);
                //oneshot_time
                bKind = this.GetByteData(0x06, 0x11, (byte)dr["oneshot_time"]);
                stream.Write(bKind, 0, bKind.Length);
                //calling_party_indication_mode
                bKind = this.GetByteData(0x06, 0x12, dr["calling_party_indication_mode"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //ds_out_mode
                bKind = this.GetByteData(0x06, 0x13, dr["ds_out_mode"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //is_enable_time_trigger
                bKind = this.GetByteData(0x06, 0x14, (bool)dr["is_enable_time_trigger"]);
                stream.Write(bKind, 0, bKind.Length);
                //trigger_start_time
                bKind = this.GetByteData(0x06, 0x15, dr["trigger_start_time"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //trigger_end_time
                bKind = this.GetByteData(0x06, 0x16, dr["trigger_end_time"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //trigger_mon_time
                bKind = this.GetByteData(0x06, 0x17, (short)dr["trigger_mon_time"]);
                stream.Write(bKind, 0, bKind.Length);
                //pag_delay
                bKind = this.GetByteData(0x06, 0x18, (byte)dr["pag_delay"]);
                stream.Write(bKind, 0, bKind.Length);
                //is_enable_input_pag_priority
                bKind = this.GetByteData(0x06, 0x19, (bool)dr["is_enable_input_pag_priority"]);
                stream.Write(bKind, 0, bKind.Length);
                //ds_ext_out_mode2
                bKind = this.GetByteData(0x06, 0x1A, dr["ds_ext_out_mode2"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //ds_ext_out_mode3
                bKind = this.GetByteData(0x06, 0x1B, dr["ds_ext_out_mode3"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //ds_ext_out_mode4
                bKind = this.GetByteData(0x06, 0x1C, dr["ds_ext_out_mode4"].ToString());
                stream.Write(bKind, 0, bKind.Length);
                //ds_ext_out_mode5
                bKind = this.GetByteData(0x06, 0x1D, dr["ds_ext_out_mode5"].ToString());
                stream.Write(bKind, 0, bKind.Length);
            }

            bKind = null;
            bKind = new byte[stream.Length];
            stream.Seek(0, System.IO.SeekOrigin.Begin);
            stream.Read(bKind, 0, (int)stream.Length);
            stream.Close();
            return bKind;
        }


        #endregion
    }
}

/*
 * Creates and copies configuration systems. Each system is marked by a system_name value that its
 * rows carry in every configuration table, and that value is also the start of each row's pk. One
 * MakeNewSystem overload writes default rows through a LINQ to SQL DataContext straight into a
 * local database file. The other adds the same defaults as rows of a ConfigDataSet held in memory.
 * CopySystem reads one system's rows from the dataset and builds renamed rows in local arrays,
 * table by table, attaching them only at the end. ReadSystems loads saved systems from per-system
 * folders through DBDataConverter. Both MakeNewSystem overloads call GetLanguage before they read
 * OS_language.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Data;
using System.Data.Linq;
using ExportPI8;

namespace ConfigurationSoft
{
    /// <summary>
    /// Creates new systems with default settings, and copies an existing system's rows across all
    /// configuration tables under a new name.
    /// </summary>
    class DBConfig
    {
        /// <summary>
        /// Two-letter language code written into the language column of a new system. Only
        /// GetLanguage fills it, and each MakeNewSystem overload calls GetLanguage before it builds
        /// its SystemInfo row. CopySystem never reads it and takes the source row's language
        /// instead.
        /// </summary>
        private string OS_language;

        /// <summary>
        /// Creates a new system directly in the database file beside the executable, with default
        /// settings, paging destinations and blocking rows. Returns false without changing anything
        /// if the name is already registered. All inserts are committed together by the single
        /// SubmitChanges call at the end.
        /// </summary>
        public bool MakeNewSystem(string systemName)
        {
            // 本体ファイルパス
            var baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // 接続文字列
            var connString = @"Data Source=.\SQLEXPRESS;AttachDbFilename=""" + baseDirectory + @"N8000Config.mdf"";Integrated Security=TRUE;User Instance=TRUE";
            // DataContext取得
            var db = new ConfigDataDataContext(connString);

            // 指定されたシステム名がすでに登録されているかチェック
            var result = from s in db.SystemInfo
                         where s.system_name == systemName
                         select new { s.system_name };
            // A duplicate name stops here, before any row is queued for insert.
            if (result.Count() != 0)
            {
                return false;
            }

            //システム配下の各テーブルのデフォルト値を初期化
            GetLanguage();
            // Used here for one thing: turning the default password "guest" into the stored form,
            // with systemName passed as the second argument.
            N8000.CommonFunctions oCF = new N8000.CommonFunctions();
            // Columns not named in this initializer keep whatever default the mapped SystemInfo
            // class gives them. Times and DST rules are stored as text, for example "03:00" for
            // clock correction and "02:45" for the NTP read start. The password column receives
            // the encoder's output, not the plain word.
            SystemInfo sys = new SystemInfo {
                system_name = systemName,
                sta_no_digits = 2,      // 局番桁数
                pag_no_digits = 1,      // 放送番号桁数
                ctrl_no_digits = 2,     // 制御番号桁数
                co_passwd = 0,          // CO設定暗証番号
                response_mode = 0,      // 即時応答モード
                master_clock_id = 0,    // マスタークロック設定
                time_signal_id = 0,     // タイミング信号選択
                dst_start_time = "01/1/SUN/00", // サマータイム開始日時    
                dst_end_time = "01/1/SUN/00",   // サマータイム終了日時
                clock_sync_time = "03:00",      // 定時刻補正時刻              
                passwd = oCF.PasswordEncorder("guest", systemName), // 局暗証番号
                sta_passwd = 0,         // 局設定暗証番号
                language = OS_language, // 使用言語
                multicast_addr = "225.0.0.0",    // マルチキャストベースアドレス
                siren_no = 1,            // サイレン制御シーケンス番号
                NTP_client_id = 0,      // NTPクライアント設定
                svr_addr = "",          // NTPサーバアドレス
                NTP_port = "",          // NTPポート番号
                NTP_start_time = "02:45"    // NTP時刻読込開始時間
            };
            // InsertOnSubmit only queues the object in the DataContext's change set. The INSERT
            // for it runs at SubmitChanges, together with the Paging and blocking rows queued
            // after it.
            db.SystemInfo.InsertOnSubmit(sys);

            // Creates paging destinations 1 to 192. Their pk values run from name_001 to name_192,
            // and their names from "pag 1" to "pag 192".
            for (short i = 0; i < 192; i++)
            {
                // Paging(放送先)
                Paging pg = new Paging
                {
                    system_name = systemName,
                    pk = systemName + '_' + (i+1).ToString("000"),
                    pag_no = (short)(i + 1),
                    pag_name = "pag " + (i+1).ToString()
                };
                // Worked example with systemName "S1": i = 0 gives pk "S1_001", pag_no 1 and
                // pag_name "pag 1", and i = 191 gives "S1_192", 192 and "pag 192". The "000"
                // format pads to three digits, so every pk suffix here has the same width.
                db.Paging.InsertOnSubmit(pg);
            }
            // Creates blocking groups 1 to 31 only. The upper bound 32 is exclusive, so the pk
            // values run from name_001 to name_031.
            for (byte i = 1; i < 32; i++)
            {
                // BlockingGroup(ブロック放送グループ)
                BlockingGroup bg = new BlockingGroup
                {
                    system_name = systemName,
                    pk = systemName + '_' + i.ToString("000"),
                    no = i
                };
                // The byte counter goes straight into no, so the values are 1 through 31, and i =
                // 7 gives pk systemName + "_007". A byte counter can never reach 256, so a bound
                // above 255 would never end the loop.
                db.BlockingGroup.InsertOnSubmit(bg);
            }
            // This loop includes both ends, so it creates 193 rows with pag_no 0 through 192. The
            // pk values run from name_000 to name_192. This range differs from the Paging loop,
            // which starts at 1.
            for (short i = 0; i <= 192; i++)
            {
                // BlockingPaging(放送先ブロック参加状態)
                BlockingPaging bp = new BlockingPaging
                {
                    system_name = systemName,
                    pk = systemName + '_' + i.ToString("000"),
                    pag_no = i
                };
                // pag_no receives the short counter itself. The row for pag_no 0 therefore gets pk
                // systemName + "_000", a suffix the Paging loop above never produces because it
                // starts at 1.
                db.BlockingPaging.InsertOnSubmit(bp);
            }
            // Nothing reaches the database until this call. A failure here leaves none of the new
            // rows stored.
            db.SubmitChanges();

            // Reaching this line means SubmitChanges returned without throwing. A database error
            // there propagates as an exception rather than becoming a false result.
            return true;
        }

        /// <summary>
        /// Creates a new system with the same defaults, but only inside the given dataset. The
        /// caller decides when and whether the dataset is saved. Returns false without adding rows
        /// if the name already exists.
        /// </summary>
        public bool MakeNewSystem(ConfigDataSet db, string systemName){
            // The name is escaped so that a quote inside it cannot break the Select filter
            // expression.
            DataRow[] rows = db.SystemInfo.Select("system_name = '" + EscapeFilterValue(systemName) + "'");
            // Any match at all means the name is taken. DataTable.Select compares strings under
            // the table's CaseSensitive setting, so whether "abc" and "ABC" collide depends on how
            // the dataset is configured.
            if (rows.Count() != 0)
            {
                return false;
            }

            //システム配下の各テーブルのデフォルト値を初期化
            GetLanguage();
            // Created here only to encode the default password for the passwd column below.
            N8000.CommonFunctions oCF = new N8000.CommonFunctions();
            // A local alias for db.SystemInfo. It is the same DataTable object, so rows added
            // through it appear in the dataset.
            DataTable SystemInfo = db.SystemInfo;
            // NewRow takes the table's schema and column defaults. Every column the defaults
            // depend on is then set explicitly below.
            DataRow sys = SystemInfo.NewRow();		// テーブルのスキーマを保持して新しいデータ行を作成
            // The new row is detached until Rows.Add at the end of this block. Setting columns
            // before that does not make the row visible to Select.
            sys["system_name"] = systemName;
            sys["sta_no_digits"] = 2;       // 局番桁数
            sys["pag_no_digits"] = 1;       // 放送番号桁数
            sys["ctrl_no_digits"] = 2;      // 制御番号桁数
            sys["co_passwd"] = 0;           // CO設定暗証番号
            sys["response_mode"] = 0;       // 即時応答モード
            sys["master_clock_id"] = 0;     // マスタークロック設定
            sys["time_signal_id"] = 0;      // タイミング信号選択
            // Set explicitly here as false.
            sys["DST_enable"] = false;      // サマータイム設定
            sys["dst_start_time"] = "01/1/SUN/00";  // サマータイム開始日時
            sys["dst_end_time"] = "01/1/SUN/00";    // サマータイム終了日時
            sys["clock_sync_time"] = "03:00";       // 定時刻補正時刻
            // The default password is encoded with the new system name, in the same way as the
            // database version.
            sys["passwd"] = oCF.PasswordEncorder("guest", systemName);  // 局暗証番号
            sys["sta_passwd"] = 0;          // 局設定暗証番号
            // GetLanguage ran just above, so this is the current culture's two-letter code, for
            // example "en" for "en-US".
            sys["language"] = OS_language; // 使用言語
            sys["multicast_addr"] = "225.0.0.0";// マルチキャストベースアドレス
            sys["siren_no"] = 1;            // サイレン制御シーケンス番号
            sys["NTP_client_id"] = 0;       // NTPクライアント設定
            sys["svr_addr"] = "";           // NTPサーバアドレス
            sys["NTP_port"] = "";           // NTPポート番号
            sys["NTP_start_time"] = "02:45";// NTP時刻読込開始時間
            // Rows are attached one by one as they are built, unlike CopySystem. If a later step
            // throws, for example on a column name missing from the schema, the rows added before
            // it stay in the dataset.
            SystemInfo.Rows.Add(sys);		// 行を追加

            // Same alias pattern as SystemInfo: db.Paging itself, not a copy.
            DataTable Paging = db.Paging;
            // Paging destinations 1 to 192, matching the database version.
            for (short i = 0; i < 192; i++)
            {
                // Paging(放送先)
                DataRow pg = Paging.NewRow();
                pg["system_name"] = systemName;
                // Same pk form as the database overload. With systemName "S1" and i = 9, pk is
                // "S1_010" and pag_no is 10.
                pg["pk"] = systemName + '_' + (i + 1).ToString("000");
                // (i + 1) is an int, so the cast stores a boxed short in the column value.
                pg["pag_no"] = (short)(i + 1);
                pg["pag_name"] = "pag " + (i + 1).ToString();
                Paging.Rows.Add(pg);		// 行を追加
            }
            // BlockingPaging is fetched here, before the group loop, though only the second loop
            // below uses it.
            DataTable BlockingGroup = db.BlockingGroup;
            DataTable BlockingPaging = db.BlockingPaging;
            // Blocking groups 1 to 31. Each group's 31 member flags, grp1 to grp31, start as
            // false.
            for (byte i = 1; i < 32; i++)
            {
                // BlockingGroup(ブロック放送グループ)
                DataRow bg = BlockingGroup.NewRow();
                bg["system_name"] = systemName;
                bg["pk"] = systemName + '_' + i.ToString("000");
                // no receives the byte counter, so the group numbers run 1 through 31.
                bg["no"] = i;
                // The inner loop forms the names grp1 to grp31 by appending j to "grp". A name
                // missing from the table schema makes the DataRow indexer throw.
                for (byte j = 1; j < 32; j++)
                {
                    string sGrpN = "grp";
                    sGrpN += j.ToString();
                    // Every flag is set to false explicitly rather than left to the column's
                    // default, so a new group starts with no member flags set.
                    bg[sGrpN] = false;
                }
                // Each group row is attached as soon as its 31 flags are set.
                BlockingGroup.Rows.Add(bg);		// 行を追加
            }
            // Includes both ends: 193 rows, pag_no 0 to 192, with pk values from name_000 to
            // name_192. All grp flags start as false.
            for (short i = 0; i <= 192; i++)
            {
                // BlockingPaging(放送先ブロック参加状態)
                DataRow bp = BlockingPaging.NewRow();
                // The pk suffix here starts at "_000", one lower than Paging's first suffix
                // "_001".
                bp["system_name"] = systemName;
                bp["pk"] = systemName + '_' + i.ToString("000");
                // i is already a short here, so the cast changes nothing at run time. It keeps the
                // stored type the same as in the Paging loop.
                bp["pag_no"] = (short)i;
                // This is the same grp1 to grp31 list as the group rows, so each of the 193 rows
                // carries one flag per blocking group.
                for (byte j = 1; j < 32; j++)
                {
                    string sGrpN = "grp";
                    sGrpN += j.ToString();
                    bp[sGrpN] = false;
                }
                BlockingPaging.Rows.Add(bp);		// 行を追加
            }

            // Reached after 1 SystemInfo, 192 Paging, 31 BlockingGroup and 193 BlockingPaging rows
            // have been added: 417 rows in all.
            return true;
        }

        /// <summary>
        /// Builds every copied row for all tables first and adds them to the dataset only at the
        /// end. An early return of false therefore leaves the dataset unchanged, even when Paging,
        /// BlockingGroup or BlockingPaging turns out to be empty partway through. Returns false
        /// when copyTo already exists or copyFrom does not exist.
        /// </summary>
        public bool CopySystem(ConfigDataSet db, string copyFrom, string copyTo)
        {
            // コピー先システム名がすでに登録されているか確認
            DataRow[] rows = db.SystemInfo.Select("system_name = '" + EscapeFilterValue(copyTo) + "'");
            // The target name is checked before the source. If copyFrom and copyTo are equal and
            // the system exists, the method returns false at this line.
            if (rows.Count() != 0)
            {
                return false;
            }

            // コピー元システムが登録されているか確認
            rows = db.SystemInfo.Select("system_name = '" + EscapeFilterValue(copyFrom) + "'");
            // On success, rows holds the source SystemInfo matches. The same variable is then
            // reused for every table's Select below.
            if (rows.Count() == 0)
            {
                return false;
            }

            // Both counters are shared by all table blocks. copyFromCnt holds the current table's
            // source row count, and copyCnt indexes that table's new array after a reset to 0
            // before each loop.
            int copyFromCnt = 0;		// コピー元テーブルの行数
            int copyCnt = 0;			// コピー先テーブルの作成行数
            // Used twice: to decode the source password under copyFrom and to encode it again
            // under copyTo.
            N8000.CommonFunctions oCF = new N8000.CommonFunctions();
            DataRow srcRow;
            // Only the first match is used. Any further SystemInfo rows with the same name are not
            // read.
            srcRow = rows.ElementAt(0);
            // The stored password is encoded together with the system name. It is decoded here
            // with the source name so it can be re-encoded under copyTo at the assignment to
            // SI["passwd"]. Copying the encoded value directly would tie it to the wrong name.
            string cPasswd = oCF.PasswordDecorder(srcRow["passwd"].ToString(), copyFrom);

            // Table : SystemInfo
            DataTable SystemInfo = db.SystemInfo;
            // SI stays detached until the add phase at the end, so an early return discards it
            // without touching the table.
            DataRow SI = SystemInfo.NewRow();		// テーブルのスキーマを保持して新しいデータ行を作成
            //　行の内容をコピー
            SI["system_name"] = copyTo;
            SI["sta_no_digits"] = srcRow["sta_no_digits"];       // 局番桁数
            SI["pag_no_digits"] = srcRow["pag_no_digits"];       // 放送番号桁数
            SI["ctrl_no_digits"] = srcRow["ctrl_no_digits"];      // 制御番号桁数
            SI["co_passwd"] = srcRow["co_passwd"];           // CO設定暗証番号
            SI["response_mode"] = srcRow["response_mode"];       // 即時応答モード
            SI["master_clock_id"] = srcRow["master_clock_id"];     // マスタークロック設定
            SI["time_signal_id"] = srcRow["time_signal_id"];      // タイミング信号選択
            SI["DST_enable"] = srcRow["DST_enable"];      // サマータイム設定
            SI["dst_start_time"] = srcRow["dst_start_time"];  // サマータイム開始日時
            SI["dst_end_time"] = srcRow["dst_end_time"];    // サマータイム終了日時
            SI["clock_sync_time"] = srcRow["clock_sync_time"];       // 定時刻補正時刻
            // cPasswd holds the value decoded under copyFrom. The stored result is therefore
            // whatever the encoder yields for that value and copyTo.
            SI["passwd"] = oCF.PasswordEncorder(cPasswd, copyTo);  // 局暗証番号
            SI["sta_passwd"] = srcRow["sta_passwd"];          // 局設定暗証番号
            // The language comes from the source row, not from OS_language. A copy keeps the
            // source system's language whatever the current culture is.
            SI["language"] = srcRow["language"]; // 使用言語
            SI["multicast_addr"] = srcRow["multicast_addr"];// マルチキャストベースアドレス
            SI["siren_no"] = srcRow["siren_no"];            // サイレン制御シーケンス番号
            SI["NTP_client_id"] = srcRow["NTP_client_id"];       // NTPクライアント設定
            SI["svr_addr"] = srcRow["svr_addr"];           // NTPサーバアドレス
            SI["NTP_port"] = srcRow["NTP_port"];           // NTPポート番号
            SI["NTP_start_time"] = srcRow["NTP_start_time"];// NTP時刻読込開始時間

            // Table : Paging 
            rows = db.Paging.Select("system_name = '" + EscapeFilterValue(copyFrom) + "'");
            // Count() is the Linq extension on the array and gives its length. The same pattern
            // repeats for each table below.
            copyFromCnt = rows.Count();
            DataRow[] Paging;
            // Paging, BlockingGroup and BlockingPaging are required. A source without rows in any
            // of them aborts the copy before anything has been added.
            if (copyFromCnt != 0)
            {
                // The array is sized to the source count and filled from index 0, so after the
                // loop copyCnt equals copyFromCnt and no slot stays null.
                Paging = new DataRow[copyFromCnt];
                copyCnt = 0;
                foreach (DataRow dr in rows)
                {
                    // NewRow gives a detached row with the Paging schema. It is only attached in
                    // the add loop near the end of the method.
                    Paging[copyCnt] = db.Paging.NewRow();
                    Paging[copyCnt]["system_name"] = copyTo;
                    // Each pk starts with its system name. Only that prefix is swapped, and the
                    // rest is kept. For example, copyFrom "A", copyTo "B" and pk "A_005" give
                    // "B_005". This relies on every source pk beginning with exactly copyFrom.
                    Paging[copyCnt]["pk"] = copyTo + dr["pk"].ToString().Substring(copyFrom.Length);
                    Paging[copyCnt]["pag_no"] = dr["pag_no"];
                    Paging[copyCnt]["pag_name"] = dr["pag_name"];
                    copyCnt++;
                }
            }
            else
            {
                // The detached SI and any rows built so far are simply dropped, and no dataset
                // table has changed.
                return false;
            }

            // Table : BlockingGroup 
            rows = db.BlockingGroup.Select("system_name = '" + EscapeFilterValue(copyFrom) + "'");
            // BlockingGroup follows the same pattern as Paging: count, size the array, fill it, or
            // abort on zero.
            copyFromCnt = rows.Count();
            DataRow[] BlockingGroup;
            if (copyFromCnt != 0)
            {
                BlockingGroup = new DataRow[copyFromCnt];
                copyCnt = 0;
                foreach (DataRow dr in rows)
                {
                    BlockingGroup[copyCnt] = db.BlockingGroup.NewRow();
                    BlockingGroup[copyCnt]["system_name"] = copyTo;
                    // Row order and count follow the source rows as returned by Select. No rows
                    // are added or dropped.
                    BlockingGroup[copyCnt]["pk"] = copyTo + dr["pk"].ToString().Substring(copyFrom.Length);
                    BlockingGroup[copyCnt]["no"] = dr["no"];
                    // Copies the 31 group flags grp1 to grp31. The loop bound 32 is exclusive.
                    for (byte i = 1; i < 32; i++)
                    {
                        // sGrpN is rebuilt on each pass. For i = 12 it reads "grp12", which names
                        // the same column in both the source and the new row.
                        string sGrpN = "grp";
                        sGrpN += i.ToString();
                        BlockingGroup[copyCnt][sGrpN] = dr[sGrpN];
                    }
                    copyCnt++;
                }
            }
            else
            {
                // On this path the Paging array was already built. Its detached rows are dropped
                // along with SI.
                return false;
            }

            // Table : BlockingPaging 
            rows = db.BlockingPaging.Select("system_name = '" + EscapeFilterValue(copyFrom) + "'");
            copyFromCnt = rows.Count();
            DataRow[] BlockingPaging;
            if (copyFromCnt != 0)
            {
                BlockingPaging = new DataRow[copyFromCnt];
                copyCnt = 0;
                foreach (DataRow dr in rows)
                {
                    BlockingPaging[copyCnt] = db.BlockingPaging.NewRow();
                    BlockingPaging[copyCnt]["system_name"] = copyTo;
                    // Same prefix swap as the other tables. With copyFrom "Main" and copyTo "Sub",
                    // Substring(4) of "Main_000" is "_000", giving "Sub_000".
                    BlockingPaging[copyCnt]["pk"] = copyTo + dr["pk"].ToString().Substring(copyFrom.Length);
                    BlockingPaging[copyCnt]["pag_no"] = dr["pag_no"];
                    // Copies the same 31 group columns, grp1 to grp31, as BlockingGroup.
                    for (byte i = 1; i < 32; i++)
                    {
                        string sGrpN = "grp";
                        sGrpN += i.ToString();
                        BlockingPaging[copyCnt][sGrpN] = dr[sGrpN];
                    }
                    copyCnt++;
                }
            }
            else
            {
                // This is the last required table. From here on, a table with no source rows no
                // longer stops the copy.
                return false;
            }

            // Table : AF 
            rows = db.AF.Select("system_name = '" + EscapeFilterValue(copyFrom) + "'");
            // AF is the first optional table. A source without AF rows leaves the array null
            // rather than returning.
            copyFromCnt = rows.Count();
            DataRow[] AF;
            if (copyFromCnt != 0)
            {
                AF = new DataRow[copyFromCnt];
                copyCnt = 0;
                foreach (DataRow dr in rows)
                {
                    AF[copyCnt] = db.AF.NewRow();
                    AF[copyCnt]["system_name"] = copyTo;
                    // If a source pk is shorter than copyFrom, Substring throws
                    // ArgumentOutOfRangeException. The copy then ends with an exception before any
                    // row is added.
                    AF[copyCnt]["pk"] = copyTo + dr["pk"].ToString().Substring(copyFrom.Length);
                    // The remaining AF columns are copied one for one by name. A name missing from
                    // either row's schema makes the indexer throw.
                    AF[copyCnt]["id"] = dr["id"];
                    AF[copyCnt]["af_mode"] = dr["af_mode"];
                    AF[copyCnt]["input_level"] = dr["input_level"];
                    AF[copyCnt]["output_level"] = dr["output_level"];
                    AF[copyCnt]["in1_pag_id"] = dr["in1_pag_id"];
                    AF[copyCnt]["in2_pag_id"] = dr["in2_pag_id"];
                    AF[copyCnt]["in3_pag_id"] = dr["in3_pag_id"];
                    AF[copyCnt]["in4_pag_id"] = dr["in4_pag_id"];
                    AF[copyCnt]["in5_pag_id"] = dr["in5_pag_id"];
                    AF[copyCnt]["in6_pag_id"] = dr["in6_pag_id"];
                    AF[copyCnt]["in7_pag_id"] = dr["in7_pag_id"];
                    AF[copyCnt]["in8_pag_id"] = dr["in8_pag_id"];
                    AF[copyCnt]["schedule_id"] = dr["schedule_id"];
                    AF[copyCnt]["is_enable_clock_adjust"] = dr["is_enable_clock_adjust"];
                    AF[copyCnt]["clock_adjust_start"] = dr["clock_adjust_start"];
                    AF[copyCnt]["clock_adjust_stop"] = dr["clock_adjust_stop"];
                    AF[copyCnt]["sig1_time"] = dr["sig1_time"];
                    AF[copyCnt]["sig2_time"] = dr["sig2_time"];
                    AF[copyCnt]["sig3_time"] = dr["sig3_time"];
                    AF[copyCnt]["sig4_time"] = dr["sig4_time"];
                    AF[copyCnt]["sig5_time"] = dr["sig5_time"];
                    AF[copyCnt]["sig6_time"] = dr["sig6_time"];
                    AF[copyCnt]["sig7_time"] = dr["sig7_time"];
                    AF[copyCnt]["sig8_time"] = dr["sig8_time"];
                    AF[copyCnt]["sig9_time"] = dr["sig9_time"];
                    AF[copyCnt]["ext_ctrl_id"] = dr["ext_ctrl_id"];
                    AF[copyCnt]["ext_ctrl_time"] = dr["ext_ctrl_time"];
                    AF[copyCnt]["mic_line"] = dr["mic_line"];
                    copyCnt++;
                }
            }
            else
            {
                // The remaining tables are optional. A null array marks that there is nothing to
                // add, and the add loops at the end skip it.
                AF = null;
            }
            // Table : AFExternalCtrl 
            rows = db.AFExternalCtrl.Select("system_name = '" + EscapeFilterValue(copyFrom) + "'");
            // Same optional-table pattern as AF: fill the array, or leave it null when the source
            // has none.
            copyFromCnt = rows.Count();
            DataRow[] AFExternalCtrl;
            if (copyFromCnt != 0)
            {
                AFExternalCtrl = new DataRow[copyFromCnt];
                copyCnt = 0;
                foreach (DataRow dr in rows)
                {
                    AFExternalCtrl[copyCnt] = db.AFExternalCtrl.NewRow();
                    AFExternalCtrl[copyCnt]["system_name"] = copyTo;
                    // The same pk prefix swap applies to every table from here on, with the same
                    // Substring rule.
                    AFExternalCtrl[copyCnt]["pk"] = copyTo + dr["pk"].ToString().Substring(copyFrom.Length);
                    AFExternalCtrl[copyCnt]["id"] = dr["id"];
                    AFExternalCtrl[copyCnt]["ch"] = dr["ch"];
                    AFExternalCtrl[copyCnt]["ext_timer_is_enable"] = dr["ext_timer_is_enable"];
                    AFExternalCtrl[copyCnt]["ext_timer_pag_id1"] = dr["ext_timer_pag_id1"];
                    AFExternalCtrl[copyCnt]["ext_timer_pag_id2"] = dr["ext_timer_pag_id2"];
                    AFExternalCtrl[copyCnt]["ext_timer_pag_id3"] = dr["ext_timer_pag_id3"];
                    AFExternalCtrl[copyCnt]["ext_timer_pag_id4"] = dr["ext_timer_pag_id4"];
                    AFExternalCtrl[copyCnt]["ext_timer_pag_id5"] = dr["ext_timer_pag_id5"];
                    AFExternalCtrl[copyCnt]["ext_timer_pag_id6"] = dr["ext_timer_pag_id6"];
                    AFExternalCtrl[copyCnt]["ext_timer_pag_id7"] = dr["ext_timer_pag_id7"];
                    AFExternalCtrl[copyCnt]["ext_timer_pag_id8"] = dr["ext_timer_pag_id8"];
                    AFExternalCtrl[copyCnt]["ext_timer_pag_id9"] = dr["ext_timer_pag_id9"];
                    AFExternalCtrl[copyCnt]["ext_timer_pag_id10"] = dr["ext_timer_pag_id10"];
                    AFExternalCtrl[copyCnt]["ext_timer_sig_no"] = dr["ext_timer_sig_no"];
                    AFExternalCtrl[copyCnt]["ext_timer_is_enable_ctrl"] = dr["ext_timer_is_enable_ctrl"];
                    copyCnt++;
                }
            }
            else
            {
                AFExternalCtrl = null;
            }
            // Table : AudioMI
            rows = db.AudioMI.Select("system_name = '" + EscapeFilterValue(copyFrom) + "'");
            // AudioMI rows are copied column for column. Only system_name and the pk prefix
            // change.
            copyFromCnt = rows.Count();
            DataRow[] AudioMI;
            if (copyFromCnt != 0)
            {
                AudioMI = new DataRow[copyFromCnt];
                copyCnt = 0;
                foreach (DataRow dr in rows)
                {
                    AudioMI[copyCnt] = db.AudioMI.NewRow();
                    AudioMI[copyCnt]["system_name"] = copyTo;
                    AudioMI[copyCnt]["pk"] = copyTo + dr["pk"].ToString().Substring(copyFrom.Length);
                    AudioMI[copyCnt]["id"] = dr["id"];
                    AudioMI[copyCnt]["ch"] = dr["ch"];
                    AudioMI[copyCnt]["audio_in_mode"] = dr["audio_in_mode"];
                    AudioMI[copyCnt]["audio_out_mode"] = dr["audio_out_mode"];
                    AudioMI[copyCnt]["pag_id"] = dr["pag_id"];
                    AudioMI[copyCnt]["line_attr"] = dr["line_attr"];
                    AudioMI[copyCnt]["line_start"] = dr["line_start"];
                    AudioMI[copyCnt]["input_level"] = dr["input_level"];
                    AudioMI[copyCnt]["output_level"] = dr["output_level"];
                    AudioMI[copyCnt]["access"] = dr["access"];
                    AudioMI[copyCnt]["block_gr_no"] = dr["block_gr_no"];
                    copyCnt++;
                }
            }
            else
            {
                AudioMI = null;
            }
            // Table : AudioTrigger
            rows = db.AudioTrigger.Select("system_name = '" + EscapeFilterValue(copyFrom) + "'");
            // AudioTrigger follows the same optional pattern, with its trigger settings copied by
            // name.
            copyFromCnt = rows.Count();
            DataRow[] AudioTrigger;
            if (copyFromCnt != 0)
            {
                AudioTrigger = new DataRow[copyFromCnt];
                copyCnt = 0;
                foreach (DataRow dr in rows)
                {
                    AudioTrigger[copyCnt] = db.AudioTrigger.NewRow();
                    AudioTrigger[copyCnt]["system_name"] = copyTo;
                    AudioTrigger[copyCnt]["pk"] = copyTo + dr["pk"].ToString().Substring(copyFrom.Length);
                    AudioTrigger[copyCnt]["id"] = dr["id"];
                    AudioTrigger[copyCnt]["line_no"] = dr["line_no"];
                    AudioTrigger[copyCnt]["is_enable_trigger"] = dr["is_enable_trigger"];
                    AudioTrigger[copyCnt]["trigger_mode"] = dr["trigger_mode"];
                    AudioTrigger[copyCnt]["trigger_eout_id"] = dr["trigger_eout_id"];
                    AudioTrigger[copyCnt]["trigger_detect"] = dr["trigger_detect"];
                    AudioTrigger[copyCnt]["trigger_duration"] = dr["trigger_duration"];
                    AudioTrigger[copyCnt]["trigger_level"] = dr["trigger_level"];
                    AudioTrigger[copyCnt]["trigger_audio_duration"] = dr["trigger_audio_duration"];
                    AudioTrigger[copyCnt]["trigger_sensitivity"] = dr["trigger_sensitivity"];
                    copyCnt++;
                }
            }
            else
            {
                AudioTrigger = null;
            }
            // Table : CO
            rows = db.CO.Select("system_name = '" + EscapeFilterValue(copyFrom) + "'");
            // CO rows follow the same optional pattern. Their telephone and DIL values are carried
            // over unchanged.
            copyFromCnt = rows.Count();
            DataRow[] CO;
            if (copyFromCnt != 0)
            {
                CO = new DataRow[copyFromCnt];
                copyCnt = 0;
                foreach (DataRow dr in rows)
                {
                    CO[copyCnt] = db.CO.NewRow();
                    CO[copyCnt]["system_name"] = copyTo;
                    CO[copyCnt]["pk"] = copyTo + dr["pk"].ToString().Substring(copyFrom.Length);
                    CO[copyCnt]["id"] = dr["id"];
                    CO[copyCnt]["audio_in_mode"] = dr["audio_in_mode"];
                    CO[copyCnt]["audio_out_mode"] = dr["audio_out_mode"];
                    CO[copyCnt]["co_name"] = dr["co_name"];
                    CO[copyCnt]["co_line_time"] = dr["co_line_time"];
                    CO[copyCnt]["co_line_mon_time"] = dr["co_line_mon_time"];
                    CO[copyCnt]["is_enable_co_call"] = dr["is_enable_co_call"];
                    CO[copyCnt]["co_access"] = dr["co_access"];
                    CO[copyCnt]["xfer_telephone"] = dr["xfer_telephone"];
                    CO[copyCnt]["is_enable_did"] = dr["is_enable_did"];
                    CO[copyCnt]["is_enable_dil"] = dr["is_enable_dil"];
                    CO[copyCnt]["dil_representative_sta"] = dr["dil_representative_sta"];
                    CO[copyCnt]["dil_member_sta1"] = dr["dil_member_sta1"];
                    CO[copyCnt]["dil_member_sta2"] = dr["dil_member_sta2"];
                    CO[copyCnt]["dil_member_sta3"] = dr["dil_member_sta3"];
                    CO[copyCnt]["is_enable_co_passwd"] = dr["is_enable_co_passwd"];
                    CO[copyCnt]["calling_no"] = dr["calling_no"];
                    copyCnt++;
                }
            }
            else
            {
                CO = null;
            }
            // Table : Contact
            rows = db.Contact.Select("system_name = '" + EscapeFilterValue(copyFrom) + "'");
            // Contact rows follow the same optional pattern, including their pag_id and
            // block_gr_no values.
            copyFromCnt = rows.Count();
            DataRow[] Contact;
            if (copyFromCnt != 0)
            {
                Contact = new DataRow[copyFromCnt];
                copyCnt = 0;
                foreach (DataRow dr in rows)
                {
                    Contact[copyCnt] = db.Contact.NewRow();
                    Contact[copyCnt]["system_name"] = copyTo;
                    Contact[copyCnt]["pk"] = copyTo + dr["pk"].ToString().Substring(copyFrom.Length);
                    Contact[copyCnt]["id"] = dr["id"];
                    Contact[copyCnt]["ch"] = dr["ch"];
                    Contact[copyCnt]["ein_mode"] = dr["ein_mode"];
                    Contact[copyCnt]["input_signal_no"] = dr["input_signal_no"];
                    Contact[copyCnt]["pag_id"] = dr["pag_id"];
                    Contact[copyCnt]["bridge_eout"] = dr["bridge_eout"];
                    Contact[copyCnt]["remote_stn"] = dr["remote_stn"];
                    Contact[copyCnt]["remote_dial"] = dr["remote_dial"];
                    Contact[copyCnt]["direct_master"] = dr["direct_master"];
                    Contact[copyCnt]["direct_stn"] = dr["direct_stn"];
                    Contact[copyCnt]["output_device"] = dr["output_device"];
                    Contact[copyCnt]["network_surveillance"] = dr["network_surveillance"];
                    Contact[copyCnt]["line_surveillance"] = dr["line_surveillance"];
                    Contact[copyCnt]["operation_number"] = dr["operation_number"];
                    Contact[copyCnt]["block_gr_no"] = dr["block_gr_no"];
                    copyCnt++;
                }
            }
            else
            {
                Contact = null;
            }
            // Table : Equipment
            rows = db.Equipment.Select("system_name = '" + EscapeFilterValue(copyFrom) + "'");
            // Equipment rows keep the source's IP addresses and port numbers, so the copy holds
            // exactly the same network values as the source.
            copyFromCnt = rows.Count();
            DataRow[] Equipment;
            if (copyFromCnt != 0)
            {
                Equipment = new DataRow[copyFromCnt];
                copyCnt = 0;
                foreach (DataRow dr in rows)
                {
                    Equipment[copyCnt] = db.Equipment.NewRow();
                    Equipment[copyCnt]["system_name"] = copyTo;
                    Equipment[copyCnt]["pk"] = copyTo + dr["pk"].ToString().Substring(copyFrom.Length);
                    Equipment[copyCnt]["id"] = dr["id"];
                    Equipment[copyCnt]["ex_id"] = dr["ex_id"];
                    Equipment[copyCnt]["ex_name"] = dr["ex_name"];
                    Equipment[copyCnt]["ex_type"] = dr["ex_type"];
                    Equipment[copyCnt]["ip_address"] = dr["ip_address"];
                    Equipment[copyCnt]["subnet"] = dr["subnet"];
                    Equipment[copyCnt]["gateway"] = dr["gateway"];
                    Equipment[copyCnt]["webs_port"] = dr["webs_port"];
                    Equipment[copyCnt]["tcp_port"] = dr["tcp_port"];
                    Equipment[copyCnt]["udp_port"] = dr["udp_port"];
                    Equipment[copyCnt]["multicast_port"] = dr["multicast_port"];
                    Equipment[copyCnt]["wan_ip_addr"] = dr["wan_ip_addr"];
                    Equipment[copyCnt]["wan_webs_port"] = dr["wan_webs_port"];
                    Equipment[copyCnt]["wan_tcp_port"] = dr["wan_tcp_port"];
                    Equipment[copyCnt]["wan_udp_port"] = dr["wan_udp_port"];
                    Equipment[copyCnt]["network_id"] = dr["network_id"];
                    Equipment[copyCnt]["fs"] = dr["fs"];
                    Equipment[copyCnt]["len"] = dr["len"];
                    Equipment[copyCnt]["range"] = dr["range"];
                    Equipment[copyCnt]["bgm_input_no1"] = dr["bgm_input_no1"];
                    Equipment[copyCnt]["bgm_input_no2"] = dr["bgm_input_no2"];
                    Equipment[copyCnt]["bgm_input_no3"] = dr["bgm_input_no3"];
                    Equipment[copyCnt]["bgm_input_no4"] = dr["bgm_input_no4"];
                    Equipment[copyCnt]["bgm_input_no5"] = dr["bgm_input_no5"];
                    Equipment[copyCnt]["bgm_input_no6"] = dr["bgm_input_no6"];
                    Equipment[copyCnt]["bgm_input_no7"] = dr["bgm_input_no7"];
                    Equipment[copyCnt]["bgm_input_no8"] = dr["bgm_input_no8"];
                    Equipment[copyCnt]["is_receive_multicast"] = dr["is_receive_multicast"];
                    Equipment[copyCnt]["is_connectable"] = dr["is_connectable"];
                    copyCnt++;
                }
            }
            else
            {
                Equipment = null;
            }
            // Table : EquipmentPagSetting
            rows = db.EquipmentPagSetting.Select("system_name = '" + EscapeFilterValue(copyFrom) + "'");
            // The 16 line columns and 16 contact columns are each written by explicit name. The
            // effect matches a loop over line1 to line16 and contact1 to contact16.
            copyFromCnt = rows.Count();
            DataRow[] EquipmentPagSetting;
            if (copyFromCnt != 0)
            {
                EquipmentPagSetting = new DataRow[copyFromCnt];
                copyCnt = 0;
                foreach (DataRow dr in rows)
                {
                    EquipmentPagSetting[copyCnt] = db.EquipmentPagSetting.NewRow();
                    EquipmentPagSetting[copyCnt]["system_name"] = copyTo;
                    EquipmentPagSetting[copyCnt]["pk"] = copyTo + dr["pk"].ToString().Substring(copyFrom.Length);
                    EquipmentPagSetting[copyCnt]["id"] = dr["id"];
                    EquipmentPagSetting[copyCnt]["pag_no"] = dr["pag_no"];
                    EquipmentPagSetting[copyCnt]["line1"] = dr["line1"];
                    EquipmentPagSetting[copyCnt]["line2"] = dr["line2"];
                    EquipmentPagSetting[copyCnt]["line3"] = dr["line3"];
                    EquipmentPagSetting[copyCnt]["line4"] = dr["line4"];
                    EquipmentPagSetting[copyCnt]["line5"] = dr["line5"];
                    EquipmentPagSetting[copyCnt]["line6"] = dr["line6"];
                    EquipmentPagSetting[copyCnt]["line7"] = dr["line7"];
                    EquipmentPagSetting[copyCnt]["line8"] = dr["line8"];
                    EquipmentPagSetting[copyCnt]["line9"] = dr["line9"];
                    EquipmentPagSetting[copyCnt]["line10"] = dr["line10"];
                    EquipmentPagSetting[copyCnt]["line11"] = dr["line11"];
                    EquipmentPagSetting[copyCnt]["line12"] = dr["line12"];
                    EquipmentPagSetting[copyCnt]["line13"] = dr["line13"];
                    EquipmentPagSetting[copyCnt]["line14"] = dr["line14"];
                    EquipmentPagSetting[copyCnt]["line15"] = dr["line15"];
                    EquipmentPagSetting[copyCnt]["line16"] = dr["line16"];
                    EquipmentPagSetting[copyCnt]["pa1"] = dr["pa1"];
                    EquipmentPagSetting[copyCnt]["pa2"] = dr["pa2"];
                    EquipmentPagSetting[copyCnt]["contact1"] = dr["contact1"];
                    EquipmentPagSetting[copyCnt]["contact2"] = dr["contact2"];
                    EquipmentPagSetting[copyCnt]["contact3"] = dr["contact3"];
                    EquipmentPagSetting[copyCnt]["contact4"] = dr["contact4"];
                    EquipmentPagSetting[copyCnt]["contact5"] = dr["contact5"];
                    EquipmentPagSetting[copyCnt]["contact6"] = dr["contact6"];
                    EquipmentPagSetting[copyCnt]["contact7"] = dr["contact7"];
                    EquipmentPagSetting[copyCnt]["contact8"] = dr["contact8"];
                    EquipmentPagSetting[copyCnt]["contact9"] = dr["contact9"];
                    EquipmentPagSetting[copyCnt]["contact10"] = dr["contact10"];
                    EquipmentPagSetting[copyCnt]["contact11"] = dr["contact11"];
                    EquipmentPagSetting[copyCnt]["contact12"] = dr["contact12"];
                    EquipmentPagSetting[copyCnt]["contact13"] = dr["contact13"];
                    EquipmentPagSetting[copyCnt]["contact14"] = dr["contact14"];
                    EquipmentPagSetting[copyCnt]["contact15"] = dr["contact15"];
                    EquipmentPagSetting[copyCnt]["contact16"] = dr["contact16"];
                    copyCnt++;
                }
            }
            else
            {
                EquipmentPagSetting = null;
            }
            // Table : Func
            rows = db.Func.Select("system_name = '" + EscapeFilterValue(copyFrom) + "'");
            // Func rows follow the same optional pattern, with every timer and mode column copied
            // by name.
            copyFromCnt = rows.Count();
            DataRow[] Func;
            if (copyFromCnt != 0)
            {
                Func = new DataRow[copyFromCnt];
                copyCnt = 0;
                foreach (DataRow dr in rows)
                {
                    Func[copyCnt] = db.Func.NewRow();
                    Func[copyCnt]["system_name"] = copyTo;
                    Func[copyCnt]["pk"] = copyTo + dr["pk"].ToString().Substring(copyFrom.Length);
                    Func[copyCnt]["id"] = dr["id"];
                    Func[copyCnt]["is_abs_xfer"] = dr["is_abs_xfer"];
                    Func[copyCnt]["is_time_xfer"] = dr["is_time_xfer"];
                    Func[copyCnt]["abs_xfer_start_time"] = dr["abs_xfer_start_time"];
                    Func[copyCnt]["abs_xfer_end_time"] = dr["abs_xfer_end_time"];
                    Func[copyCnt]["is_busy_xfer"] = dr["is_busy_xfer"];
                    Func[copyCnt]["is_no_ans_xfer"] = dr["is_no_ans_xfer"];
                    Func[copyCnt]["no_ans_time"] = dr["no_ans_time"];
                    Func[copyCnt]["alert_time"] = dr["alert_time"];
                    Func[copyCnt]["cnv_time"] = dr["cnv_time"];
                    Func[copyCnt]["pag_answer_mode"] = dr["pag_answer_mode"];
                    Func[copyCnt]["pag_priority_mode"] = dr["pag_priority_mode"];
                    Func[copyCnt]["is_pag_signal"] = dr["is_pag_signal"];
                    Func[copyCnt]["pag_time"] = dr["pag_time"];
                    Func[copyCnt]["oneshot_time"] = dr["oneshot_time"];
                    Func[copyCnt]["calling_party_indication_mode"] = dr["calling_party_indication_mode"];
                    Func[copyCnt]["ds_out_mode"] = dr["ds_out_mode"];
                    Func[copyCnt]["is_enable_time_trigger"] = dr["is_enable_time_trigger"];
                    Func[copyCnt]["trigger_start_time"] = dr["trigger_start_time"];
                    Func[copyCnt]["trigger_end_time"] = dr["trigger_end_time"];
                    Func[copyCnt]["trigger_mon_time"] = dr["trigger_mon_time"];
                    Func[copyCnt]["pag_delay"] = dr["pag_delay"];
                    Func[copyCnt]["is_enable_input_pag_priority"] = dr["is_enable_input_pag_priority"];
                    Func[copyCnt]["ds_ext_out_mode2"] = dr["ds_ext_out_mode2"];
                    Func[copyCnt]["ds_ext_out_mode3"] = dr["ds_ext_out_mode3"];
                    Func[copyCnt]["ds_ext_out_mode4"] = dr["ds_ext_out_mode4"];
                    Func[copyCnt]["ds_ext_out_mode5"] = dr["ds_ext_out_mode5"];
                    copyCnt++;
                }
            }
            else
            {
                Func = null;
            }
            // Table : SamplingAdjust
            rows = db.SamplingAdjust.Select("system_name = '" + EscapeFilterValue(copyFrom) + "'");
            // SamplingAdjust mixes named columns with a numbered loop, shown below.
            copyFromCnt = rows.Count();
            DataRow[] SamplingAdjust;
            if (copyFromCnt != 0)
            {
                SamplingAdjust = new DataRow[copyFromCnt];
                copyCnt = 0;
                foreach (DataRow dr in rows)
                {
                    SamplingAdjust[copyCnt] = db.SamplingAdjust.NewRow();
                    SamplingAdjust[copyCnt]["system_name"] = copyTo;
                    SamplingAdjust[copyCnt]["pk"] = copyTo + dr["pk"].ToString().Substring(copyFrom.Length);
                    SamplingAdjust[copyCnt]["id"] = dr["id"];
                    SamplingAdjust[copyCnt]["syn_mode"] = dr["syn_mode"];
                    // Copies 16 destination pairs, syn1_dest_ip and syn1_dest_port through
                    // syn16_dest_ip and syn16_dest_port.
                    for (int i = 1; i <= 16; i++)
                    {
                        // For i = 3 the two names built here are "syn3_dest_ip" and
                        // "syn3_dest_port". The loop runs 1 to 16 inclusive, so it sets 32
                        // columns.
                        string sSynN = "syn";
                        sSynN += i.ToString() + "_dest_ip";
                        SamplingAdjust[copyCnt][sSynN] = dr[sSynN];
                        sSynN = "syn";
                        sSynN += i.ToString() + "_dest_port";
                        SamplingAdjust[copyCnt][sSynN] = dr[sSynN];
                    }
                    // These two columns come after the loop. The order has no effect because each
                    // value is set by column name.
                    SamplingAdjust[copyCnt]["syn_source"] = dr["syn_source"];
                    SamplingAdjust[copyCnt]["syn_multi"] = dr["syn_multi"];
                    copyCnt++;
                }
            }
            else
            {
                SamplingAdjust = null;
            }
            // Table : ScanMonitorGroup
            rows = db.ScanMonitorGroup.Select("system_name = '" + EscapeFilterValue(copyFrom) + "'");
            // ScanMonitorGroup follows the same optional pattern, with one numbered loop.
            copyFromCnt = rows.Count();
            DataRow[] ScanMonitorGroup;
            if (copyFromCnt != 0)
            {
                ScanMonitorGroup = new DataRow[copyFromCnt];
                copyCnt = 0;
                foreach (DataRow dr in rows)
                {
                    ScanMonitorGroup[copyCnt] = db.ScanMonitorGroup.NewRow();
                    ScanMonitorGroup[copyCnt]["system_name"] = copyTo;
                    ScanMonitorGroup[copyCnt]["pk"] = copyTo + dr["pk"].ToString().Substring(copyFrom.Length);
                    ScanMonitorGroup[copyCnt]["id"] = dr["id"];
                    ScanMonitorGroup[copyCnt]["line_no"] = dr["line_no"];
                    ScanMonitorGroup[copyCnt]["group_no"] = dr["group_no"];
                    // Copies 16 columns, mon_grp_sta1 through mon_grp_sta16.
                    for (int i = 1; i <= 16; i++)
                    {
                        // For i = 16 the name is "mon_grp_sta16". The loop includes both 1 and 16.
                        string sMonSta = "mon_grp_sta" + i.ToString();
                        ScanMonitorGroup[copyCnt][sMonSta] = dr[sMonSta];
                    }
                    copyCnt++;
                }
            }
            else
            {
                ScanMonitorGroup = null;
            }
            // Table : Station
            rows = db.Station.Select("system_name = '" + EscapeFilterValue(copyFrom) + "'");
            // Station has the widest rows. Most columns are named one by one, and two loops cover
            // the numbered groups.
            copyFromCnt = rows.Count();
            DataRow[] Station;
            if (copyFromCnt != 0)
            {
                Station = new DataRow[copyFromCnt];
                copyCnt = 0;
                foreach (DataRow dr in rows)
                {
                    Station[copyCnt] = db.Station.NewRow();
                    Station[copyCnt]["system_name"] = copyTo;
                    Station[copyCnt]["pk"] = copyTo + dr["pk"].ToString().Substring(copyFrom.Length);
                    Station[copyCnt]["id"] = dr["id"];
                    Station[copyCnt]["line_no"] = dr["line_no"];
                    Station[copyCnt]["sta_type"] = dr["sta_type"];
                    Station[copyCnt]["sta_no"] = dr["sta_no"];
                    Station[copyCnt]["sta_name"] = dr["sta_name"];
                    Station[copyCnt]["block_gr_no"] = dr["block_gr_no"];
                    Station[copyCnt]["is_enable_pag"] = dr["is_enable_pag"];
                    Station[copyCnt]["is_enable_emerg_pag"] = dr["is_enable_emerg_pag"];
                    Station[copyCnt]["is_enable_ctrl"] = dr["is_enable_ctrl"];
                    Station[copyCnt]["is_enable_monitor"] = dr["is_enable_monitor"];
                    Station[copyCnt]["door_sta_timer"] = dr["door_sta_timer"];
                    Station[copyCnt]["is_enable_emerg_call"] = dr["is_enable_emerg_call"];
                    Station[copyCnt]["is_trigger_setting"] = dr["is_trigger_setting"];
                    Station[copyCnt]["receipt_mode"] = dr["receipt_mode"];
                    Station[copyCnt]["auto_callsig"] = dr["auto_callsig"];
                    Station[copyCnt]["manual_callsig"] = dr["manual_callsig"];
                    Station[copyCnt]["priority_call_level"] = dr["priority_call_level"];
                    Station[copyCnt]["rec_id"] = dr["rec_id"];
                    Station[copyCnt]["door_remote"] = dr["door_remote"];
                    Station[copyCnt]["calling_no"] = dr["calling_no"];
                    // Copies called_no1 through called_no8.
                    for (int i = 1; i <= 8; i++)
                    {
                        // For i = 8 the name is "called_no8", the last one this loop copies.
                        string strColumn = "called_no" + i.ToString();
                        Station[copyCnt][strColumn] = dr[strColumn];
                    }
                    // Copies gr_member1 through gr_member15.
                    for (int i = 1; i <= 15; i++)
                    {
                        // For i = 15 the name is "gr_member15". The loop stops at 15, unlike the
                        // 16-column loops of other tables.
                        string strColumn = "gr_member" + i.ToString();
                        Station[copyCnt][strColumn] = dr[strColumn];
                    }
                    Station[copyCnt]["mic_level"] = dr["mic_level"];
                    Station[copyCnt]["sp_level"] = dr["sp_level"];
                    Station[copyCnt]["sig_level"] = dr["sig_level"];
                    Station[copyCnt]["priority_sta"] = dr["priority_sta"];
                    Station[copyCnt]["priority_lim"] = dr["priority_lim"];
                    Station[copyCnt]["mon_time"] = dr["mon_time"];
                    Station[copyCnt]["mon_alert"] = dr["mon_alert"];
                    Station[copyCnt]["onetouch7"] = dr["onetouch7"];
                    Station[copyCnt]["onetouch8"] = dr["onetouch8"];
                    Station[copyCnt]["onetouch9"] = dr["onetouch9"];
                    Station[copyCnt]["onetouch0"] = dr["onetouch0"];
                    Station[copyCnt]["onetouch_oh"] = dr["onetouch_oh"];
                    Station[copyCnt]["bgm_mode"] = dr["bgm_mode"];
                    Station[copyCnt]["remote"] = dr["remote"];
                    Station[copyCnt]["is_enable_msg_pag"] = dr["is_enable_msg_pag"];
                    Station[copyCnt]["start_mode"] = dr["start_mode"];
                    Station[copyCnt]["repeat_param"] = dr["repeat_param"];
                    Station[copyCnt]["msg_pag_id"] = dr["msg_pag_id"];
                    Station[copyCnt]["interlock_mode"] = dr["interlock_mode"];
                    Station[copyCnt]["interlock_contact"] = dr["interlock_contact"];
                    Station[copyCnt]["rec_mode"] = dr["rec_mode"];
                    Station[copyCnt]["is_enable_internal_eout"] = dr["is_enable_internal_eout"];
                    Station[copyCnt]["mpag_direction"] = dr["mpag_direction"];
                    Station[copyCnt]["internal_eout_mode"] = dr["internal_eout_mode"];
                    Station[copyCnt]["mpag_priority_order"] = dr["mpag_priority_order"];
                    Station[copyCnt]["is_enable_invalid_mpag"] = dr["is_enable_invalid_mpag"];
                    Station[copyCnt]["invalid_mpag_start_time"] = dr["invalid_mpag_start_time"];
                    Station[copyCnt]["invalid_mpag_stop_time"] = dr["invalid_mpag_stop_time"];
                    Station[copyCnt]["sp_talking"] = dr["sp_talking"];
                    Station[copyCnt]["sp_paging"] = dr["sp_paging"];
                    Station[copyCnt]["ein_dial"] = dr["ein_dial"];
                    Station[copyCnt]["second_call_level"] = dr["second_call_level"];
                    Station[copyCnt]["third_call_level"] = dr["third_call_level"];
                    Station[copyCnt]["talkkey_mode"] = dr["talkkey_mode"];
                    Station[copyCnt]["talkkey_timeout"] = dr["talkkey_timeout"];
                    Station[copyCnt]["start_chime"] = dr["start_chime"];
                    Station[copyCnt]["end_chime"] = dr["end_chime"];
                    Station[copyCnt]["chime_vol"] = dr["chime_vol"];
                    Station[copyCnt]["delay_time"] = dr["delay_time"];
                    Station[copyCnt]["setting_priority"] = dr["setting_priority"];
                    Station[copyCnt]["num_of_rm"] = dr["num_of_rm"];
                    Station[copyCnt]["is_restriction"] = dr["is_restriction"];
                    Station[copyCnt]["activation_code"] = dr["activation_code"];
                    Station[copyCnt]["is_long_press"] = dr["is_long_press"];
                    Station[copyCnt]["msg_mute"] = dr["msg_mute"];
                    copyCnt++;
                }
            }
            else
            {
                Station = null;
            }
            // Table : TimeEvent
            rows = db.TimeEvent.Select("system_name = '" + EscapeFilterValue(copyFrom) + "'");
            // TimeEvent follows the same optional pattern, with one loop for its numbered paging
            // ids.
            copyFromCnt = rows.Count();
            DataRow[] TimeEvent;
            if (copyFromCnt != 0)
            {
                TimeEvent = new DataRow[copyFromCnt];
                copyCnt = 0;
                foreach (DataRow dr in rows)
                {
                    TimeEvent[copyCnt] = db.TimeEvent.NewRow();
                    TimeEvent[copyCnt]["system_name"] = copyTo;
                    TimeEvent[copyCnt]["pk"] = copyTo + dr["pk"].ToString().Substring(copyFrom.Length);
                    TimeEvent[copyCnt]["id"] = dr["id"];
                    TimeEvent[copyCnt]["event_no"] = dr["event_no"];
                    TimeEvent[copyCnt]["schedule_id"] = dr["schedule_id"];
                    TimeEvent[copyCnt]["event_time"] = dr["event_time"];
                    TimeEvent[copyCnt]["day_of_week"] = dr["day_of_week"];
                    TimeEvent[copyCnt]["day"] = dr["day"];
                    // Copies event_pag_id1 through event_pag_id10.
                    for (int i = 1; i <= 10; i++)
                    {
                        // For i = 10 the name is "event_pag_id10". The loop includes both 1 and
                        // 10.
                        string strColumn = "event_pag_id" + i.ToString();
                        TimeEvent[copyCnt][strColumn] = dr[strColumn];
                    }
                    TimeEvent[copyCnt]["event_sig_no"] = dr["event_sig_no"];
                    TimeEvent[copyCnt]["is_enable_ctrl"] = dr["is_enable_ctrl"];
                    TimeEvent[copyCnt]["schedule_name"] = dr["schedule_name"];
                    copyCnt++;
                }
            }
            else
            {
                TimeEvent = null;
            }
            // Table : Transfer
            rows = db.Transfer.Select("system_name = '" + EscapeFilterValue(copyFrom) + "'");
            // Transfer rows follow the same optional pattern, with four transfer columns copied by
            // name.
            copyFromCnt = rows.Count();
            DataRow[] Transfer;
            if (copyFromCnt != 0)
            {
                Transfer = new DataRow[copyFromCnt];
                copyCnt = 0;
                foreach (DataRow dr in rows)
                {
                    Transfer[copyCnt] = db.Transfer.NewRow();
                    Transfer[copyCnt]["system_name"] = copyTo;
                    Transfer[copyCnt]["pk"] = copyTo + dr["pk"].ToString().Substring(copyFrom.Length);
                    Transfer[copyCnt]["id"] = dr["id"];
                    Transfer[copyCnt]["line_no"] = dr["line_no"];
                    Transfer[copyCnt]["xfer_abs"] = dr["xfer_abs"];
                    Transfer[copyCnt]["xfer_time"] = dr["xfer_time"];
                    Transfer[copyCnt]["xfer_noans"] = dr["xfer_noans"];
                    Transfer[copyCnt]["xfer_busy"] = dr["xfer_busy"];
                    copyCnt++;
                }
            }
            else
            {
                Transfer = null;
            }
            // Table : ExtSysInfo
            rows = db.ExtSysInfo.Select("system_name = '" + EscapeFilterValue(copyFrom) + "'");
            // ExtSysInfo rows follow the same optional pattern.
            copyFromCnt = rows.Count();
            DataRow[] ExtSysInfo;
            if (copyFromCnt != 0)
            {
                ExtSysInfo = new DataRow[copyFromCnt];
                copyCnt = 0;
                foreach (DataRow dr in rows)
                {
                    ExtSysInfo[copyCnt] = db.ExtSysInfo.NewRow();
                    ExtSysInfo[copyCnt]["system_name"] = copyTo;
                    ExtSysInfo[copyCnt]["pk"] = copyTo + dr["pk"].ToString().Substring(copyFrom.Length);
                    ExtSysInfo[copyCnt]["id"] = dr["id"];
                    ExtSysInfo[copyCnt]["mode"] = dr["mode"];
                    ExtSysInfo[copyCnt]["ext_sys_id"] = dr["ext_sys_id"];
                    ExtSysInfo[copyCnt]["slot_eq_id"] = dr["slot_eq_id"];
                    ExtSysInfo[copyCnt]["slot_no"] = dr["slot_no"];
                    copyCnt++;
                }
            }
            else
            {
                ExtSysInfo = null;
            }
            // Table : RMFuncKey
            rows = db.RMFuncKey.Select("system_name = '" + EscapeFilterValue(copyFrom) + "'");
            // RMFuncKey rows follow the same optional pattern, with their two mode and value
            // pairs.
            copyFromCnt = rows.Count();
            DataRow[] RMFuncKey;
            if (copyFromCnt != 0)
            {
                RMFuncKey = new DataRow[copyFromCnt];
                copyCnt = 0;
                foreach (DataRow dr in rows)
                {
                    RMFuncKey[copyCnt] = db.RMFuncKey.NewRow();
                    RMFuncKey[copyCnt]["system_name"] = copyTo;
                    RMFuncKey[copyCnt]["pk"] = copyTo + dr["pk"].ToString().Substring(copyFrom.Length);
                    RMFuncKey[copyCnt]["id"] = dr["id"];
                    RMFuncKey[copyCnt]["key_no"] = dr["key_no"];
                    RMFuncKey[copyCnt]["mode1"] = dr["mode1"];
                    RMFuncKey[copyCnt]["value1"] = dr["value1"];
                    RMFuncKey[copyCnt]["mode2"] = dr["mode2"];
                    RMFuncKey[copyCnt]["value2"] = dr["value2"];
                    copyCnt++;
                }
            }
            else
            {
                RMFuncKey = null;
            }
            // Table : RMPattern
            rows = db.RMPattern.Select("system_name = '" + EscapeFilterValue(copyFrom) + "'");
            // This is the last table read. After it, each array is either fully built or null, and
            // the add phase can begin.
            copyFromCnt = rows.Count();
            DataRow[] RMPattern;
            if (copyFromCnt != 0)
            {
                RMPattern = new DataRow[copyFromCnt];
                copyCnt = 0;
                foreach (DataRow dr in rows)
                {
                    RMPattern[copyCnt] = db.RMPattern.NewRow();
                    RMPattern[copyCnt]["system_name"] = copyTo;
                    RMPattern[copyCnt]["pk"] = copyTo + dr["pk"].ToString().Substring(copyFrom.Length);
                    RMPattern[copyCnt]["id"] = dr["id"];
                    RMPattern[copyCnt]["type"] = dr["type"];
                    RMPattern[copyCnt]["pattern_no"] = dr["pattern_no"];
                    RMPattern[copyCnt]["ext_sys_id"] = dr["ext_sys_id"];
                    RMPattern[copyCnt]["ext_pattern_id"] = dr["ext_pattern_id"];
                    RMPattern[copyCnt]["value"] = dr["value"];
                    copyCnt++;
                }
            }
            else
            {
                RMPattern = null;
            }

            // The new SystemInfo row is added first, then each table in a fixed order. Adding only
            // after all rows are built keeps a failed copy from leaving a partial system in the
            // dataset.
            SystemInfo.Rows.Add(SI);		// 行を追加

            // The three required arrays are never null here, because an empty source returned
            // earlier. The check keeps the same shape as the optional tables.
            if (Paging != null)
            {
                // The rows are added in the order Select returned the source rows, and copyCnt is
                // reused as the index.
                for (copyCnt = 0; copyCnt < Paging.Count(); copyCnt++)
                {
                    // If the table enforces a key and a new row breaks it, Rows.Add throws. Rows
                    // added before that point, including SI, stay in the dataset.
                    db.Paging.Rows.Add(Paging[copyCnt]);
                }
            }
            if (BlockingGroup != null)
            {
                for (copyCnt = 0; copyCnt < BlockingGroup.Count(); copyCnt++)
                {
                    db.BlockingGroup.Rows.Add(BlockingGroup[copyCnt]);
                }
            }
            if (BlockingPaging != null)
            {
                for (copyCnt = 0; copyCnt < BlockingPaging.Count(); copyCnt++)
                {
                    db.BlockingPaging.Rows.Add(BlockingPaging[copyCnt]);
                }
            }
            // For optional tables, null means the source had no rows, so this block adds nothing.
            if (AF != null)
            {
                for (copyCnt = 0; copyCnt < AF.Count(); copyCnt++)
                {
                    db.AF.Rows.Add(AF[copyCnt]);
                }
            }
            if (AFExternalCtrl != null)
            {
                for (copyCnt = 0; copyCnt < AFExternalCtrl.Count(); copyCnt++)
                {
                    db.AFExternalCtrl.Rows.Add(AFExternalCtrl[copyCnt]);
                }
            }
            if (AudioMI != null)
            {
                for (copyCnt = 0; copyCnt < AudioMI.Count(); copyCnt++)
                {
                    db.AudioMI.Rows.Add(AudioMI[copyCnt]);
                }
            }
            if (AudioTrigger != null)
            {
                for (copyCnt = 0; copyCnt < AudioTrigger.Count(); copyCnt++)
                {
                    db.AudioTrigger.Rows.Add(AudioTrigger[copyCnt]);
                }
            }
            if (CO != null)
            {
                for (copyCnt = 0; copyCnt < CO.Count(); copyCnt++)
                {
                    db.CO.Rows.Add(CO[copyCnt]);
                }
            }
            if (Contact != null)
            {
                for (copyCnt = 0; copyCnt < Contact.Count(); copyCnt++)
                {
                    db.Contact.Rows.Add(Contact[copyCnt]);
                }
            }
            if (Equipment != null)
            {
                for (copyCnt = 0; copyCnt < Equipment.Count(); copyCnt++)
                {
                    db.Equipment.Rows.Add(Equipment[copyCnt]);
                }
            }
            if (EquipmentPagSetting != null)
            {
                for (copyCnt = 0; copyCnt < EquipmentPagSetting.Count(); copyCnt++)
                {
                    db.EquipmentPagSetting.Rows.Add(EquipmentPagSetting[copyCnt]);
                }
            }
            if (Func != null)
            {
                for (copyCnt = 0; copyCnt < Func.Count(); copyCnt++)
                {
                    db.Func.Rows.Add(Func[copyCnt]);
                }
            }
            if (SamplingAdjust != null)
            {
                for (copyCnt = 0; copyCnt < SamplingAdjust.Count(); copyCnt++)
                {
                    db.SamplingAdjust.Rows.Add(SamplingAdjust[copyCnt]);
                }
            }
            if (ScanMonitorGroup != null)
            {
                for (copyCnt = 0; copyCnt < ScanMonitorGroup.Count(); copyCnt++)
                {
                    db.ScanMonitorGroup.Rows.Add(ScanMonitorGroup[copyCnt]);
                }
            }
            if (Station != null)
            {
                for (copyCnt = 0; copyCnt < Station.Count(); copyCnt++)
                {
                    db.Station.Rows.Add(Station[copyCnt]);
                }
            }
            if (TimeEvent != null)
            {
                for (copyCnt = 0; copyCnt < TimeEvent.Count(); copyCnt++)
                {
                    db.TimeEvent.Rows.Add(TimeEvent[copyCnt]);
                }
            }
            if (Transfer != null)
            {
                for (copyCnt = 0; copyCnt < Transfer.Count(); copyCnt++)
                {
                    db.Transfer.Rows.Add(Transfer[copyCnt]);
                }
            }
            if (ExtSysInfo != null)
            {
                for (copyCnt = 0; copyCnt < ExtSysInfo.Count(); copyCnt++)
                {
                    db.ExtSysInfo.Rows.Add(ExtSysInfo[copyCnt]);
                }
            }
            if (RMFuncKey != null)
            {
                for (copyCnt = 0; copyCnt < RMFuncKey.Count(); copyCnt++)
                {
                    db.RMFuncKey.Rows.Add(RMFuncKey[copyCnt]);
                }
            }
            if (RMPattern != null)
            {
                for (copyCnt = 0; copyCnt < RMPattern.Count(); copyCnt++)
                {
                    db.RMPattern.Rows.Add(RMPattern[copyCnt]);
                }
            }
            // Reached once SI and every built row have been attached. The dataset is not saved
            // here, so writing it out is left to the caller.
            return true;

        }
        /// <summary>
        /// Reads into db every system saved under folder, each as &lt;name&gt;\&lt;name&gt;.pi8, the
        /// place Save writes it to. A folder without that file is passed over, and a system whose
        /// name db already holds is not read again. Returns the names of the systems read.
        /// </summary>
        public List<string> ReadSystems(ConfigDataSet db, string folder)
        {
            // Stays empty when folder does not exist or when no subfolder produces a successful
            // read.
            List<string> systemNames = new List<string>();
            if (Directory.Exists(folder))
            {
                // Only direct subfolders are visited, and each folder's own name is taken as the
                // system name.
                foreach (string systemFolder in Directory.GetDirectories(folder))
                {
                    // GetFileName on a folder path gives its last segment. For example,
                    // "C:\Data\Main" yields "Main".
                    string systemName = Path.GetFileName(systemFolder);
                    // For that example, the file looked for is "C:\Data\Main\Main.pi8".
                    string pi8File = Path.Combine(systemFolder, systemName + ".pi8");
                    // The && stops early, so no DBDataConverter is created for a folder without
                    // the file. Each folder gets its own converter, bound to db and this name, and
                    // the name is listed only when ReadPI8File returns true.
                    if (File.Exists(pi8File) && new DBDataConverter(db, systemName).ReadPI8File(pi8File))
                    {
                        systemNames.Add(systemName);
                    }
                }
            }
            // The names appear in the order Directory.GetDirectories returned the folders.
            return systemNames;
        }

        /// <summary>
        /// Keeps only the first two characters of the current culture name as the language code.
        /// For example, "ja-JP" gives "ja" and "en-US" gives "en".
        /// </summary>
        private void GetLanguage()
        {
            string strLanguage;
            // The value depends on the thread's current culture at call time, not on any stored
            // setting.
            strLanguage = System.Globalization.CultureInfo.CurrentCulture.Name;
            // Substring(0, 2) needs a name of at least two characters, or it throws. "zh-Hans",
            // for example, gives "zh".
            OS_language = strLanguage.Substring(0, 2);
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted DataTable.Select literal. For
        /// example, O'Neil becomes O''Neil. A null value is returned unchanged.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            // Only single quotes change. "a'b'c" becomes "a''b''c", which the filter parser reads
            // back as a'b'c inside the quoted literal.
            return value == null ? value : value.Replace("'", "''");
        }

    }
}

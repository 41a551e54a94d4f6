/*
 * Turns the rows of the DB tables that belong to SystemName into text sections for an INI-style
 * configuration file: group blocking, paging, function settings and BGM inputs. Each method starts
 * its section with a bracketed header and writes "key=value" lines ending in "\r\n". It puts "--"
 * between repeated entries and closes the section with an empty line. The methods do not depend on
 * each other and share only DB, SystemName and MaxEquipmentSize. GetPaging, GetFunction and GetBGM
 * also take one equipment row, and its id, pk, ex_type, ex_id and bgm_input_noN columns pick which
 * rows they read and how ports are labelled.
 */
using System;
using System.Linq;
using System.Data.Linq;
using System.Data;

namespace ConfigurationSoft
{
    internal partial class DBDataConverter
    {
        /// <summary>
        /// Writes 32 group records numbered 0 to 31. Group 0 blocks every call number and every
        /// paging number the system can have. Groups 1 to 31 block call number 0 plus the rows
        /// flagged for that group in BlockingGroup and BlockingPaging.
        /// </summary>
        private string GetGroupBlock()
        {
            string Block;

            // The section header comes first, and every group record is appended after it.
            Block = "[group_block]\r\n";

            ////---------------------------------------------------------------
            //// 一斉ブロック
            ////---------------------------------------------------------------
            DataRow[] drOutGroup = DB.BlockingGroup.Select("system_name = '" + SystemName + "'",
                "no");

            ////---------------------------------------------------------------
            //// 個別ブロック
            ////---------------------------------------------------------------
            DataRow[] drOutPaging = DB.BlockingPaging.Select("system_name = '" + SystemName + "'",
                "pag_no");

            ////---------------------------------------------------------------
            //// まず32グループを作る
            ////---------------------------------------------------------------
            UInt16 i;
            // Holds the name of the "grpN" column for the current group; it is rebuilt for every
            // row.
            string strField;

            // i is both the block_gr_no value and the N in the "grpN" column, so BlockingGroup and
            // BlockingPaging must have columns grp1 to grp31 (group 0 reads no column).
            for (i = 0; i < 32; i++)
            {
                // Every group record, group 0 included, opens with its own block_gr_no line.
                Block = Block + "block_gr_no=" + i.ToString() + "\r\n";

                // Group 0 is handled in the else branch, which ignores the blocking tables and
                // blocks everything.
                if (i > 0)
                {
                    ////-----------------------------------------------------------
                    //// 一斉送信拒否テーブル
                    ////-----------------------------------------------------------
                    Block = Block + "call_block_no=0\r\n";

                    // For groups 1 to 31, call_block_no=0 has already been written above, so call
                    // number 0 is blocked even when no row is flagged.
                    if (drOutGroup.Count() != 0)
                    {
                        foreach (DataRow dr in drOutGroup)
                        {
                            //// 「grp ?」のフィールドを取る
                            strField = "grp" + i.ToString();

                            //// そのグループを送信しないチェック
                            if ((bool)dr[strField] == true)
                            {
                                // A BlockingGroup row whose grpN column is true adds its "no"
                                // value to group N. Rows come in "no" order, so the lines are
                                // ascending. If the column is DBNull, the (bool) cast throws
                                // InvalidCastException.
                                Block = Block + "call_block_no=" + dr["no"].ToString() + "\r\n";
                            }
                        }
                    }

                    ////-----------------------------------------------------------
                    //// 個別送信拒否テーブル
                    ////-----------------------------------------------------------
                    if (drOutPaging.Count() != 0)
                    {
                        foreach (DataRow dr in drOutPaging)
                        {
                            //// 「grp ?」のフィールドを取る
                            strField = "grp" + i.ToString();

                            //// そのグループを送信しないチェック
                            if ((bool)dr[strField] == true)
                            {
                                // Same as above for individual paging, but the value written is
                                // the row's pag_no, in pag_no order.
                                Block = Block + "pag_block_no=" + dr["pag_no"].ToString() + "\r\n";
                            }
                        }
                    }
                }
                else
                {
                    ////-----------------------------------------------------------
                    //// 一斉送信拒否テーブル
                    ////-----------------------------------------------------------
                    for (UInt16 j = 0; j < 32; j++)
                    {
                        // For group 0, all 32 call numbers 0 to 31 are blocked, whatever the
                        // tables hold.
                        Block = Block + "call_block_no=" + j.ToString() + "\r\n";
                    }
                    ////-----------------------------------------------------------
                    //// 個別送信拒否テーブル  
                    //// 個別ページ(桁数に合わせてN個の全送信を拒否する)
                    ////-----------------------------------------------------------
                    DataRow[] dr = DB.SystemInfo.Select("system_name = '" + SystemName + "'");

                    // With no SystemInfo row for the system, group 0 gets no pag_block_no lines.
                    if (dr.Count() != 0)
                    {
                        UInt16 maxpagNo = 0;
                        // pag_no_digits 1, 2 and 3 give the highest paging number 9, 99 and 192.
                        // Any other value leaves maxpagNo at 0, so only pag_block_no=0 is written.
                        // The unboxing cast needs the column to hold a byte.
                        switch ((byte)dr.ElementAt(0)["pag_no_digits"])
                        {
                            case 1:
                                maxpagNo = 9;
                                break;
                            case 2:
                                maxpagNo = 99;
                                break;
                            case 3:
                                maxpagNo = 192;
                                break;
                        }
                        // The bound is inclusive. For example, pag_no_digits 2 gives 100 lines,
                        // pag_block_no=0 to pag_block_no=99.
                        for (UInt16 j = 0; j <= maxpagNo; j++)
                        {
                            Block = Block + "pag_block_no=" + j.ToString() + "\r\n";
                        }
                    }
                }

                ////---------------------------------------------------------------
                //// 各行のIDの後に--を付ける
                ////---------------------------------------------------------------
                if (i < 31)
                {
                    // The separator goes after groups 0 to 30 only, so the 32 groups have 31 "--"
                    // lines and no separator follows group 31.
                    Block = Block + "--\r\n";
                }

            }

            // The empty line ends the section.
            Block += "\r\n";

            return Block;

        }

        /// <summary>
        /// For each paging number of the system, writes pag_id and pag_name. Next come the ports of
        /// the given equipment that are switched on for that number (pag_sta, pag_pa, pag_eout as
        /// "ex_id:port"). Last come pag_x lines with the equipment numbers of every unit, this one
        /// included, that has any of its own switches on for that number.
        /// </summary>
        private string GetPaging(DataRow equipment)
        {
            UInt16 i, j, k, maxpagNo, pagid;
            string data, strField;
            // Reused both as "a PA_PAG channel exists" for the given equipment and as "any switch
            // is on" for each row in the pag_x scan.
            bool findflag;
            

            data = "[paging]\r\n";

            // With no SystemInfo row for the system, the section is just the header and an empty
            // line.
            DataRow[] drID = DB.SystemInfo.Select("system_name = '" + SystemName + "'");
            if (drID.Count() != 0)
            {
                maxpagNo = 0;
                // Uses the same digit-to-maximum mapping as GetGroupBlock: 1→9, 2→99, 3→192,
                // otherwise 0.
                switch ((byte)drID.ElementAt(0)["pag_no_digits"])
                {
                    case 1:
                        maxpagNo = 9;
                        break;
                    case 2:
                        maxpagNo = 99;
                        break;
                    case 3:
                        maxpagNo = 192;
                        break;
                }
                //// ページ番号での並び替え
                DataRow[] dr = DB.Paging.Select("system_name = '" + SystemName + "' and pag_no <=" + maxpagNo, "pag_no");
                // The Paging rows are sorted by pag_no and cut to pag_no <= maxpagNo. For example,
                // with pag_no_digits 1, only paging numbers 0 to 9 are written.
                if (dr.Count() != 0)
                {
                    // pagid counts entries already written; its only use is to decide whether "--"
                    // follows an entry.
                    pagid = 0;

                    foreach (DataRow drPag in dr)
                    {
                        pagid++;
                        // pag_id holds the row's pag_no value, not the pagid counter, so the ids
                        // can have gaps.
                        data = data + "pag_id=" + drPag["pag_no"].ToString() + "\r\n";
                        data = data + "pag_name=" + drPag["pag_name"].ToString() + "\r\n";

                        ////-----------------------------------------------
                        //// 機器1のパネルスイッチ
                        ////-----------------------------------------------
                        DataRow[] drPsw1 = DB.EquipmentPagSetting.Select("system_name = '"
                            + SystemName
                            + "' and id = " + equipment["id"].ToString() 
                            + " and pag_no = " + drPag["pag_no"].ToString());

                        // drPsw1 holds only the given equipment's settings for this paging number.
                        // The row supplies the boolean columns line1-16, pa1-2 and contact1-16
                        // read below.
                        if (drPsw1.Count() != 0)
                        {
                            ////-----------------------------------------------------------------
                            //// 機器１が盤なら接続スイッチと音声出力チャンネルを対にする処理不要
                            ////-----------------------------------------------------------------
                            switch (equipment["ex_type"].ToString())
                            {
                                // An N-8000MI writes ports only when at least one of its AudioMI
                                // rows has audio_out_mode PA_PAG. The match ignores case because
                                // of ToUpper.
                                case "N-8000MI":
                                    findflag = false;
                                    DataRow[] mi = DB.AudioMI.Select("system_name = '" + SystemName + "' and id = " + equipment["id"].ToString());
                                    ////接続スイッチに入力してるチャンネルで
                                    foreach (DataRow drm in mi)
                                    {
                                        if (drm["audio_out_mode"].ToString().ToUpper() == "PA_PAG")
                                        {
                                            findflag = true;
                                            break;
                                        }
                                    }
                                    if (findflag)
                                    {
                                        foreach (DataRow drPanel1 in drPsw1)
                                        {
                                            for (i = 0; i < 2; i++)
                                            {
                                                strField = "pa" + (i + 1).ToString();
                                                if ((bool)drPanel1[strField])
                                                {
                                                    // pa1 and pa2 are paired with the first and second
                                                    // AudioMI rows, in the order Select returns them. A
                                                    // pa switch counts only when that row is itself in
                                                    // PA_PAG mode.
                                                    if (mi[i]["audio_out_mode"].ToString().ToUpper() == "PA_PAG")
                                                    {
                                                        data = data + "pag_pa=" + equipment["ex_id"].ToString() + ":" + (i + 1).ToString() + "\r\n";
                                                    }
                                                }
                                            }
                                            // Contact outputs are written whenever their switch is
                                            // on; the audio mode of the channels does not matter
                                            // here.
                                            for (j = 0; j < 16; j++)
                                            {
                                                strField = "contact" + (j + 1).ToString();
                                                if ((bool)drPanel1[strField])
                                                {
                                                    data = data + "pag_eout=" + equipment["ex_id"].ToString() + ":" + (j + 1).ToString() + "\r\n";
                                                }
                                            }
                                        }
                                        // Both this break and the one after the if leave the
                                        // switch, so an MI with no PA_PAG channel writes nothing.
                                        break;
                                    }
                                    break;
                                    
                                // An N-8000AF writes pa and contact ports only when its first AF
                                // row has af_mode AUX_INPUT_PAG. ElementAt(0) throws when the
                                // equipment has no AF row.
                                case "N-8000AF":
                                    DataRow[] AF = DB.AF.Select("system_name = '" + SystemName + "' and id = " + equipment["id"].ToString());
                                    string stringAF = AF.ElementAt(0)["af_mode"].ToString().ToUpper();
                                    if (stringAF == "AUX_INPUT_PAG")
                                    {
                                        foreach (DataRow drPanel1 in drPsw1)
                                        {
                                            for (i = 0; i < 2; i++)
                                            {
                                                strField = "pa" + (i + 1).ToString();
                                                if ((bool)drPanel1[strField])
                                                {
                                                    data = data + "pag_pa=" + equipment["ex_id"].ToString() + ":" + (i + 1).ToString() + "\r\n";
                                                }
                                            }
                                            for (j = 0; j < 16; j++)
                                            {
                                                strField = "contact" + (j + 1).ToString();
                                                if ((bool)drPanel1[strField])
                                                {
                                                    data = data + "pag_eout=" + equipment["ex_id"].ToString() + ":" + (j + 1).ToString() + "\r\n";
                                                }
                                            }
                                        }
                                    }
                                    break;

                                // All other types write pag_sta for line1-16 and pag_pa for pa1-2.
                                // They also write pag_eout for contact1-16, except on N-8000EX and
                                // N-8010EX, which get no contact lines.
                                default:
                                    foreach (DataRow drPanel1 in drPsw1)
                                    {
                                        for (i = 0; i < 16; i++)
                                        {
                                            strField = "line" + (i + 1).ToString();
                                            if ((bool)drPanel1[strField])
                                            {
                                                data = data + "pag_sta=" + equipment["ex_id"].ToString() + ":" + (i + 1).ToString() + "\r\n";
                                            }
                                        }
                                        for (j = 0; j < 2; j++)
                                        {
                                            strField = "pa" + (j + 1).ToString();
                                            if ((bool)drPanel1[strField])
                                            {
                                                data = data + "pag_pa=" + equipment["ex_id"].ToString() + ":" + (j + 1).ToString() + "\r\n";
                                            }
                                        }
                                        ////-----------------------------------------------------------------
                                        //// フルハーフ型への三和通信回線と外部接点回線は定義しない
                                        ////-----------------------------------------------------------------
                                        if (equipment["ex_type"].ToString() != "N-8000EX" && equipment["ex_type"].ToString() != "N-8010EX")
                                        {
                                            ////-----------------------------------------------------------------
                                            //// その他の外部接点
                                            ////-----------------------------------------------------------------
                                            for (k = 0; k < 16; k++)
                                            {
                                                strField = "contact" + (k + 1).ToString();
                                                if ((bool)drPanel1[strField])
                                                {
                                                    data = data + "pag_eout=" + equipment["ex_id"].ToString() + ":" + (k + 1).ToString() + "\r\n";
                                                }
                                            }
                                        }
                                    }
                                    break;
                            }
                        }

                        ////-----------------------------------------------
                        //// HHとXFを含めて、機器1以外の機器のパネルスイッチ
                        ////-----------------------------------------------
                        DataRow[] drPsw2 = DB.EquipmentPagSetting.Select("system_name = '"
                            + SystemName
                            + "' and pag_no = " + drPag["pag_no"].ToString());
                        // drPsw2 has no id filter, so it holds the settings of every equipment for
                        // this paging number, including the one passed in.
                        if (drPsw2.Count() != 0)
                        {
                            // outpag[n-1] marks equipment number n. Several setting rows for the
                            // same equipment collapse into one pag_x line, written in ascending
                            // order.
                            bool[] outpag = new bool[192];

                            foreach (DataRow drPanel2 in drPsw2)
                            {
                                findflag = false;
                                DataRow[] drpagkiki = DB.Equipment.Select("system_name = '" + SystemName
                                    + "' and id = " + drPanel2["id"].ToString());

                                // ElementAt(0) throws if the setting's id has no Equipment row. An
                                // MI without a PA_PAG channel, or an AF not in AUX_INPUT_PAG mode,
                                // is skipped whole. An MI or AF that passes is judged by its pa
                                // and contact columns only.
                                switch (drpagkiki.ElementAt(0)["ex_type"].ToString())
                                {
                                    case "N-8000MI":
                                        bool find = false;
                                        DataRow[] drs = DB.AudioMI.Select("system_name = '" + SystemName + "' and id = " + drPanel2["id"].ToString());

                                        foreach (DataRow drm in drs)
                                        {
                                            if (drm["audio_out_mode"].ToString().ToUpper() == "PA_PAG")
                                            {
                                                find = true;
                                                break;
                                            }
                                        }

                                        if (!find)
                                        {
                                            // Inside the switch, continue moves the foreach on to
                                            // the next setting row, so this equipment gets no
                                            // pag_x mark.
                                            continue;
                                        }
                                        break;

                                    case "N-8000AF":                                        
                                        DataRow[] AF = DB.AF.Select("system_name = '" + SystemName + "' and id = " + drPanel2["id"].ToString());
                                        string stringAF = AF.ElementAt(0)["af_mode"].ToString().ToUpper();
                                        if (stringAF != "AUX_INPUT_PAG")
                                        {
                                            continue;
                                        }
                                        break;

                                    default:
                                        ////-----------------------------------------------
                                        //// PCB基盤型の外部接点回線
                                        ////-----------------------------------------------
                                        for (k = 0; k < 16; k++)
                                        {
                                            // Only types outside MI and AF have their line1-16
                                            // columns checked. The first true value sets findflag
                                            // and stops the search.
                                            strField = "line" + (k + 1).ToString();
                                            if ((bool)drPanel2[strField])
                                            {
                                                findflag = true;
                                                break;
                                            }
                                        }
                                        break;
                                }

                                // The pa and then contact columns are checked only while no
                                // earlier switch was found. Any single true column is enough to
                                // mark the equipment.
                                if (!findflag)
                                {
                                    ////-----------------------------------------------
                                    //// 三和通信回線
                                    ////-----------------------------------------------
                                    for (k = 0; k < 2; k++)
                                    {
                                        strField = "pa" + (k + 1).ToString();
                                        if ((bool)drPanel2[strField])
                                        {
                                            findflag = true;
                                            break;
                                        }
                                    }
                                }

                                if (!findflag)
                                {
                                    ////-----------------------------------------------
                                    //// PCB基盤型のSIB
                                    ////-----------------------------------------------
                                    for (k = 0; k < 16; k++)
                                    {
                                        strField = "contact" + (k + 1).ToString();
                                        if ((bool)drPanel2[strField])
                                        {
                                            findflag = true;
                                            break;
                                        }
                                    }
                                }
                                if (findflag)
                                {
                                    ////-----------------------------------------------
                                    //// エキスパンド機器番号を探す
                                    ////-----------------------------------------------
                                    N8000.CommonFunctions cf = new N8000.CommonFunctions();
                                    // The setting's id is turned into an equipment number within
                                    // the system. Results of 0 or below are ignored. For example,
                                    // exNo 3 sets outpag[2] and later writes pag_x=3.
                                    Int16 exNo = cf.IDtoEquipmentNoConverter((short)drPanel2["id"], DB.Equipment, SystemName);
                                                
                                    //// N-8000EXの機器番号
                                    if (exNo > 0)
                                        outpag[exNo - 1] = true;
                                }
                            }
                            // Only the first MaxEquipmentSize slots of outpag are written out, in
                            // ascending equipment number.
                            for (k = 0; k < MaxEquipmentSize; k++)
                            {
                                if (outpag[k])
                                {
                                    data = data + "pag_x=" + (k + 1).ToString() + "\r\n";
                                }
                            }
                        }

                        ////---------------------------------------------------------------
                        //// 各行のIDの後に--を付ける
                        ////---------------------------------------------------------------
                        if (pagid < dr.Count())
                        {
                            // After the last paging row pagid equals dr.Count(), so no "--"
                            // follows the final entry.
                            data = data + "--\r\n";
                        }
                    }
                }
            }

            // The empty line ends the section, whether or not any paging rows were written.
            data = data + "\r\n";

            return data;
        }

        ////
        private string GetFunction(DataRow equipment)
        {
            string data;

            // Writes the Func rows whose pk matches the equipment's pk. Boolean columns become
            // ON/OFF, or ENABLE/DISABLE for the two enable flags. Other columns are written
            // through ToString, so a DBNull value gives an empty value. Several matching rows are
            // written back to back with no "--" between them, and no match leaves only the header
            // and an empty line.
            data = "[function]\r\n";

            // The pk is compared as a quoted string in the filter expression, whatever its type in
            // the equipment row.
            DataRow[] drPanel = DB.Func.Select("pk = '" + equipment["pk"].ToString() + "'");

            if (drPanel.Count() != 0)
            {
                foreach (DataRow dr in drPanel)
                {
                    // Every boolean column below is cast with (bool), so a DBNull in any of them
                    // throws InvalidCastException.
                    if ((bool)dr["is_abs_xfer"])
                    {
                        data = data + "is_abs_xfer=ON\r\n";
                    }
                    else
                    {
                        data = data + "is_abs_xfer=OFF\r\n";
                    }
                    if ((bool)dr["is_time_xfer"])
                    {
                        data = data + "is_time_xfer=ON\r\n";
                    }
                    else
                    {
                        data = data + "is_time_xfer=OFF\r\n";
                    }
                    // Start and end times are written exactly as the column's ToString gives them;
                    // they are not reformatted.
                    data = data + "abs_xfer_start_time=" + dr["abs_xfer_start_time"].ToString() + "\r\n";
                    data = data + "abs_xfer_end_time=" + dr["abs_xfer_end_time"].ToString() + "\r\n";
                    if ((bool)dr["is_busy_xfer"])
                    {
                        data = data + "is_busy_xfer=ON\r\n";
                    }
                    else
                    {
                        data = data + "is_busy_xfer=OFF\r\n";
                    }
                    if ((bool)dr["is_no_ans_xfer"])
                    {
                        data = data + "is_no_ans_xfer=ON\r\n";
                    }
                    else
                    {
                        data = data + "is_no_ans_xfer=OFF\r\n";
                    }
                    // The three timer values are copied as stored; their units are whatever the
                    // Func table holds.
                    data = data + "no_ans_time=" + dr["no_ans_time"].ToString() + "\r\n";
                    data = data + "alert_time=" + dr["alert_time"].ToString() + "\r\n";
                    data = data + "cnv_time=" + dr["cnv_time"].ToString() + "\r\n";
                    // Both modes are written as raw column values, with no translation into names.
                    data = data + "pag_answer_mode=" + dr["pag_answer_mode"].ToString() + "\r\n";
                    data = data + "pag_priority_mode=" + dr["pag_priority_mode"].ToString() + "\r\n";
                    if ((bool)dr["is_pag_signal"])
                    {
                        data = data + "is_pag_signal=ON\r\n";
                    }
                    else
                    {
                        data = data + "is_pag_signal=OFF\r\n";
                    }
                    data = data + "pag_time=" + dr["pag_time"].ToString() + "\r\n";
                    data = data + "oneshot_time=" + dr["oneshot_time"].ToString() + "\r\n";
                    data = data + "calling_party_indication_mode=" + dr["calling_party_indication_mode"].ToString() + "\r\n";
                    // Output keys use an upper-case "DS_" prefix, while the source columns are
                    // lower case.
                    data = data + "DS_out_mode=" + dr["ds_out_mode"].ToString() + "\r\n";
                    data = data + "DS_ext_out_mode2=" + dr["ds_ext_out_mode2"].ToString() + "\r\n";
                    data = data + "DS_ext_out_mode3=" + dr["ds_ext_out_mode3"].ToString() + "\r\n";
                    data = data + "DS_ext_out_mode4=" + dr["ds_ext_out_mode4"].ToString() + "\r\n";
                    data = data + "DS_ext_out_mode5=" + dr["ds_ext_out_mode5"].ToString() + "\r\n";
                    // The time trigger flag is written as ENABLE/DISABLE rather than ON/OFF.
                    if ((bool)dr["is_enable_time_trigger"])
                    {
                        data = data + "is_enable_time_trigger=ENABLE\r\n";
                    }
                    else
                    {
                        data = data + "is_enable_time_trigger=DISABLE\r\n";
                    }
                    // The trigger times and pag_delay are copied as stored and are not checked
                    // against the is_enable_time_trigger flag.
                    data = data + "trigger_start_time=" + dr["trigger_start_time"].ToString() + "\r\n";
                    data = data + "trigger_end_time=" + dr["trigger_end_time"].ToString() + "\r\n";
                    data = data + "trigger_mon_time=" + dr["trigger_mon_time"].ToString() + "\r\n";
                    data = data + "pag_delay=" + dr["pag_delay"].ToString() + "\r\n";
                    // Like the time trigger flag, the input paging priority flag is written as
                    // ENABLE/DISABLE.
                    if ((bool)dr["is_enable_input_pag_priority"])
                    {
                        data = data + "is_enable_input_pag_priority=ENABLE\r\n";
                    }
                    else
                    {
                        data = data + "is_enable_input_pag_priority=DISABLE\r\n";
                    }

                }
            }

            // The empty line ends the section.
            data = data + "\r\n";

            return data;

        }

        ////
        private string GetBGM(DataRow equipment)
        {
            UInt16 i;
            string bgmNoType, data;

            // Only the equipment types listed in the switch have BGM inputs; any other ex_type
            // gives the header and an empty line only.
            data = "[bgm]\r\n";
            bgmNoType = "";

            // bgmCount puts "--" before every written entry except the first. For example, if only
            // inputs 1 and 3 resolve, the output is bgm_id=1, then "--", then bgm_id=3.
            int bgmCount = 0;
            N8000.stEquipmentAndSomeNo EquipmentAndNo;
            // A single CommonFunctions instance serves every input column of this call.
            N8000.CommonFunctions cf = new N8000.CommonFunctions();

            switch (equipment["ex_type"].ToString())
            {
                // These types have eight BGM input columns, bgm_input_no1 to bgm_input_no8.
                case "N-8000EX":
                case "N-8010EX":
                //// 電話/制御盤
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
                    ////-----------------------------------
                    //// 背景音楽回線　左記７機器8回線あり
                    ////-----------------------------------
                    for (i = 0; i < 8; i++)
                    {
                        bgmNoType = "bgm_input_no" + (i + 1).ToString();

                        // The stored string is resolved against the system's Equipment table into
                        // an equipment number and a second number, which are written as
                        // "equipment:otherNo".
                        EquipmentAndNo = cf.GetEquipmentAndNoFromStringWithID(equipment[bgmNoType].ToString(),DB.Equipment,SystemName);

                        // An equipment number of 0 or below is treated as unset, and that input is
                        // left out.
                        if (EquipmentAndNo.equipment > 0)
                        {
                            if (bgmCount > 0)
                            {
                                data = data + "--\r\n";
                            }
                            // bgm_id comes from the column index, not from bgmCount, so skipped
                            // inputs leave gaps in the ids.
                            data = data + "bgm_id=" + (i + 1).ToString() + "\r\n";
                            data = data + "bgm_input_no=" + EquipmentAndNo.equipment.ToString()
                                + ":" + EquipmentAndNo.otherNo.ToString()
                                + "\r\n";
                            bgmCount++;
                        }
                    }
                    break;

                // These types have only two BGM input columns, bgm_input_no1 and bgm_input_no2,
                // handled the same way as the eight-input types.
                case "N-8000RS":
                case "N-8010RS":
                case "N-8400RS":
                    ////-----------------------------------
                    //// 背景音楽回線　左記３機器2回線あり
                    ////-----------------------------------
                    for (i = 0; i < 2; i++)
                    {
                        bgmNoType = "bgm_input_no" + (i + 1).ToString();

                        EquipmentAndNo = cf.GetEquipmentAndNoFromStringWithID(equipment[bgmNoType].ToString(), DB.Equipment, SystemName);

                        if (EquipmentAndNo.equipment > 0)
                        {
                            if (bgmCount > 0)
                            {
                                data = data + "--\r\n";
                            }
                            // As above, bgm_id keeps the column's own number even when the input
                            // before it was skipped.
                            data = data + "bgm_id=" + (i + 1).ToString() + "\r\n";

                            data = data + "bgm_input_no=" + EquipmentAndNo.equipment.ToString()
                                + ":" + EquipmentAndNo.otherNo.ToString()
                                + "\r\n";
                            bgmCount++;
                        }
                    }

                    break;                   
            }
            // The empty line ends the section.
            data = data + "\r\n";

            return data;
        }
    }
}

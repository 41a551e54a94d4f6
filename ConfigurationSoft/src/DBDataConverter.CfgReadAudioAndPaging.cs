/*
 * Reads sections of text configuration data ([AUDIO_IN], [AUDIO_OUT], [EIN_MODE], [EOUT_MODE],
 * [GROUP_BLOCK], [PAGING]) and writes their values into rows found by SystemName and, in most
 * methods, the equipment id. Each method runs in two passes. The first pass gathers the section's
 * key/value lines into parallel names and values lists. The second pass walks the pairs in file
 * order, where an ID key of the form "ex:ch" decides whether the keys after it apply to this unit.
 * So a key only takes effect if its ID (or PAG_ID, or BLOCK_GR_NO) line comes before it, and lines
 * for other units are read but ignored.
 */
namespace ConfigurationSoft
{
    using System;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Linq;
    using System.Windows;

    //以TXT格式的設定檔覆蓋本系統資料庫的數據
    partial class DBDataConverter
    {
        //複製 audio_in.cfg 的內容到資料庫所有與他相關的地方
        private void SetAudioIn_cfg(ObservableCollection<string> data, short id)
        {
            // The read flag has two jobs: in the first pass it means "inside the [AUDIO_IN]
            // section", and in the second pass it means "the keys after the last AUDIO_IN_ID
            // belong to this unit".
            bool read = false;
            ObservableCollection<string> names = new ObservableCollection<string>();
            ObservableCollection<string> values = new ObservableCollection<string>();

            {
                //讀檔
                foreach (string dataLine in data)
                {
                    // The match is case-sensitive and must be at the start of the line. Lines
                    // before the header are skipped, and a header that appears again simply keeps
                    // reading.
                    if (dataLine.StartsWith("[AUDIO_IN]"))
                        read = true;
                    else if (read)
                    {
                        // The line is split at the first '=', so a value may itself contain '='.
                        // For example, "A=B=C" gives the name "A" and the value "B=C".
                        int index = dataLine.IndexOf("=");

                        if (index != -1)
                        {
                            // names[k] and values[k] always come from the same line. The second
                            // pass relies on this pairing through its shared counter.
                            names.Add(dataLine.Substring(0, index));
                            if (index < dataLine.Length)
                                values.Add(dataLine.Substring(index + 1));
                            else
                                values.Add("");
                        }
                        else if (!dataLine.StartsWith("--"))
                        {
                            // Any line with no '=' that does not start with "--" ends the section,
                            // such as a blank line or the next "[...]" header. Lines starting with
                            // "--" are passed over without ending the section.
                            read = false;
                            break;
                        }
                    }
                }

                //尋找在資料庫中的位置
                DataRow[] rows = DB.Equipment.Select("system_name = '" + SystemName + "' and id = " + id);
                // Only the first equipment row that matches SystemName and id is used. If no row
                // matches, the parsed pairs are dropped and nothing is written.
                if (rows.Count() > 0)
                {
                    DataRow row = rows.ElementAt(0);
                    // The unboxing cast needs ex_id to be stored as a short. A boxed value of any
                    // other type would throw InvalidCastException here.
                    short exID = (short)row["ex_id"];

                    //讀寫資料
                    short keyAFID = 0;
                    short ex_id;
                    // ch stays -1 until an AUDIO_IN_ID value parses. After that it keeps the
                    // channel of the last parsed ID.
                    short ch = -1;

                    int i = 0;
                    // Resetting read means that keys appearing before the first matching
                    // AUDIO_IN_ID are ignored.
                    read = false;
                    foreach (string name in names)
                    {
                        if (name == "AUDIO_IN_ID")
                        {
                            // The ID value is "ex:ch". For example, "3:5" with exID 3 turns read
                            // on and sets ch to 5. A value with no ':' leaves read as it was.
                            int index = values[i].IndexOf(":");

                            if (index != -1)
                            {
                                if (short.TryParse(values[i].Substring(0, index), out ex_id) &&
                                    index < values[i].Length && short.TryParse(values[i].Substring(index + 1), out ch))
                                {
                                    // An ID for another unit turns read off. Its keys are then
                                    // skipped until the next ID that matches exID.
                                    if (ex_id == exID)
                                        read = true;
                                    else
                                        read = false;
                                }
                            }
                        }

                        // The ID line itself also passes through here when read is on. None of the
                        // key checks below match it, so it writes nothing.
                        if (read)
                        {
                            // The equipment row's ex_type chooses which table receives the values.
                            // Types not listed fall to default and write nothing.
                            switch (row["ex_type"].ToString())
                            {
                                case "N-8000MI":
                                    {
                                        // This case has one row per channel, selected by id and
                                        // the ch taken from the last AUDIO_IN_ID. A channel with
                                        // no row is skipped.
                                        DataRow[] dj = DB.AudioMI.Select("system_name = '" + SystemName + "' and id = " + id + " and ch = " + ch);
                                        if (dj.Count() > 0)
                                        {
                                            DataRow dj_row = dj.ElementAt(0);
                                            if (name == "AUDIO_IN_MODE")
                                            {
                                                dj_row["audio_in_mode"] = values[i];
                                            }
                                            else if (name == "ACCESS")
                                            {
                                                // ACCESS must parse as a short. If it does not, the
                                                // column keeps its old value.
                                                if (short.TryParse(values[i], out keyAFID))
                                                {
                                                    // A value of two or more characters that parses
                                                    // below 10 is offset by 100. For example, "05" is
                                                    // stored as 105, "5" as 5, and "12" as 12.
                                                    if (values[i].Length >= 2 && keyAFID < 10)
                                                        dj_row["access"] = keyAFID + 100;
                                                    else
                                                        dj_row["access"] = (short)keyAFID;
                                                }
                                            }
                                            else if (name == "BLOCK_GR_NO")
                                            {
                                                byte blockNO;
                                                // Only values from 0 to 255 parse as a byte.
                                                // Anything else leaves block_gr_no unchanged.
                                                if (byte.TryParse(values[i], out blockNO))
                                                    dj_row["block_gr_no"] = (byte)blockNO;
                                            }

                                        }
                                    }
                                    break;
                                case "N-8000CO":
                                    {
                                        // This table is selected by id only, not by channel. Every
                                        // matching AUDIO_IN_ID therefore writes to the same row,
                                        // and later values overwrite earlier ones.
                                        DataRow[] dj = DB.CO.Select("system_name = '" + SystemName + "' and id = " + id);
                                        if (dj.Count() > 0)
                                        {
                                            DataRow dj_row = dj.ElementAt(0);
                                            if (name == "AUDIO_IN_MODE")
                                            {
                                                dj_row["audio_in_mode"] = values[i];
                                            }
                                            else if (name == "ACCESS")
                                            {
                                                if (short.TryParse(values[i], out keyAFID))
                                                {
                                                    // Follows the same ACCESS rule as the per-channel
                                                    // case, but writes to co_access.
                                                    if (values[i].Length >= 2 && keyAFID < 10)
                                                        dj_row["co_access"] = keyAFID + 100;
                                                    else
                                                        dj_row["co_access"] = (short)keyAFID;
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case "N-8000AF":
                                    {
                                        // This case also uses one row per id. Only AUDIO_IN_MODE
                                        // is taken, and it is stored in af_mode.
                                        DataRow[] dj = DB.AF.Select("system_name = '" + SystemName + "' and id = " + id);
                                        if (dj.Count() > 0)
                                        {
                                            DataRow dj_row = dj.ElementAt(0);
                                            if (name == "AUDIO_IN_MODE")
                                            {
                                                dj_row["af_mode"] = values[i];
                                            }
                                        }
                                    }
                                    break;
                                default:
                                    break;

                            }
                        }
                        // The counter advances on every pair, including skipped ones, so that
                        // values[i] stays aligned with name.
                        ++i;
                    }

                }
            }
        }

        //複製 audio_out.cfg 的內容到資料庫所有與他相關的地方
        private void SetAudioOut_cfg(ObservableCollection<string> data, short id)
        {
            // This method reads in the same two passes as SetAudioIn_cfg, but for the [AUDIO_OUT]
            // section and AUDIO_OUT_ID.
            bool read = false;
            ObservableCollection<string> names = new ObservableCollection<string>();
            ObservableCollection<string> values = new ObservableCollection<string>();

            {
                //讀檔
                foreach (string dataLine in data)
                {
                    // The header match is case-sensitive. A line with no '=' that does not start
                    // with "--" ends the section, as in the audio-in reader.
                    if (dataLine.StartsWith("[AUDIO_OUT]"))
                        read = true;
                    else if (read)
                    {
                        int index = dataLine.IndexOf("=");

                        if (index != -1)
                        {
                            // The name is the text before the first '=' and the value is
                            // everything after it.
                            names.Add(dataLine.Substring(0, index));
                            if (index < dataLine.Length)
                                values.Add(dataLine.Substring(index + 1));
                            else
                                values.Add("");
                        }
                        else if (!dataLine.StartsWith("--"))
                        {
                            read = false;
                            break;
                        }
                    }
                }

                //尋找在資料庫中的位置
                DataRow[] rows = DB.Equipment.Select("system_name = '" + SystemName + "' and id = " + id);
                // If no equipment row matches SystemName and id, nothing is written.
                if (rows.Count() > 0)
                {
                    DataRow row = rows.ElementAt(0);
                    short exID = (short)row["ex_id"];

                    //讀寫資料
                    short ex_id;
                    // ch keeps the channel from the last parsed AUDIO_OUT_ID and stays -1 until
                    // one parses.
                    short ch = -1;

                    int i = 0;
                    read = false;
                    foreach (string name in names)
                    {
                        if (name == "AUDIO_OUT_ID")
                        {
                            // "ex:ch" is parsed as in the audio-in reader. Only an ex equal to
                            // this row's ex_id enables the keys that follow.
                            int index = values[i].IndexOf(":");

                            if (index != -1)
                            {
                                if (short.TryParse(values[i].Substring(0, index), out ex_id) &&
                                    index < values[i].Length && short.TryParse(values[i].Substring(index + 1), out ch))
                                {
                                    if (ex_id == exID)
                                        read = true;
                                    else
                                        read = false;
                                }
                            }
                        }

                        if (read)
                        {
                            // The target table again depends on ex_type. In every case the only
                            // key used here is AUDIO_OUT_MODE.
                            switch (row["ex_type"].ToString())
                            {
                                case "N-8000MI":
                                    {
                                        // The per-channel row is matched by id and the ch from the
                                        // last AUDIO_OUT_ID.
                                        DataRow[] dj = DB.AudioMI.Select("system_name = '" + SystemName + "' and id = " + id + " and ch = " + ch);
                                        if (dj.Count() > 0)
                                        {
                                            DataRow dj_row = dj.ElementAt(0);
                                            if (name == "AUDIO_OUT_MODE")
                                            {
                                                dj_row["audio_out_mode"] = values[i];
                                            }
                                        }
                                    }
                                    break;
                                case "N-8000CO":
                                    {
                                        // This row is matched by id alone, so the last matching
                                        // AUDIO_OUT_MODE wins.
                                        DataRow[] dj = DB.CO.Select("system_name = '" + SystemName + "' and id = " + id);
                                        if (dj.Count() > 0)
                                        {
                                            DataRow dj_row = dj.ElementAt(0);
                                            if (name == "AUDIO_OUT_MODE")
                                            {
                                                dj_row["audio_out_mode"] = values[i];
                                            }
                                        }
                                    }
                                    break;
                                case "N-8000AF":
                                    {
                                        DataRow[] dj = DB.AF.Select("system_name = '" + SystemName + "' and id = " + id);
                                        if (dj.Count() > 0)
                                        {
                                            DataRow dj_row = dj.ElementAt(0);
                                            // af_mode is overwritten only while it reads "NONE". A
                                            // mode already stored there, for example by
                                            // AUDIO_IN_MODE in SetAudioIn_cfg, is kept.
                                            if (name == "AUDIO_OUT_MODE" && dj_row["af_mode"].ToString() == "NONE")
                                            {
                                                dj_row["af_mode"] = values[i];
                                            }
                                        }
                                    }
                                    break;
                                default:
                                    break;

                            }
                        }
                        // Advances on every pair to keep values aligned with names.
                        ++i;
                    }

                }
            }
        }

        //複製 ein_mode.cfg 的內容到資料庫所有與他相關的地方
        private void SetEInMode_cfg(ObservableCollection<string> data, short id)
        {
            // This method handles the [EIN_MODE] section in the same two passes. The keys are
            // written to one Contact row per channel.
            bool read = false;
            ObservableCollection<string> names = new ObservableCollection<string>();
            ObservableCollection<string> values = new ObservableCollection<string>();

            {
                //讀檔
                foreach (string dataLine in data)
                {
                    // The header match is case-sensitive. The first pass stops at the first line
                    // with no '=' that does not start with "--".
                    if (dataLine.StartsWith("[EIN_MODE]"))
                        read = true;
                    else if (read)
                    {
                        int index = dataLine.IndexOf("=");

                        if (index != -1)
                        {
                            names.Add(dataLine.Substring(0, index));
                            if (index < dataLine.Length)
                                values.Add(dataLine.Substring(index + 1));
                            else
                                values.Add("");
                        }
                        else if (!dataLine.StartsWith("--"))
                        {
                            read = false;
                            break;
                        }
                    }
                }

                //尋找在資料庫中的位置
                DataRow[] rows = DB.Equipment.Select("system_name = '" + SystemName + "' and id = " + id);
                // The equipment row supplies exID, which is compared with the ex part of each
                // EIN_ID.
                if (rows.Count() > 0)
                {
                    DataRow row = rows.ElementAt(0);
                    short exID = (short)row["ex_id"];

                    //讀寫資料
                    short ex_id;
                    short ch = -1;

                    int i = 0;
                    read = false;
                    foreach (string name in names)
                    {
                        // An EIN_ID of "ex:ch" selects the channel. It turns read on only when ex
                        // equals exID.
                        if (name == "EIN_ID")
                        {
                            int index = values[i].IndexOf(":");

                            if (index != -1)
                            {
                                if (short.TryParse(values[i].Substring(0, index), out ex_id) &&
                                    index < values[i].Length && short.TryParse(values[i].Substring(index + 1), out ch))
                                {
                                    if (ex_id == exID)
                                        read = true;
                                    else
                                        read = false;
                                }
                            }
                        }

                        if (read)
                        {
                            // The Contact row is selected by system, id and the current ch. If
                            // there is no such row, the key is skipped.
                            DataRow[] dj = DB.Contact.Select("system_name = '" + SystemName + "' and id = " + id + " and ch = " + ch);
                            if (dj.Count() > 0)
                            {
                                DataRow dj_row = dj.ElementAt(0);
                                // Only EIN_MODE is copied, as the raw text after '='.
                                if (name == "EIN_MODE")
                                {
                                    dj_row["ein_mode"] = values[i];
                                }
                            }
                        }
                        // Advances on every pair so that values[i] matches name.
                        ++i;
                    }

                }
            }
        }

        //複製 eout_mode.cfg 的內容到資料庫所有與他相關的地方
        private void SetEoutMode_cfg(ObservableCollection<string> data, short id)
        {
            // This method handles the [EOUT_MODE] section in the same way as SetEInMode_cfg. It
            // writes to the same Contact rows, but with different keys.
            bool read = false;
            ObservableCollection<string> names = new ObservableCollection<string>();
            ObservableCollection<string> values = new ObservableCollection<string>();

            {
                //讀檔
                foreach (string dataLine in data)
                {
                    // The header match is case-sensitive. A line with no '=' that does not start
                    // with "--" ends the section.
                    if (dataLine.StartsWith("[EOUT_MODE]"))
                        read = true;
                    else if (read)
                    {
                        int index = dataLine.IndexOf("=");

                        if (index != -1)
                        {
                            names.Add(dataLine.Substring(0, index));
                            if (index < dataLine.Length)
                                values.Add(dataLine.Substring(index + 1));
                            else
                                values.Add("");
                        }
                        else if (!dataLine.StartsWith("--"))
                        {
                            read = false;
                            break;
                        }
                    }
                }

                //尋找在資料庫中的位置
                DataRow[] rows = DB.Equipment.Select("system_name = '" + SystemName + "' and id = " + id);
                if (rows.Count() > 0)
                {
                    DataRow row = rows.ElementAt(0);
                    short exID = (short)row["ex_id"];

                    //讀寫資料
                    short ex_id;
                    short ch = -1;

                    int i = 0;
                    read = false;
                    foreach (string name in names)
                    {
                        // An EOUT_ID of "ex:ch" picks the channel and turns read on only when ex
                        // equals this unit's ex_id.
                        if (name == "EOUT_ID")
                        {
                            int index = values[i].IndexOf(":");

                            if (index != -1)
                            {
                                if (short.TryParse(values[i].Substring(0, index), out ex_id) &&
                                    index < values[i].Length && short.TryParse(values[i].Substring(index + 1), out ch))
                                {
                                    if (ex_id == exID)
                                        read = true;
                                    else
                                        read = false;
                                }
                            }
                        }

                        if (read)
                        {
                            // The row lookup is repeated for every pair while read is on. Keys for
                            // a channel with no Contact row are dropped.
                            DataRow[] dj = DB.Contact.Select("system_name = '" + SystemName + "' and id = " + id + " and ch = " + ch);
                            if (dj.Count() > 0)
                            {
                                DataRow dj_row = dj.ElementAt(0);
                                if (name == "OPERATION_NUMBER")
                                {
                                    int opNum;
                                    // OPERATION_NUMBER must parse as an int. If it does not, the
                                    // old value is kept.
                                    if (int.TryParse(values[i], out opNum))
                                        dj_row["operation_number"] = opNum;
                                }
                                else if (name == "BLOCK_GR_NO")
                                {
                                    byte blockNO;
                                    // A value from 0 to 255 replaces block_gr_no. Anything else
                                    // leaves it unchanged.
                                    if (byte.TryParse(values[i], out blockNO))
                                        dj_row["block_gr_no"] = blockNO;
                                }
                            }
                        }
                        // Advances on every pair to keep names and values aligned.
                        ++i;
                    }
                }
            }
        }

        //複製 group_block.cfg 的內容到資料庫所有與他相關的地方
        private void SetGroupBlock_cfg(ObservableCollection<string> data)
        {
            // This method has no id parameter. It rebuilds the group flags for every row of this
            // system from the [GROUP_BLOCK] section.
            bool read = false;
            ObservableCollection<string> names = new ObservableCollection<string>();
            ObservableCollection<string> values = new ObservableCollection<string>();

            {
                //讀檔
                foreach (string dataLine in data)
                {
                    // The header match is case-sensitive. The pairs are collected until a line
                    // with no '=' that does not start with "--".
                    if (dataLine.StartsWith("[GROUP_BLOCK]"))
                        read = true;
                    else if (read)
                    {
                        int index = dataLine.IndexOf("=");

                        if (index != -1)
                        {
                            names.Add(dataLine.Substring(0, index));
                            if (index < dataLine.Length)
                                values.Add(dataLine.Substring(index + 1));
                            else
                                values.Add("");
                        }
                        else if (!dataLine.StartsWith("--"))
                        {
                            read = false;
                            break;
                        }
                    }
                }

                //尋找在資料庫中的位置 先將所有都設為不被呼叫
                DataRow[] bgRows = DB.BlockingGroup.Select("system_name = '" + SystemName + "'");
                // Both tables are cleared before any flag is set. A group/block pairing missing
                // from the file therefore ends up false rather than keeping an earlier true.
                DataRow[] bpRows = DB.BlockingPaging.Select("system_name = '" + SystemName + "'");
                foreach (DataRow bgRow in bgRows)
                {
                    // The columns grp1 to grp31 are cleared. Each row is expected to have all 31
                    // of them.
                    for (int i = 1; i <= 31; ++i)
                    {
                        string col = "grp" + i;
                        bgRow[col] = false;
                    }
                }
                foreach (DataRow bpRow in bpRows)
                {
                    for (int i = 1; i <= 31; ++i)
                    {
                        string col = "grp" + i;
                        bpRow[col] = false;
                    }
                }

                //讀寫資料
                short blockNO = 0;
                short callBlockNO = 0;

                // j indexes values in step with the foreach over names.
                int j = 0;
                foreach (string name in names)
                {
                    if (name == "BLOCK_GR_NO")
                    {
                        // BLOCK_GR_NO sets the group that later CALL_BLOCK_NO and PAG_BLOCK_NO
                        // lines refer to. A value that fails to parse sets blockNO to 0, which
                        // blocks those lines until the next valid BLOCK_GR_NO.
                        short.TryParse(values[j], out blockNO);
                    }
                    else if (name == "CALL_BLOCK_NO")
                    {
                        // For example, BLOCK_GR_NO=4 followed by CALL_BLOCK_NO=2 sets grp4 to true
                        // in the BlockingGroup row whose no is 2. Both numbers must be above 0.
                        if (short.TryParse(values[j], out callBlockNO) && blockNO > 0 && callBlockNO > 0)
                        {
                            bgRows = DB.BlockingGroup.Select("system_name = '" + SystemName + "' and no = " + callBlockNO);
                            if (bgRows.Count() > 0)
                            {
                                DataRow bgRow = bgRows.ElementAt(0);
                                // The column name is built from blockNO, so blockNO has to be
                                // within 1 to 31 for the column to exist.
                                string col = "grp" + blockNO;
                                bgRow[col] = true;
                            }
                        }
                    }
                    else if (name == "PAG_BLOCK_NO")
                    {
                        // PAG_BLOCK_NO accepts 0, unlike CALL_BLOCK_NO, and is matched against
                        // pag_no instead of no.
                        if (short.TryParse(values[j], out callBlockNO) && blockNO > 0 && callBlockNO >= 0)
                        {
                            bpRows = DB.BlockingPaging.Select("system_name = '" + SystemName + "' and pag_no = " + callBlockNO);
                            if (bpRows.Count() > 0)
                            {
                                DataRow bpRow = bpRows.ElementAt(0);
                                // Sets the same grp column in the matching BlockingPaging row. For
                                // example, BLOCK_GR_NO=4 and PAG_BLOCK_NO=0 set grp4 in the row
                                // whose pag_no is 0.
                                string col = "grp" + blockNO;
                                bpRow[col] = true;
                            }
                        }
                    }
                    // Advances for every pair, including unrecognised names.
                    ++j;
                }

            }
        }

        //複製 paging.cfg 的內容到資料庫所有與他相關的地方
        private void SetPaging_cfg(ObservableCollection<string> data, short id)
        {
            // Unlike the other readers, this one matches the header case-insensitively and stores
            // names in upper case. Values keep their original case.
            bool read = false;//是否在讀
            ObservableCollection<string> names = new ObservableCollection<string>();
            ObservableCollection<string> values = new ObservableCollection<string>();

            //讀檔
            foreach (string dataLine in data)
            {
                if (dataLine.ToUpper().StartsWith("[PAGING]"))
                    read = true;
                else if (read)
                {
                    // The name is the text before the first '=' and the value is everything after
                    // it. A line with no '=' that does not start with "--" ends the section.
                    int index = dataLine.ToUpper().IndexOf("=");

                    if (index != -1)
                    {
                        names.Add(dataLine.Substring(0, index).ToUpper());
                        if (index < dataLine.Length)
                            values.Add(dataLine.Substring(index + 1));
                        else
                            values.Add("");
                    }
                    else if (!dataLine.StartsWith("--"))
                    {
                        read = false;
                        break;
                    }
                }
            }

            //尋找在資料庫中的位置
            DataRow[] rows = DB.Equipment.Select("system_name = '" + SystemName + "' and id = " + id);
            // If no equipment row matches, nothing is written. Otherwise its ex_id filters the
            // "ex:ch" entries below.
            if (rows.Count() > 0)
            {
                DataRow row = rows.ElementAt(0);
                short exID = (short)row["ex_id"];

                //讀寫資料
                short pagNO = -1;

                int j = 0;
                // pagRow is null until a PAG_ID finds a row. PAG_STA, PAG_PA and PAG_EOUT lines
                // before that are ignored.
                DataRow pagRow = null;
                foreach (string name in names)
                {
                    if (name == "PAG_ID")
                    {
                        // PAG_ID selects which paging setting the following lines describe. pagNO
                        // starts at -1, so a PAG_NAME that comes before any PAG_ID looks up pag_no
                        // -1.
                        if (short.TryParse(values[j], out pagNO))
                        {
                            // The setting row is matched on system, id and pag_no. If none exists,
                            // pagRow keeps whatever it held before.
                            DataRow[] pagRows = DB.EquipmentPagSetting.Select("system_name = '" + SystemName + "' and id = " + id + " and pag_no = " + pagNO);
                            if (pagRows.Count() > 0)
                            {
                                pagRow = pagRows.ElementAt(0);
                                // line1 to line16, contact1 to contact16, pa1 and pa2 are all
                                // cleared first. Only the entries listed under this PAG_ID end up
                                // true.
                                for (int li = 1; li <= 16; ++li)//放送線路設定1~16
                                {
                                    string col = "line" + li;
                                    pagRow[col] = false;
                                    col = "contact" + li;
                                    pagRow[col] = false;
                                }
                                pagRow["pa1"] = false;
                                pagRow["pa2"] = false;
                            }
                        }
                    }
                    else if (name == "PAG_NAME")
                    {
                        // The name is stored per pag_no for the whole system, matched without id.
                        // The value is written exactly as it appears in the file.
                        DataRow[] pagRows = DB.Paging.Select("system_name = '" + SystemName + "' and pag_no = " + pagNO);
                        if (pagRows.Count() > 0)
                        {
                            pagRows.ElementAt(0)["pag_name"] = values[j];
                        }
                    }
                    else if (name == "PAG_STA")
                    {
                        short ch, ex;
                        int index = values[j].IndexOf(":");
                        // The value is "ex:ch". For example, "3:7" with exID 3 sets line7 to true,
                        // while an entry whose ex differs from exID is skipped. ch must fall in 1
                        // to 16 to name an existing column.
                        if (index != -1 &&
                            short.TryParse(values[j].Substring(0, index), out ex) &&
                            exID == ex &&
                            index < values[j].Length &&
                            short.TryParse(values[j].Substring(index + 1), out ch) && pagRow != null)
                        {
                            string col = "line" + ch;
                            pagRow[col] = true;
                        }
                    }
                    else if (name == "PAG_PA")
                    {
                        short ch, ex;
                        int index = values[j].IndexOf(":");
                        if (index != -1 &&
                            short.TryParse(values[j].Substring(0, index), out ex) &&
                            exID == ex &&
                            index < values[j].Length &&
                            short.TryParse(values[j].Substring(index + 1), out ch) && pagRow != null)
                        {
                            // This follows the same "ex:ch" check as PAG_STA, but the channel
                            // picks pa1 or pa2. These are the only pa columns cleared above.
                            string col = "pa" + ch;
                            pagRow[col] = true;
                        }
                    }
                    else if (name == "PAG_EOUT")
                    {
                        short ch, ex;
                        int index = values[j].IndexOf(":");
                        if (index != -1 &&
                            short.TryParse(values[j].Substring(0, index), out ex) &&
                            exID == ex &&
                            index < values[j].Length &&
                            short.TryParse(values[j].Substring(index + 1), out ch) && pagRow != null)
                        {
                            // This follows the same check again, and sets contactN, where N comes
                            // from the part after ':'.
                            string col = "contact" + ch;
                            pagRow[col] = true;
                        }
                    }
                    // j moves with every name so that values[j] stays paired with it.
                    ++j;
                }
            }
        }
    }
}

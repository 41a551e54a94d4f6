/*
 * Builds the text of a per-device configuration file from the local DB tables. The output is a
 * series of bracketed sections of key=value lines, with CRLF line ends. The public methods first
 * check that the requested device exists in the current system. They then join the section strings
 * in a fixed order. Each private Get* method reads DB.SystemInfo, DB.Equipment and related tables
 * filtered by this.SystemName and returns one section ending in a blank line. Sections with
 * several entries put a "--" line between entries. Equipment is walked in ex_id order, so entry
 * order follows ex_id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ConfigurationSoft.Systems.N8000;

namespace ConfigurationSoft
{
   /// <summary>
    /// DBローカルデータをファイル化へ変換するクラス.
    /// </summary>
    internal partial class DBDataConverter
    {
        #region パブリックメソッド

        /// <summary>
        /// 設定ファイルを生成.
        /// </summary>
        /// <param name="eqID">装置ID.</param>
        /// <param name="n8600msInfo">N-8600MSデータ.</param>
        /// <param name="sx200ipInfo">SX-200IP設定情報.</param>
        /// <param name="sxInfo">接続可能装置情報.</param>
        /// <returns>設定ファイル.</returns>
        public string MakeEquipmentFile(short eqID, SortedList<int, Systems.N8000.N8600MS> n8600msInfo, ISX200IPManager sx200ipInfo, SortedList<int, SXInterface> sxInfo)
        {
            // Every equipment row of this system, sorted by ex_id. The same query is repeated
            // inside several section builders. With no rows the device cannot be found, so an
            // empty string is returned and no partial file is produced.
            DataRow[] eqRows = DB.Equipment.Select("system_name = '" + this.SystemName + "'", "ex_id");
            if (eqRows.Count() == 0)
            {
                return string.Empty;
            }

            N8000.CommonFunctions cf = new N8000.CommonFunctions();
            short equipID;
            List<short> eqIDList = new List<short>();

            // eqID is an ex_id number. The converter maps it to the internal id used by the other
            // tables as their "id" key. Any result of zero or less is treated as not found.
            equipID = cf.EquipmentNotoIDConverter(eqID, DB.Equipment, this.SystemName);
            if (equipID <= 0)
            {
                return string.Empty;
            }

            // The ex_ids are collected so the requested number can be checked against the system.
            // Only the list's count is used later, as ex_no in the [system] section.
            foreach (DataRow eqRow in eqRows)
            {
                eqIDList.Add((short)eqRow["ex_id"]);
            }

            // Both checks must pass: the converter must resolve an id, and eqID must appear among
            // this system's ex_ids. Otherwise the result is empty.
            if (!eqIDList.Contains(eqID))
            {
                return string.Empty;
            }

            // Both the equipment row and its SamplingAdjust row are required. If either is
            // missing, the result is an empty string, not a file that lacks a section.
            DataRow[] dr = DB.Equipment.Select("system_name = '" + this.SystemName + "' and id = " + equipID.ToString());
            DataRow[] drAdjust = DB.SamplingAdjust.Select("system_name = '" + this.SystemName + "' and id = " + equipID.ToString());
            if (dr.Count() == 0 || drAdjust.Count() == 0)
            {
                return string.Empty;
            }

            DataRow eqRow1 = dr.ElementAt(0);
            DataRow fsRow = drAdjust.ElementAt(0);

            string fileStr;
            // Sections are appended in this fixed order, so reordering these calls changes the
            // layout of the written file. Every call returns its section text ending in a blank
            // line, so the results can be joined directly.
            fileStr = this.GetFileHeader();
            fileStr += this.GetNetwork(eqRow1);
            fileStr += this.GetWanAccess(eqRow1);
            fileStr += this.GetOtherEx(eqRow1);
            fileStr += this.GetStreamSpec(eqRow1, fsRow);
            fileStr += this.GetSystem(eqRow1, eqIDList);
            fileStr += this.GetStation();
            fileStr += this.GetAudioIn();
            fileStr += this.GetAudioOut();
            fileStr += this.GetEInMode();
            fileStr += this.GetEOutMode();
            fileStr += this.GetGroupBlock();
            fileStr += this.GetPaging(eqRow1);
            fileStr += this.GetFunction(eqRow1);
            fileStr += this.GetBGM(eqRow1);
            fileStr += this.GetStationAttribute(eqRow1);
            fileStr += this.GetDoorAttribute(eqRow1);
            fileStr += this.GetMessagePaging(eqRow1);
            fileStr += this.GetAudioTrigger(eqRow1);
            fileStr += this.GetTransfer(eqRow1);
            fileStr += this.GetOnetouchDial(eqRow1);
            fileStr += this.GetBGMMode(eqRow1);
            fileStr += this.GetRemote(eqRow1);
            fileStr += this.GetAudioInAttribute(eqRow1);
            fileStr += this.GetAudioOutAttribute(eqRow1);
            fileStr += this.GetEInAttribute(eqRow1);
            fileStr += this.GetEOutAttribute(eqRow1);
            fileStr += this.GetAFAttribute(eqRow1);
            fileStr += this.GetTimeEvent(eqRow1);
            fileStr += this.GetNTPattribute(eqRow1);
            fileStr += this.GetCO(eqRow1);
            fileStr += this.GetRMAttribute(eqRow1, n8600msInfo);
            fileStr += this.GetPattern(eqRow1, n8600msInfo);
            fileStr += this.GetExtGateway(eqRow1, sx200ipInfo, sxInfo);
            fileStr += this.GetExtSysInfo(eqRow1, sx200ipInfo, sxInfo);

            return fileStr;
        }

        /// <summary>
        /// 緊急放送新規登録用の設置ファイルを作成.
        /// </summary>
        /// <param name="eqID">装置ID.</param>
        /// <returns>生成した設置ファイル.</returns>
        public string MakeEquipmentFileForEmergencyMessageSettings(short eqID)
        {
            // Same validation as MakeEquipmentFile. An unknown ex_id, an unresolved internal id, a
            // missing Equipment row or a missing SamplingAdjust row each give an empty string.
            DataRow[] eqRows = DB.Equipment.Select("system_name = '" + this.SystemName + "'", "ex_id");
            if (eqRows.Count() == 0)
            {
                return string.Empty;
            }

            N8000.CommonFunctions cf = new N8000.CommonFunctions();
            short equipID;
            List<short> eqIDList = new List<short>();

            equipID = cf.EquipmentNotoIDConverter(eqID, DB.Equipment, this.SystemName);
            if (equipID <= 0)
            {
                return string.Empty;
            }

            foreach (DataRow eqRow in eqRows)
            {
                eqIDList.Add((short)eqRow["ex_id"]);
            }

            if (!eqIDList.Contains(eqID))
            {
                return string.Empty;
            }

            DataRow[] dr = DB.Equipment.Select("system_name = '" + this.SystemName + "' and id = " + equipID.ToString());
            DataRow[] drAdjust = DB.SamplingAdjust.Select("system_name = '" + this.SystemName + "' and id = " + equipID.ToString());
            if (dr.Count() == 0 || drAdjust.Count() == 0)
            {
                return string.Empty;
            }

            DataRow eqRow1 = dr.ElementAt(0);
            DataRow fsRow = drAdjust.ElementAt(0);

            string fileStr;
            // Only five sections are written here, in this order, and there is no [header] block.
            // The result is therefore a partial configuration text, not a complete file like the
            // one MakeEquipmentFile produces.
            fileStr = this.GetNetwork(eqRow1);
            fileStr += this.GetSystem(eqRow1, eqIDList);
            fileStr += this.GetStation();
            fileStr += this.GetStationAttribute(eqRow1);
            fileStr += this.GetMessagePaging(eqRow1);

            return fileStr;
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// ヘッダー情報を取得.
        /// </summary>
        /// <returns>ファイル内容の一部.</returns>
        private string GetFileHeader()
        {
            // Fixed file signature lines, followed by the [header] section.
            string fileStr = "IP Intercom Configuration File\r\nContoso Audio Inc.\r\n\r\n";
            fileStr += "[header]\r\n";
            // Concatenating DateTime.Now uses the current culture's default date and time format.
            // The timestamp text therefore depends on the machine's regional settings.
            fileStr += "update=" + DateTime.Now + "\r\n";
            fileStr += "ver=4.00\r\n";
            fileStr += "\r\n";

            return fileStr;
        }

        /// <summary>
        /// ネットワーク項目を取得.
        /// </summary>
        /// <param name="equipment">装置データ.</param>
        /// <returns>ファイル内容の一部.</returns>
        private string GetNetwork(DataRow equipment)
        {
            // If this system has no SystemInfo row, only the section name and a blank line are
            // written. Otherwise the first SystemInfo row supplies the system-wide values.
            string fileStr = "[network]\r\n";
            DataRow[] systemRow = DB.SystemInfo.Select("system_name = '" + this.SystemName + "'");
            if (systemRow.Count() != 0)
            {
                fileStr += "ip_address=" + equipment["ip_address"].ToString() + "\r\n";
                fileStr += "subnet=" + equipment["subnet"].ToString() + "\r\n";
                fileStr += "gateway=" + equipment["gateway"].ToString() + "\r\n";
                fileStr += "webs_port=" + equipment["webs_port"].ToString() + "\r\n";
                fileStr += "tcp_port=" + equipment["tcp_port"].ToString() + "\r\n";
                fileStr += "udp_port=" + equipment["udp_port"].ToString() + "\r\n";
                // The multicast address comes from the system row and is shared by all equipment.
                // The multicast port comes from the device's own row.
                fileStr += "multicast_addr=" + systemRow.ElementAt(0)["multicast_addr"].ToString() + "\r\n";
                fileStr += "multicast_port=" + equipment["multicast_port"].ToString() + "\r\n";
            }

            fileStr += "\r\n";

            return fileStr;
        }

        /// <summary>
        /// [wan_access]を取得.
        /// </summary>
        /// <param name="equipment">装置データ.</param>
        /// <returns>ファイル内容の一部.</returns>
        private string GetWanAccess(DataRow equipment)
        {
            // Copies the device's WAN-side address and ports, plus its network_id, one value per
            // line with no conversion.
            string fileStr = "[wan_access]\r\n";
            fileStr += "wan_ip_addr=" + equipment["wan_ip_addr"].ToString() + "\r\n";
            fileStr += "wan_webs_port=" + equipment["wan_webs_port"].ToString() + "\r\n";
            fileStr += "wan_tcp_port=" + equipment["wan_tcp_port"].ToString() + "\r\n";
            fileStr += "wan_udp_port=" + equipment["wan_udp_port"].ToString() + "\r\n";
            fileStr += "network_id=" + equipment["network_id"].ToString() + "\r\n";
            fileStr += "\r\n";

            return fileStr;
        }

        /// <summary>
        /// [other_ex]を取得.
        /// </summary>
        /// <param name="equipment">装置データ.</param>
        /// <returns>ファイル内容の一部.</returns>
        private string GetOtherEx(DataRow equipment)
        {
            int index;
            // Flags indexed by internal equipment id minus one: index 0 is id 1. MaxEquipmentSize
            // sets how many ids can be flagged.
            bool[] cnctEx = new bool[MaxEquipmentSize];
            bool[] mcstEx = new bool[MaxEquipmentSize];

            for (index = 0; index < MaxEquipmentSize; index++)
            {
                cnctEx[index] = false;
                mcstEx[index] = false;
            }

            // The column holds a comma-separated list of internal ids. Tokens that do not parse as
            // short are skipped. An empty column gives one empty token, which fails to parse, so
            // no flag is set.
            string[] idStr = equipment["is_connectable"].ToString().Split(new char[] { ',' });
            short value;

            foreach (string str in idStr)
            {
                if (short.TryParse(str, out value))
                {
                    // For example, "2,5" sets cnctEx[1] and cnctEx[4].
                    cnctEx[value - 1] = true;
                }
            }

            idStr = equipment["is_receive_multicast"].ToString().Split(new char[] { ',' });

            foreach (string str in idStr)
            {
                if (short.TryParse(str, out value))
                {
                    mcstEx[value - 1] = true;
                }
            }

            // One entry is written for every equipment row in the system, including the device the
            // file is for, in ex_id order.
            string fileStr = "[other_ex]\r\n";
            index = 0;
            DataRow[] eqRows = DB.Equipment.Select("system_name = '" + this.SystemName + "'", "ex_id");
            foreach (DataRow eqRow in eqRows)
            {
                // The separator goes before each entry except the first, so the list neither
                // starts nor ends with "--".
                if (index > 0)
                {
                    fileStr += "--\r\n";
                }

                fileStr += "ex_id=" + eqRow["ex_id"].ToString() + "\r\n";
                fileStr += "network_id=" + eqRow["network_id"].ToString() + "\r\n";

                // A device with the same network_id as this one is reached by its LAN address and
                // ports. Any other device is reached by its WAN fields. For example, if this
                // device is on network 1, a row on network 2 gets its wan_ip_addr, wan_tcp_port
                // and wan_udp_port.
                if ((short)eqRow["network_id"] == (short)equipment["network_id"])
                {
                    fileStr += "ip_address=" + eqRow["ip_address"].ToString() + "\r\n";
                    fileStr += "tcp_port=" + eqRow["tcp_port"].ToString() + "\r\n";
                    fileStr += "udp_port=" + eqRow["udp_port"].ToString() + "\r\n";
                }
                else
                {
                    fileStr += "ip_address=" + eqRow["wan_ip_addr"].ToString() + "\r\n";
                    fileStr += "tcp_port=" + eqRow["wan_tcp_port"].ToString() + "\r\n";
                    fileStr += "udp_port=" + eqRow["wan_udp_port"].ToString() + "\r\n";
                }

                fileStr += "fs=" + eqRow["fs"].ToString() + "\r\n";
                fileStr += "len=" + eqRow["len"].ToString() + "\r\n";

                // The flags are looked up by the row's internal id, not its ex_id, matching how
                // the arrays were filled above.
                if (mcstEx[(short)eqRow["id"] - 1])
                {
                    fileStr += "is_receive_multicast=ENABLE\r\n";
                }
                else
                {
                    fileStr += "is_receive_multicast=DISABLE\r\n";
                }

                if (cnctEx[(short)eqRow["id"] - 1])
                {
                    fileStr += "is_connectable=ENABLE\r\n";
                }
                else
                {
                    fileStr += "is_connectable=DISABLE\r\n";
                }

                index++;
            }

            fileStr += "\r\n";
            return fileStr;
        }

        /// <summary>
        /// [stream_spec]を取得.
        /// </summary>
        /// <param name="equipment">装置データ.</param>
        /// <param name="fsAdjust">調整データ.</param>
        /// <returns>ファイル内容の一部.</returns>
        private string GetStreamSpec(DataRow equipment, DataRow fsAdjust)
        {
            // fs, len and range come from the equipment row. Synchronisation settings come from
            // the SamplingAdjust row, and the written syn_* lines depend on syn_mode.
            string fileStr = "[stream_spec]\r\n";
            fileStr += "fs=" + equipment["fs"].ToString() + "\r\n";
            fileStr += "len=" + equipment["len"].ToString() + "\r\n";
            fileStr += "range=" + equipment["range"].ToString() + "\r\n";
            fileStr += "syn_mode=" + fsAdjust["syn_mode"].ToString() + "\r\n";
            // Every branch writes syn_dest, syn_source and syn_multi lines, so the key set is the
            // same for every mode. Only the values, and the number of syn_dest lines, change.
            switch (fsAdjust["syn_mode"].ToString())
            {
                case "AUTO":
                    fileStr += "syn_dest=\r\n";
                    fileStr += "syn_source=\r\n";
                    fileStr += "syn_multi=\r\n";
                    break;

                case "SOURCE":
                    List<string> dipAddr = new List<string>();
                    List<int> dportNo = new List<int>();
                    // Reads the 16 destination slots syn1_dest_ip/port through syn16_dest_ip/port
                    // into parallel lists, so that the IP and port for a slot share an index.
                    for (int index = 0; index < 16; index++)
                    {
                        string haddr = "syn" + (index + 1) + "_dest_ip";
                        string hport = "syn" + (index + 1) + "_dest_port";
                        dipAddr.Add(fsAdjust[haddr].ToString());
                        dportNo.Add((int)fsAdjust[hport]);
                    }

                    int writeFlag = 0;
                    // Each non-empty IP gives one "syn_dest=ip:port" line, in slot order, and
                    // empty slots are skipped. For example, if only slots 2 and 5 are filled, two
                    // lines are written. The branch for the last slot writes a single empty
                    // syn_dest only when no line was written before.
                    for (int index = 0; index < dipAddr.Count(); index++)
                    {
                        if (!string.IsNullOrEmpty(dipAddr.ElementAt(index)))
                        {
                            fileStr += "syn_dest=" + dipAddr.ElementAt(index) + ":" + dportNo.ElementAt(index).ToString() + "\r\n";
                            writeFlag++;
                        }
                        else if (index == dipAddr.Count() - 1 && writeFlag == 0)
                        {
                            // 16(0)個目まで null で、今までに一度も itemname="syn_dest" を出力できていない場合は、
                            // インポート時の例外回避策として、軒販売済みの機器の旧バージョンで、itemname="syn_dest" までしか処理できない場合のため
                            // itemname="syn_dest" のみだけ本当は余計だが、出力するようにしておく
                            fileStr += "syn_dest=\r\n";
                        }
                    } // End of for
                    fileStr += "syn_source=" + fsAdjust["syn_source"].ToString() + "\r\n";
                    fileStr += "syn_multi=" + fsAdjust["syn_multi"].ToString() + "\r\n";
                    break;

                // In this mode no destinations are listed, but the source and multicast settings
                // are still written from the adjust row.
                case "DESTINATION":
                    fileStr += "syn_dest=\r\n";
                    fileStr += "syn_source=" + fsAdjust["syn_source"].ToString() + "\r\n";
                    fileStr += "syn_multi=" + fsAdjust["syn_multi"].ToString() + "\r\n";
                    break;

                default:
                    // SOURCE,DESTINATION,AUTO 以外は、ここに来ることはないはずだが、念のため。
                    fileStr += "syn_dest=\r\n";
                    fileStr += "syn_source=\r\n";
                    fileStr += "syn_multi=\r\n";
                    break;
            } // End of switch文
            fileStr += "\r\n";

            return fileStr;
        }

        /// <summary>
        /// [system]を取得.
        /// </summary>
        /// <param name="equipment">装置データ.</param>
        /// <param name="eqNoList">機体番号リスト.</param>
        /// <returns>ファイル内容の一部.</returns>
        private string GetSystem(DataRow equipment, List<short> eqNoList)
        {
            // Built from the first SystemInfo row of this system. If there is none, the section
            // holds only its name and a blank line.
            string fileStr = "[system]\r\n";
            DataRow[] drSystem = DB.SystemInfo.Select("system_name = '" + this.SystemName + "'");
            if (drSystem.Count() != 0)
            {
                DataRow drSystemRow = drSystem.ElementAt(0);
                fileStr += "ex_id=" + equipment["ex_id"].ToString() + "\r\n";
                fileStr += "ex_name=" + equipment["ex_name"].ToString() + "\r\n";
                // ex_no is the number of equipment rows in the system, taken from the list built
                // by the caller, not from this row.
                fileStr += "ex_no=" + eqNoList.Count().ToString() + "\r\n";
                fileStr += "sta_no_digits=" + drSystemRow["sta_no_digits"].ToString() + "\r\n";
                fileStr += "pag_no_digits=" + drSystemRow["pag_no_digits"].ToString() + "\r\n";
                fileStr += "ctrl_no_digits=" + drSystemRow["ctrl_no_digits"].ToString() + "\r\n";

                // N-8510/5MS扱い機種は、N-8510MSに置き換える
                if (equipment["ex_type"].ToString() == "N-8510/5MS")
                {
                    fileStr += "ex_type=N-8510MS\r\n";
                }
                else
                {
                    fileStr += "ex_type=" + equipment["ex_type"].ToString() + "\r\n";
                }

                fileStr += "system_name=" + this.SystemName + "\r\n";
                fileStr += "passwd=" + drSystemRow["passwd"].ToString() + "\r\n";
                // Both passwords are written as four digits with leading zeros, so 42 becomes
                // "0042". The column must hold a short, or the cast throws.
                fileStr += "sta_passwd=" + ((short)drSystemRow["sta_passwd"]).ToString("0000") + "\r\n";
                fileStr += "language=" + drSystemRow["language"].ToString() + "\r\n";
                fileStr += "co_passwd=" + ((short)drSystemRow["co_passwd"]).ToString("0000") + "\r\n";
                // Only the Sequential enum value gives SEQUENTIAL. Every other stored byte is
                // written as SELECTIVE.
                if ((byte)drSystemRow["response_mode"] == (byte)ResponseMode.Sequential)
                {
                    fileStr += "response_mode=SEQUENTIAL\r\n";
                }
                else
                {
                    fileStr += "response_mode=SELECTIVE\r\n";
                }

                // master_clock_id is stored as an internal id but written as that device's ex_id.
                // If no equipment row matches, 0 is written.
                DataRow[] drClk = DB.Equipment.Select("system_name = '" + this.SystemName + "' and id = " + drSystemRow["master_clock_id"].ToString());
                if (drClk.Count() != 0)
                {
                    DataRow drClkRow = drClk.ElementAt(0);
                    fileStr += "master_clock_id=" + drClkRow["ex_id"].ToString() + "\r\n";
                }
                else
                {
                    fileStr += "master_clock_id=0\r\n";
                }

                fileStr += "clock_sync_time=" + drSystemRow["clock_sync_time"].ToString() + "\r\n";
                // The stored bool becomes ENABLE or DISABLE. The DST start and end times are
                // copied as text.
                if ((bool)drSystemRow["DST_enable"] == false)
                {
                    fileStr += "is_enable_dst=DISABLE\r\n";
                }
                else
                {
                    fileStr += "is_enable_dst=ENABLE\r\n";
                }

                fileStr += "dst_start_time=" + drSystemRow["dst_start_time"].ToString() + "\r\n";
                fileStr += "dst_end_time=" + drSystemRow["dst_end_time"].ToString() + "\r\n";
            }

            fileStr += "\r\n";

            return fileStr;
        }

        /// <summary>
        /// [station]を取得.
        /// </summary>
        /// <returns>ファイル内容の一部.</returns>
        private string GetStation()
        {
            // Lists station buttons across all equipment, using "--" between entries and
            // staNumcounter to track whether any entry has been written yet. Sixteen placeholder
            // lines on ex_id 1 are added as described below.
            string fileStr = "[station]\r\n";
            DataRow[] drSystem = DB.SystemInfo.Select("system_name = '" + this.SystemName + "'");
            if (drSystem.Count() != 0)
            {
                DataRow drSystemRow = drSystem.ElementAt(0);

                // Builds a zero-padding format string with one "0" per digit of sta_no_digits.
                // With 3 digits it is "000", so sta_no 7 is written as "007".
                string digit = string.Empty;
                for (int index = 0; index < (byte)drSystemRow["sta_no_digits"]; index++)
                {
                    digit += "0";
                }

                bool addItem = false;   // 各機器の局ボタンのフラグ.
                byte newLineNo = 0;     // 次の未使用局ボタンライン.
                int staNumcounter = 0;  // 局ボタンを扱った数.
                // The ex_id order matters. The first row decides, through addItem, whether the 16
                // placeholder lines for ex_id 1 are written before its stations or used to fill
                // after them.
                DataRow[] drEquip = DB.Equipment.Select("system_name = '" + this.SystemName + "'", "ex_id");
                foreach (DataRow equip in drEquip)
                {
                    if (!addItem && (short)equip["ex_id"] != 1)
                    {
                        // 装置ID:1(マスタークロック)以外で、最初に使用機器が登場したタイミングで、
                        // マスタークロック(ID:1)に16ラインの局ボタンを出力しておく。
                        // 別の機器の局ボタンも、マスタークロックも存在するシステムはないので、
                        // staNumcounter は必ず、0から始まるため、出力時は、staNumcounter 値が 0 の場合は、改行コードを出力させない。
                        // この if文処理は、複数回処理されないことにも注目
                        for (newLineNo = 1; newLineNo <= 16; newLineNo++)
                        {
                            if (staNumcounter > 0)
                            {
                                fileStr += "--\r\n";
                            }

                            fileStr += "sta_id=1:" + newLineNo.ToString() + "\r\n";
                            fileStr += "sta_no=NONE\r\n";
                            fileStr += "sta_name=\r\n";
                            fileStr += "block_gr_no=0\r\n";

                            staNumcounter++;
                        }

                        addItem = true;
                    }

                    // Stations of this equipment, sorted by line_no. Rows of the excluded station
                    // type are skipped and are not counted in staNumcounter.
                    DataRow[] staRows = DB.Station.Select("system_name = '" + this.SystemName + "' and id = " + equip["id"].ToString(), "line_no");
                    foreach (DataRow staRow in staRows)
                    {
                        if (staRow["sta_type"].ToString() != "N-8000CO")
                        {
                            if (staNumcounter > 0)
                            {
                                fileStr += "--\r\n";
                            }

                            fileStr += "sta_id=" + equip["ex_id"].ToString() + ":" + staRow["line_no"].ToString() + "\r\n";
                            // A negative sta_no is written as NONE. Otherwise it is padded with
                            // the digit format built above.
                            if ((int)staRow["sta_no"] < 0)
                            {
                                fileStr += "sta_no=NONE\r\n";
                            }
                            else
                            {
                                fileStr += "sta_no=" + ((int)staRow["sta_no"]).ToString(digit) + "\r\n";
                            }

                            fileStr += "sta_name=" + staRow["sta_name"].ToString() + "\r\n";
                            fileStr += "block_gr_no=" + staRow["block_gr_no"].ToString() + "\r\n";

                            staNumcounter++;

                            // 最終回線行番号更新
                            newLineNo = (byte)staRow["line_no"];
                        } // End of if文 : N-8000COの場合に、実行しないように。
                    } // End of foreach(DataRow staRow in staRows)

                    if (!addItem && newLineNo < 16)
                    {
                        // ここに入った場合は、マスタークロック(最後の処理装置) に最大回線までの局ボタンが割り当てられていない場合のみ
                        // もれた回線を出力する。
                        for (byte newLineNo2 = (byte)(newLineNo + 1); newLineNo2 <= 16; newLineNo2++)
                        {
                            if (staNumcounter > 0)
                            {
                                fileStr += "--\r\n";
                            }

                            fileStr += "sta_id=1:" + newLineNo2.ToString() + "\r\n";
                            fileStr += "sta_no=NONE\r\n";
                            fileStr += "sta_name=\r\n";
                            fileStr += "block_gr_no=0\r\n";

                            staNumcounter++;
                        }
                    }

                    // From here on, both the placeholder block and the fill-in block are skipped
                    // for every later equipment row.
                    addItem = true;
                } // End of foreach(DataRow equip in drEquip)
            }

            fileStr += "\r\n";

            return fileStr;
        }

        /// <summary>
        /// [audio_in]を取得.
        /// </summary>
        /// <returns>ファイル内容の一部.</returns>
        private string GetAudioIn()
        {
            // One entry per audio input. Which table supplies it depends on ex_type; other
            // equipment types add nothing. itemNum counts entries across all equipment so the "--"
            // separators stay correct.
            string fileStr = "[audio_in]\r\n";
            int itemNum = 0;
            DataRow[] drEquip = DB.Equipment.Select("system_name = '" + this.SystemName + "'", "ex_id");
            // Equipment rows are taken in ex_id order. Inside the switch, continue jumps to the
            // next equipment row and skips any later statements for this one.
            foreach (DataRow equip in drEquip)
            {
                switch (equip["ex_type"].ToString())
                {
                    case "N-8000MI":
                        DataRow[] drAudioMI = DB.AudioMI.Select("system_name = '" + this.SystemName + "' and id = " + equip["id"].ToString(), "ch");
                        if (drAudioMI.Count() == 0)
                        {
                            // An equipment row with no AudioMI rows adds nothing and does not
                            // change itemNum.
                            continue;
                        }

                        foreach (DataRow audioMI in drAudioMI)
                        {
                            if (itemNum > 0)
                            {
                                fileStr += "--\r\n";
                            }

                            fileStr += "audio_in_id=" + equip["ex_id"].ToString() + ":" + audioMI["ch"].ToString() + "\r\n";
                            fileStr += "audio_in_mode=" + audioMI["audio_in_mode"].ToString() + "\r\n";
                            switch (audioMI["audio_in_mode"].ToString())
                            {
                                case "TIE_LINE":
                                case "PBX":
                                    {
                                        // Access number encoding: a negative value gives NONE, and
                                        // 0 to 99 is written as is. A value of 100 or more has 100
                                        // subtracted and is padded to two digits, so 105 becomes
                                        // "05" and 100 becomes "00".
                                        if ((short)audioMI["access"] < 0)
                                        {
                                            fileStr += "access=NONE\r\n";
                                        }
                                        else
                                        {
                                            if ((short)audioMI["access"] < 100)
                                            {
                                                fileStr += "access=" + audioMI["access"].ToString() + "\r\n";
                                            }
                                            else
                                            {
                                                fileStr += "access=" + ((short)audioMI["access"] - 100).ToString("00") + "\r\n";
                                            }
                                        }

                                        if ((byte)audioMI["block_gr_no"] < 0)
                                        {
                                            fileStr += "block_gr_no=0\r\n";
                                        }
                                        else
                                        {
                                            fileStr += "block_gr_no=" + audioMI["block_gr_no"].ToString() + "\r\n";
                                        }
                                    }

                                    break;

                                default:
                                    fileStr += "access=\r\n";
                                    fileStr += "block_gr_no=0\r\n";
                                    break;
                            } // End of Switch文
                            itemNum++;
                        } // End of foreach(DataRow audioMI in drAudioMI)

                        break;

                    case "N-8000CO":
                        // The case reading DB.CO always writes one input, channel 1, with mode
                        // CO_LINE, using the first CO row for this equipment id. With no CO row
                        // nothing is written.
                        DataRow[] drAsx = DB.CO.Select("system_name = '" + this.SystemName + "' and id = " + equip["id"].ToString());
                        if (drAsx.Count() == 0)
                        {
                            continue;
                        }

                        if (itemNum > 0)
                        {
                            fileStr += "--\r\n";
                        }

                        fileStr += "audio_in_id=" + equip["ex_id"].ToString() + ":1\r\n";
                        fileStr += "audio_in_mode=CO_LINE\r\n";
                        // The same encoding as the per-channel case, except that a negative value
                        // gives an empty access value instead of NONE.
                        if ((short)drAsx.ElementAt(0)["co_access"] < 0)
                        {
                            fileStr += "access=\r\n";
                        }
                        else
                        {
                            if ((short)drAsx.ElementAt(0)["co_access"] < 100)
                            {
                                fileStr += "access=" + drAsx.ElementAt(0)["co_access"].ToString() + "\r\n";
                            }
                            else
                            {
                                fileStr += "access=" + ((short)drAsx.ElementAt(0)["co_access"] - 100).ToString("00") + "\r\n";
                            }
                        }

                        // block_gr_no comes from the first Station row with this equipment id.
                        // ElementAt(0) throws if no such row exists.
                        DataRow[] drStation = DB.Station.Select("system_name = '" + this.SystemName + "' and id =" + equip["id"].ToString());
                        fileStr += "block_gr_no=" + drStation.ElementAt(0)["block_gr_no"].ToString() + "\r\n";

                        itemNum++;
                        break;

                    case "N-8000AF":
                        // The case reading DB.AF writes one input on channel 1, with empty access
                        // and block group 0, but only when an AF row exists.
                        DataRow[] drAf = DB.AF.Select("system_name = '" + this.SystemName + "' and id = " + equip["id"].ToString());
                        if (drAf.Count() != 0)
                        {
                            if (itemNum > 0)
                            {
                                fileStr += "--\r\n";
                            }

                            fileStr += "audio_in_id=" + equip["ex_id"].ToString() + ":1\r\n";
                            // Only these two af_mode values are passed through as the input mode.
                            // Any other af_mode is written as NONE.
                            if (drAf.ElementAt(0)["af_mode"].ToString() == "AUX_INPUT_PAG" || drAf.ElementAt(0)["af_mode"].ToString() == "TIME_SIGNAL")
                            {
                                fileStr += "audio_in_mode=" + drAf.ElementAt(0)["af_mode"].ToString() + "\r\n";
                            }
                            else
                            {
                                fileStr += "audio_in_mode=NONE\r\n";
                            }

                            fileStr += "access=\r\n";
                            fileStr += "block_gr_no=0\r\n";

                            itemNum += 1;
                        }

                        break;

                    default:
                        break;
                } // End of Switch文
            } // foreach(DataRow equip in drEquip)

            fileStr += "\r\n";

            return fileStr;
        }

        /// <summary>
        /// [audio_out]を取得.
        /// </summary>
        /// <returns>ファイル内容の一部.</returns>
        private string GetAudioOut()
        {
            // Follows GetAudioIn: the same equipment types, ex_id order and shared separator
            // counter, but it writes only an id and a mode for each output.
            string fileStr = "[audio_out]\r\n";
            int itemNum = 0;
            DataRow[] drEquip = DB.Equipment.Select("system_name = '" + this.SystemName + "'", "ex_id");
            foreach (DataRow equip in drEquip)
            {
                switch (equip["ex_type"].ToString())
                {
                    case "N-8000MI":
                        DataRow[] drAudioMI = DB.AudioMI.Select("system_name = '" + this.SystemName + "' and id = " + equip["id"].ToString(), "ch");
                        if (drAudioMI.Count() == 0)
                        {
                            continue;
                        }

                        foreach (DataRow audioMI in drAudioMI)
                        {
                            if (itemNum > 0)
                            {
                                fileStr += "--\r\n";
                            }

                            fileStr += "audio_out_id=" + equip["ex_id"].ToString() + ":" + audioMI["ch"].ToString() + "\r\n";
                            fileStr += "audio_out_mode=" + audioMI["audio_out_mode"].ToString() + "\r\n";

                            itemNum++;
                        }

                        break;

                    case "N-8000CO":
                        DataRow[] drAsx = DB.CO.Select("system_name = '" + this.SystemName + "' and id = " + equip["id"].ToString());
                        if (drAsx.Count() == 0)
                        {
                            continue;
                        }

                        if (itemNum > 0)
                        {
                            fileStr += "--\r\n";
                        }

                        fileStr += "audio_out_id=" + equip["ex_id"].ToString() + ":1\r\n";
                        // The CO row's audio_out_mode is passed through only when it equals
                        // CO_LINE. Every other value becomes NONE.
                        if (drAsx.ElementAt(0)["audio_out_mode"].ToString() == "CO_LINE")
                        {
                            fileStr += "audio_out_mode=CO_LINE\r\n";
                        }
                        else
                        {
                            fileStr += "audio_out_mode=NONE\r\n";
                        }

                        itemNum += 1;
                        break;

                    case "N-8000AF":
                        DataRow[] drAf = DB.AF.Select("system_name = '" + this.SystemName + "' and id = " + equip["id"].ToString());
                        if (drAf.Count() != 0)
                        {
                            if (itemNum > 0)
                            {
                                fileStr += "--\r\n";
                            }

                            fileStr += "audio_out_id=" + equip["ex_id"].ToString() + ":1\r\n";
                            // An output on the AF device is REC only when af_mode is REC.
                            // Otherwise, including the two modes used as inputs above, it is NONE.
                            if (drAf.ElementAt(0)["af_mode"].ToString() == "REC")
                            {
                                fileStr += "audio_out_mode=REC\r\n";
                            }
                            else
                            {
                                fileStr += "audio_out_mode=NONE\r\n";
                            }

                            itemNum += 1;
                        }

                        break;

                    default:
                        break;
                } // End of Switch文
            } // foreach(DataRow equip in drEquip)

            fileStr += "\r\n";

            return fileStr;
        }

        /// <summary>
        /// [ein_mode]を取得.
        /// </summary>
        /// <returns>ファイル内容の一部.</returns>
        private string GetEInMode()
        {
            // One entry per Contact row, grouped by equipment in ex_id order and by ch within each
            // device. The ein_mode column is written as stored, without checking its value.
            string fileStr = "[ein_mode]\r\n";
            int itemNum = 0;
            DataRow[] drEquip = DB.Equipment.Select("system_name = '" + this.SystemName + "'", "ex_id");
            foreach (DataRow equip in drEquip)
            {
                DataRow[] drCon = DB.Contact.Select("system_name = '" + this.SystemName + "' and id = " + equip["id"].ToString(), "ch");
                foreach (DataRow con in drCon)
                {
                    if (itemNum > 0)
                    {
                        fileStr += "--\r\n";
                    }

                    fileStr += "ein_id=" + equip["ex_id"].ToString() + ":" + con["ch"].ToString() + "\r\n";
                    // The column object is concatenated directly, so a DBNull value becomes an
                    // empty value.
                    fileStr += "ein_mode=" + con["ein_mode"] + "\r\n";
                    itemNum++;
                }
            }

            fileStr += "\r\n";

            return fileStr;
        }

        /// <summary>
        /// [eout_mode]を取得.
        /// </summary>
        /// <returns>ファイル内容の一部.</returns>
        private string GetEOutMode()
        {
            // Uses the same Contact rows and order as [ein_mode]. Each entry adds an operation
            // number padded to the system's control-number digit count, plus the block group.
            string fileStr = "[eout_mode]\r\n";
            int itemNum = 0;

            // Two digits are used when the system has no SystemInfo row.
            byte ctrlDigits = 2;
            DataRow[] drSystem = DB.SystemInfo.Select("system_name = '" + this.SystemName + "'");
            if (drSystem.Count() > 0)
            {
                ctrlDigits = (byte)drSystem.ElementAt(0)["ctrl_no_digits"];
            }

            DataRow[] drEquip = DB.Equipment.Select("system_name = '" + this.SystemName + "'", "ex_id");
            foreach (DataRow equip in drEquip)
            {
                DataRow[] drCon = DB.Contact.Select("system_name = '" + this.SystemName + "' and id = " + equip["id"].ToString(), "ch");
                foreach (DataRow con in drCon)
                {
                    if (itemNum > 0)
                    {
                        fileStr += "--\r\n";
                    }

                    fileStr += "eout_id=" + equip["ex_id"].ToString() + ":" + con["ch"].ToString() + "\r\n";
                    // The padding width follows ctrl_no_digits. With 3 digits, operation_number 5
                    // is written as "005". Values other than 2, 3 or 4 fall back to two digits,
                    // and numbers longer than the width are not cut.
                    switch (ctrlDigits)
                    {
                        case 2:
                            fileStr += "operation_number=" + ((int)con["operation_number"]).ToString("00") + "\r\n";
                            break;

                        case 3:
                            fileStr += "operation_number=" + ((int)con["operation_number"]).ToString("000") + "\r\n";
                            break;

                        case 4:
                            fileStr += "operation_number=" + ((int)con["operation_number"]).ToString("0000") + "\r\n";
                            break;

                        default:
                            fileStr += "operation_number=" + ((int)con["operation_number"]).ToString("00") + "\r\n";
                            break;
                    } // End of switch文

                    // block_gr_no is copied as stored, with no default when the value is negative.
                    fileStr += "block_gr_no=" + con["block_gr_no"].ToString() + "\r\n";
                    itemNum += 1;
                }
            }

            fileStr += "\r\n";

            return fileStr;
        }

        #endregion
    }
}

/*
 * Reads a configuration text split into bracketed sections such as [SYSTEM], [NETWORK] or
 * [STATION], each holding KEY=VALUE lines, and writes the parsed values into rows of the DB tables
 * Equipment, SystemInfo, SamplingAdjust and Station, with every lookup filtered by SystemName.
 * SetCfgData runs SetSystem_cfg first because it turns the file's EX_ID into the Equipment row id
 * that the later section handlers use to find their rows. SetSystem_cfg and the network, WAN,
 * other-EX, stream-spec and station handlers each rescan the whole line list for their own header.
 * Each collects lines until the first one that has no "=" and does not begin with "--", then
 * copies recognised keys into columns, skipping values that fail to parse. SetCfgData_remort is a
 * separate path that only extracts EX_ID and hands the lines to SetRemote_cfg.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Collections.ObjectModel;

namespace ConfigurationSoft
{
    partial class DBDataConverter
    {
        /// <summary>
        /// Reads until Peek reports end of stream (-1), buffering every line before any table is
        /// touched. The reader is neither closed nor disposed here, so the caller still owns it.
        /// </summary>
        public void SetCfgData(System.IO.StreamReader data, bool updateSystemInfo)
        {
            ObservableCollection<string> cfgData = new ObservableCollection<string>();
            while (data.Peek() >= 0)
            {
                cfgData.Add(data.ReadLine());
            }
            SetCfgData(cfgData, updateSystemInfo);
        }

        /// <summary>
        /// Applies every section of one configuration to the tables. The shown handlers that
        /// receive ObservableCollectionToUpper(data) (network, WAN, other-EX, stream spec) compare
        /// headers and keys with upper-case literals and never upper-case the lines themselves.
        /// </summary>
        public void SetCfgData(ObservableCollection<string> data, bool updateSystemInfo)
        {
            // systemID is the Equipment "id" column, not the EX_ID written in the file. It stays
            // -1 when EX_ID is absent, unparsable or has no matching Equipment row. The shown
            // handlers then select by id -1 and change nothing unless Equipment holds such a row.
            short systemID = SetSystem_cfg(data, updateSystemInfo);
            SetNetwork_cfg(ObservableCollectionToUpper(data), systemID, updateSystemInfo);
            SetWanAccess_cfg(ObservableCollectionToUpper(data), systemID);
            SetOtherEx_cfg(ObservableCollectionToUpper(data), systemID);
            SetStreamSpec_cfg(ObservableCollectionToUpper(data), systemID);
            // SetStation_cfg, SetPaging_cfg, SetTimeEvent_cfg and SetNTPAttribute_cfg get the
            // lines as read. SetSystem_cfg and SetStation_cfg upper-case only headers and keys, so
            // values such as names keep their written case.
            SetStation_cfg(data, systemID);
            SetAudioIn_cfg(ObservableCollectionToUpper(data), systemID);
            SetAudioOut_cfg(ObservableCollectionToUpper(data), systemID);
            SetEInMode_cfg(ObservableCollectionToUpper(data), systemID);
            SetEoutMode_cfg(ObservableCollectionToUpper(data), systemID);
            // SetGroupBlock_cfg is the one handler here called without systemID.
            SetGroupBlock_cfg(ObservableCollectionToUpper(data));
            SetPaging_cfg(data, systemID);
            SetFunction_cfg(ObservableCollectionToUpper(data), systemID);
            SetBGM_cfg(ObservableCollectionToUpper(data), systemID);
            SetStationAttribute_cfg(ObservableCollectionToUpper(data), systemID);
            SetDoorAttribute_cfg(ObservableCollectionToUpper(data), systemID);
            SetMsgPag_cfg(ObservableCollectionToUpper(data), systemID);
            SetAudioTrigger_cfg(ObservableCollectionToUpper(data), systemID);
            SetTransfer_cfg(ObservableCollectionToUpper(data), systemID);
            SetOnetouchDial_cfg(ObservableCollectionToUpper(data), systemID);
            SetBGMMode_cfg(ObservableCollectionToUpper(data), systemID);
            SetAudioInAttribute_cfg(ObservableCollectionToUpper(data), systemID);
            SetAudioOutAttribute_cfg(ObservableCollectionToUpper(data), systemID);
            SetEInAttribute_cfg(ObservableCollectionToUpper(data), systemID);
            SetEOutAttribute_cfg(ObservableCollectionToUpper(data), systemID);
            SetAFAttribute_cfg(ObservableCollectionToUpper(data), systemID);
            SetTimeEvent_cfg(data, systemID);
            SetNTPAttribute_cfg(data, systemID);
            SetCO_cfg(ObservableCollectionToUpper(data), systemID);
            SetRMAttribute_cfg(ObservableCollectionToUpper(data), systemID);
            SetPattern_cfg(ObservableCollectionToUpper(data), systemID);
            SetEXTGateway_cfg(ObservableCollectionToUpper(data), systemID);
            SetExtSysInfo_cfg(ObservableCollectionToUpper(data), systemID);
        }

        /// <summary>
        /// Unlike SetCfgData, each line is upper-cased as it is read, so the parser below sees
        /// headers, keys and values all in upper case.
        /// </summary>
        public void SetCfgData_remort(System.IO.StreamReader data)
        {
            ObservableCollection<string> cfgData = new ObservableCollection<string>();
            while (data.Peek() >= 0)
            {
                cfgData.Add(data.ReadLine().ToUpper());
            }
            SetCfgData_remort(cfgData);
        }

        /// <summary>
        /// The flag set by the [SYSTEM] header is not cleared by later headers, so the first EX_ID
        /// line anywhere after [SYSTEM] is taken. The parsed number goes to SetRemote_cfg directly,
        /// without the Equipment lookup that SetSystem_cfg does.
        /// </summary>
        public void SetCfgData_remort(ObservableCollection<string> data)
        {
            short systemID = 0;
            bool isTargetSysInfo = false;
            foreach (string dataLine in data)
            {
                if (dataLine.ToUpper().StartsWith("[SYSTEM]"))
                {
                    isTargetSysInfo = true;
                    continue;
                }
                if (isTargetSysInfo)
                {
                    if (dataLine.ToUpper().StartsWith("EX_ID"))
                    {
                        // Substring(6) skips the six characters of "EX_ID=", so "EX_ID=3" yields
                        // 3. A non-numeric value makes TryParse set systemID to 0.
                        short.TryParse(dataLine.Substring(6), out systemID);
                        isTargetSysInfo = false;
                        break;
                    }
                }
            }

            // An EX_ID of zero or below, or one that failed to parse, means no remote settings are
            // applied.
            if (systemID > 0)
            {
                SetRemote_cfg(data, systemID);
            }
        }

        /// <summary>
        /// Collects the [SYSTEM] section into the parallel lists dataType (upper-cased keys) and
        /// dataValue (values as written). It then resolves the equipment id and, when asked,
        /// updates the SystemInfo row. Returns the Equipment id, or -1 if none was found.
        /// </summary>
        private short SetSystem_cfg(ObservableCollection<string> data, bool updateSystemInfo)
        {
            short systemID = -1;
            bool isTargetSysInfo = false;
            ObservableCollection<string> dataType = new ObservableCollection<string>();
            ObservableCollection<string> dataValue = new ObservableCollection<string>();
            foreach (string dataLine in data)
            {
                if (dataLine.ToUpper().StartsWith("[SYSTEM]"))
                {
                    isTargetSysInfo = true;
                    continue;
                }
                if (isTargetSysInfo)
                {
                    // Only the first "=" splits the line, so a value may itself contain "=". For
                    // "EX_NAME=" the value is an empty string.
                    int index = dataLine.ToUpper().IndexOf("=");
                    if (index != -1)
                    {
                        dataType.Add(dataLine.Substring(0, index).ToUpper());
                        if (index < dataLine.Length) { dataValue.Add(dataLine.Substring(index + 1)); }
                        else { dataValue.Add(""); }
                    }
                    else if (!dataLine.StartsWith("--"))
                    {
                        // A line without "=" ends the section unless it starts with "--"; such
                        // lines are passed over. A following header or a blank line therefore
                        // closes [SYSTEM].
                        isTargetSysInfo = false;
                        break;
                    }
                }
            }
            
            //System_cfgを処理
            int idx;
            //EX_ID-------------------------------------------------
            idx = dataType.IndexOf("EX_ID");
            short exId;
            // IndexOf returns the first match, so if a key repeats within the section its first
            // occurrence wins, here and for every key below.
            if (idx != -1 && short.TryParse(dataValue[idx], out exId))
            {
                // The file's EX_ID is looked up only within this SystemName. The matching row's
                // "id" becomes the return value and the key the later handlers use.
                DataRow[] row = DB.Equipment.Select("system_name = '" + SystemName + "' and ex_id = " + exId);
                if (row.Count() > 0)
                {
                    DataRow dr = row.ElementAt(0);
                    systemID = (short)dr["id"]; //システムIDを取得

                    string ex_type = dr["ex_type"].ToString();  //EX_TYPEを取得
                    //EX_TYPE---------------------------
                    idx = dataType.IndexOf("EX_TYPE");
                    if (idx != -1)
                    {
                        string cfg = dataValue[idx].ToUpper();
                        // Two pairs of type strings from the file are folded into the combined
                        // type names that Equipment stores, so either variant of a pair matches
                        // the row's ex_type.
                        if (cfg == "N-8510MS" || cfg == "N-8515MS")
                        {
                            cfg = "N-8510/5MS";
                        }
                        if (cfg == "N-8650DS" || cfg == "N-8640/50DS")
                        {
                            cfg = "N-8640DS";
                        }

                        //EX_NAME-------------------
                        if (cfg == ex_type)
                        {
                            // EX_NAME is copied only when the normalised EX_TYPE equals the row's
                            // ex_type. A mismatched or missing EX_TYPE leaves ex_name unchanged,
                            // while systemID is still returned.
                            idx = dataType.IndexOf("EX_NAME");
                            if (idx != -1)
                            {
                                dr["ex_name"] = dataValue[idx];
                            }
                        }
                    }
                }
            }

            //SystemInfo----------------------------------------------
            if (updateSystemInfo)
            {
                // System-wide settings are written only when updateSystemInfo is true; the
                // equipment id above is resolved either way.
                DataRow[] row = DB.SystemInfo.Select("system_name = '" + SystemName +"'");
                if (row.Count() > 0)
                {
                    DataRow dr = row.ElementAt(0);

                    //sta_no_digits
                    idx = dataType.IndexOf("STA_NO_DIGITS");
                    if (idx != -1)
                    {
                        byte temp;
                        // byte.TryParse accepts 0 to 255, so a negative, larger or non-numeric
                        // value leaves the column unchanged. The same skip-on-failure rule holds
                        // for the short fields below, which accept -32768 to 32767.
                        if (byte.TryParse(dataValue[idx], out temp))
                        {
                            dr["sta_no_digits"] = temp;
                        }
                    }

                    //pag_no_digits
                    idx = dataType.IndexOf("PAG_NO_DIGITS");
                    if (idx != -1)
                    {
                        byte temp;
                        if (byte.TryParse(dataValue[idx], out temp))
                        {
                            dr["pag_no_digits"] = temp;
                        }
                    }

                    //ctrl_no_digits
                    idx = dataType.IndexOf("CTRL_NO_DIGITS");
                    if (idx != -1)
                    {
                        byte temp;
                        if (byte.TryParse(dataValue[idx], out temp))
                        {
                            dr["ctrl_no_digits"] = temp;
                        }
                    }

                    //sta_passwd
                    idx = dataType.IndexOf("STA_PASSWD");
                    if (idx != -1)
                    {
                        short temp;
                        if (short.TryParse(dataValue[idx], out temp))
                        {
                            dr["sta_passwd"] = temp;
                        }
                    }

                    //co_passwd
                    idx = dataType.IndexOf("CO_PASSWD");
                    if (idx != -1)
                    {
                        short temp;
                        if (short.TryParse(dataValue[idx], out temp))
                        {
                            dr["co_passwd"] = temp;
                        }
                    }

                    //response_mode
                    idx = dataType.IndexOf("RESPONSE_MODE");
                    if (idx != -1)
                    {
                        // Only SEQUENTIAL (stored as 0) and SELECTIVE (stored as 1) are
                        // recognised, compared case-insensitively; any other text keeps the stored
                        // mode.
                        if (dataValue[idx].ToUpper() == "SEQUENTIAL")
                        {
                            dr["response_mode"] = 0;
                        }
                        else if (dataValue[idx].ToUpper() == "SELECTIVE")
                        {
                            dr["response_mode"] = 1;
                        }
                    }

                    //master_clock_id
                    idx = dataType.IndexOf("MASTER_CLOCK_ID");
                    if (idx != -1)
                    {
                        short temp;
                        if (short.TryParse(dataValue[idx], out temp))
                        {
                            // The file names the master clock by EX_ID, but the column stores the
                            // Equipment id. For example, MASTER_CLOCK_ID=2 with an Equipment row
                            // of ex_id 2 and id 7 stores 7. An EX_ID with no row leaves the column
                            // unchanged.
                            DataRow[] row2 = DB.Equipment.Select("system_name = '" + SystemName + "' and ex_id = " + temp);
                            if (row2.Count() > 0)
                            {
                                DataRow dr2 = row2.ElementAt(0);
                                dr["master_clock_id"] = dr2["id"];
                            }
                        }
                    }

                    //clock_sync_time
                    idx = dataType.IndexOf("CLOCK_SYNC_TIME");
                    if (idx != -1)
                    {
                        // The time strings are stored upper-cased, with no format check.
                        dr["clock_sync_time"] = dataValue[idx].ToUpper();
                    }

                    //dst_start_time
                    idx = dataType.IndexOf("DST_START_TIME");
                    if (idx != -1)
                    {
                        dr["dst_start_time"] = dataValue[idx].ToUpper();
                    }

                    //dst_end_time
                    idx = dataType.IndexOf("DST_END_TIME");
                    if (idx != -1)
                    {
                        dr["dst_end_time"] = dataValue[idx].ToUpper();
                    }

                    //DST_enable
                    idx = dataType.IndexOf("IS_ENABLE_DST");
                    if (idx != -1)
                    {
                        // ENABLE maps to true and DISABLE to false, case-insensitively; other text
                        // leaves DST_enable as it was.
                        if (dataValue[idx].ToUpper() == "ENABLE")
                        {
                            dr["DST_enable"] = true;
                        }
                        else if (dataValue[idx].ToUpper() == "DISABLE")
                        {
                            dr["DST_enable"] = false;
                        }
                    }
                }
            }
            return systemID;
        }

        /// <summary>
        /// Handles [NETWORK] for the Equipment row with this id; nothing is parsed when that row
        /// does not exist. The header and keys are compared case-sensitively, so they must already
        /// be upper case in data.
        /// </summary>
        private void SetNetwork_cfg(ObservableCollection<string> data, short id, bool updateSystemInfo)
        {
            bool isTargetSysInfo = false;
            ObservableCollection<string> dataType = new ObservableCollection<string>();
            ObservableCollection<string> dataValue = new ObservableCollection<string>();
            // The row is re-selected by SystemName and id, so an id returned by SetSystem_cfg only
            // has meaning within the same SystemName.
            DataRow[] row = DB.Equipment.Select("system_name = '" + SystemName + "' and id = " + id);
            if (row.Count() > 0)
            {
                DataRow dr = row.ElementAt(0);
                foreach (string dataLine in data)
                {
                    if (dataLine.StartsWith("[NETWORK]"))
                    {
                        isTargetSysInfo = true;
                        continue;
                    }

                    if (isTargetSysInfo)
                    {
                        int index = dataLine.IndexOf("=");
                        if (index != -1)
                        {
                            dataType.Add(dataLine.Substring(0, index));
                            if (index < dataLine.Length) { dataValue.Add(dataLine.Substring(index + 1)); }
                            else { dataValue.Add(""); }
                        }
                        else if (!dataLine.StartsWith("--"))
                        {
                            isTargetSysInfo = false;
                            break;
                        }
                    }
                }
                //Network_cfgを処理
                int idx;

                idx = dataType.IndexOf("IP_ADDRESS");
                // Address strings are copied as written, without validation.
                if (idx != -1) { dr["ip_address"] = dataValue[idx]; }

                idx = dataType.IndexOf("SUBNET");
                if (idx != -1) { dr["subnet"] = dataValue[idx]; }

                idx = dataType.IndexOf("GATEWAY");
                if (idx != -1) { dr["gateway"] = dataValue[idx]; }

                idx = dataType.IndexOf("WEBS_PORT");
                if (idx != -1)
                {
                    int temp;
                    // Ports go through int.TryParse with no range check made here; non-numeric
                    // text leaves the column unchanged.
                    if (int.TryParse(dataValue[idx], out temp))
                    {
                        dr["webs_port"] = temp;
                    }
                }
                idx = dataType.IndexOf("TCP_PORT");
                if (idx != -1)
                {
                    int temp;
                    if (int.TryParse(dataValue[idx], out temp))
                    {
                        dr["tcp_port"] = temp;
                    }
                }
                idx = dataType.IndexOf("UDP_PORT");
                if (idx != -1)
                {
                    int temp;
                    if (int.TryParse(dataValue[idx], out temp))
                    {
                        dr["udp_port"] = temp;
                    }
                }
                idx = dataType.IndexOf("MULTICAST_PORT");
                if (idx != -1)
                {
                    int temp;
                    if (int.TryParse(dataValue[idx], out temp))
                    {
                        dr["multicast_port"] = temp;
                    }
                }

                // MULTICAST_ADDR is a system-wide value and goes to the SystemInfo row, only when
                // updateSystemInfo is set. The Equipment columns above are written regardless of
                // that flag.
                if (updateSystemInfo)
                {
                    //SystemInfoテーブルを更新
                    DataRow[] row2 = DB.SystemInfo.Select("system_name = '" + SystemName + "'");
                    if (row2.Count() > 0)
                    {
                        DataRow dr2 = row2.ElementAt(0);
                        idx = dataType.IndexOf("MULTICAST_ADDR");
                        if (idx != -1) { dr2["multicast_addr"] = dataValue[idx]; }
                    }
                }
            }
        }

        /// <summary>
        /// Handles [WAN_ACCESS] the same way SetNetwork_cfg handles its section. The section is
        /// collected into parallel key/value lists, and known keys are copied into this id's
        /// Equipment row, skipping numbers that fail to parse.
        /// </summary>
        private void SetWanAccess_cfg(ObservableCollection<string> data, short id)
        {
            bool isTargetSysInfo = false;
            ObservableCollection<string> dataType = new ObservableCollection<string>();
            ObservableCollection<string> dataValue = new ObservableCollection<string>();
            DataRow[] row = DB.Equipment.Select("system_name = '" + SystemName + "' and id = " + id);
            if (row.Count() > 0)
            {
                DataRow dr = row.ElementAt(0);
                foreach (string dataLine in data)
                {
                    if (dataLine.StartsWith("[WAN_ACCESS]"))
                    {
                        isTargetSysInfo = true;
                        continue;
                    }

                    if (isTargetSysInfo)
                    {
                        int index = dataLine.IndexOf("=");
                        if (index != -1)
                        {
                            dataType.Add(dataLine.Substring(0, index));
                            if (index < dataLine.Length) { dataValue.Add(dataLine.Substring(index + 1)); }
                            else { dataValue.Add(""); }
                        }
                        else if (!dataLine.StartsWith("--"))
                        {
                            isTargetSysInfo = false;
                            break;
                        }
                    }
                }
                //WanAccess_cfgを処理
                int idx;

                idx = dataType.IndexOf("WAN_IP_ADDR");
                if (idx != -1) { dr["wan_ip_addr"] = dataValue[idx]; }

                idx = dataType.IndexOf("WAN_WEBS_PORT");
                if (idx != -1)
                {
                    int temp;
                    if (int.TryParse(dataValue[idx], out temp))
                    {
                        dr["wan_webs_port"] = temp;
                    }
                }
                idx = dataType.IndexOf("WAN_TCP_PORT");
                if (idx != -1)
                {
                    int temp;
                    if (int.TryParse(dataValue[idx], out temp))
                    {
                        dr["wan_tcp_port"] = temp;
                    }
                }

                idx = dataType.IndexOf("WAN_UDP_PORT");
                if (idx != -1)
                {
                    int temp;
                    if (int.TryParse(dataValue[idx], out temp))
                    {
                        dr["wan_udp_port"] = temp;
                    }
                }

                //ネットワーク番号の取得
                idx = dataType.IndexOf("NETWORK_ID");
                // NETWORK_ID is parsed as short, so a value outside -32768 to 32767 or a
                // non-numeric one is skipped.
                if (idx != -1)
                {
                    short temp;
                    if (short.TryParse(dataValue[idx], out temp))
                    {
                        dr["network_id"] = temp;
                    }
                }
            }
        }

        /// <summary>
        /// Builds two comma-separated lists of Equipment ids, is_receive_multicast and
        /// is_connectable, for this equipment's row. They come from [OTHER_EX] entries, each
        /// describing another unit by its EX_ID. Every id from 1 to MaxEquipmentSize is listed
        /// unless the file disables it.
        /// </summary>
        private void SetOtherEx_cfg(ObservableCollection<string> data, short id)
        {
            bool isTargetSysInfo = false;
            ObservableCollection<short> dataType = new ObservableCollection<short>();
            ObservableCollection<bool> dataIsRecvMul = new ObservableCollection<bool>();
            ObservableCollection<bool> dataIsConnect = new ObservableCollection<bool>();
            // exTable maps each ex_id to the Equipment id for all equipment of this SystemName,
            // which lets file entries be translated into table ids.
            SortedList<short, short> exTable = new SortedList<short, short>();
            DataRow[] row = DB.Equipment.Select("system_name = '" + SystemName + "' and id = " + id);
            DataRow[] rows = DB.Equipment.Select("system_name = '" + SystemName + "'", "ex_id");
            if (row.Count() > 0)
            {
                DataRow dr = row.ElementAt(0);

                foreach (DataRow drEx in rows)
                {
                    // SortedList.Add throws ArgumentException on a repeated key. Two Equipment
                    // rows sharing an ex_id within one system therefore make this method fail.
                    exTable.Add((short)drEx["ex_id"], (short)drEx["id"]);
                }

                // isDone tracks which of EX_ID, IS_RECEIVE_MULTICAST and IS_CONNECTABLE have been
                // seen for the current entry. The three lines may come in any order, and an entry
                // is recorded only after all three have appeared.
                bool[] isDone = new bool[3];
                short exId = -1;
                bool isRecvMul = true;
                bool isConnect = true;
                //[OTHER_EX]を取得
                foreach (string dataLine in data)
                {
                    if (dataLine.StartsWith("[OTHER_EX]"))
                    {
                        isTargetSysInfo = true;
                        continue;
                    }

                    if (isTargetSysInfo)
                    {
                        int index = dataLine.IndexOf("=");
                        if (index != -1)
                        {
                            short temp;

                            //単位機器IDの取得
                            if (dataLine.StartsWith("EX_ID"))
                            {
                                // An unparsable EX_ID leaves exId at -1. That value matches no
                                // ex_id in exTable, so the entry is dropped later.
                                if (index < dataLine.Length && short.TryParse(dataLine.Substring(index + 1), out temp))
                                {
                                    exId = temp;
                                }
                                isDone[0] = true;
                            }

                            //マルチキャスト受信機能の取得
                            if (dataLine.StartsWith("IS_RECEIVE_MULTICAST"))
                            {
                                if (index < dataLine.Length)
                                {
                                    // Only the exact text DISABLE turns the flag off; any other
                                    // value, including an empty one, counts as enabled.
                                    // IS_CONNECTABLE below follows the same rule.
                                    if (dataLine.Substring(index + 1) == "DISABLE")
                                    {
                                        isRecvMul = false;
                                    }
                                    else
                                    {
                                        isRecvMul = true;
                                    }
                                }
                                isDone[1] = true;
                                
                            }

                            //コネクタブルの取得
                            if (dataLine.StartsWith("IS_CONNECTABLE"))
                            {
                                if (index < dataLine.Length)
                                {
                                    if (dataLine.Substring(index + 1) == "DISABLE")
                                    {
                                        isConnect = false;
                                    }
                                    else
                                    {
                                        isConnect = true;
                                    }
                                }
                                isDone[2] = true;
                            }

                            // Once a complete entry is recorded, flags and values reset to -1,
                            // true and true for the next entry. A partial entry left at the end of
                            // the section is never recorded.
                            if (isDone[0] && isDone[1] && isDone[2])
                            {
                                dataType.Add(exId);
                                dataIsRecvMul.Add(isRecvMul);
                                dataIsConnect.Add(isConnect);
                                isDone[0] = false;
                                isDone[1] = false;
                                isDone[2] = false;
                                exId = -1;
                                isRecvMul = true;
                                isConnect = true;
                            }
                        }
                        else if (!dataLine.StartsWith("--"))
                        {
                            isTargetSysInfo = false;
                            break;
                        }
                    }
                }
            
                //Other_Exを処理            
                SortedList<short, bool> dataTemp = new SortedList<short, bool>();
                SortedList<short, bool> dataTemp2 = new SortedList<short, bool>();
                for (int i = 0; i < dataType.Count; i++)
                {
                    // Entries whose ex_id is not in this system are skipped, and the key becomes
                    // the Equipment id. Two entries for the same ex_id would make SortedList.Add
                    // throw.
                    if (exTable.Keys.Contains(dataType[i]))
                    {
                        dataTemp.Add(exTable[dataType[i]], dataIsConnect[i]);
                        dataTemp2.Add(exTable[dataType[i]], dataIsRecvMul[i]);
                    }
                }

                // Every id from 1 to MaxEquipmentSize that the file does not mention defaults to
                // true, so disabled ids are simply omitted from the lists. Example: with
                // MaxEquipmentSize 3 and one entry mapping to id 2 with IS_CONNECTABLE=DISABLE,
                // connector becomes "1,3" and receiver "1,2,3".
                for (short i = 1; i <= MaxEquipmentSize; i++)
                {
                    if (!dataTemp.Keys.Contains(i))
                    {
                        dataTemp.Add(i, true);
                    }
                    if (!dataTemp2.Keys.Contains(i))
                    {
                        dataTemp2.Add(i, true);
                    }
                }
                string receiver = string.Empty;
                // SortedList enumerates its keys in ascending order, so both lists are written in
                // ascending id order.
                foreach (short i in dataTemp2.Keys)
                {
                    if (dataTemp2[i])
                    {
                        receiver = receiver + Convert.ToString(i) + ",";
                    }
                }
                string connector = string.Empty;
                foreach (short i in dataTemp.Keys)
                {
                    if (dataTemp[i])
                    {
                        connector = connector + Convert.ToString(i) + ",";
                    }
                }
                // Removes the trailing comma. When every id is disabled, the list stays an empty
                // string.
                if (connector.EndsWith(","))
                {
                    connector = connector.Substring(0, connector.Length - 1);
                }
                if (receiver.EndsWith(","))
                {
                    receiver = receiver.Substring(0, receiver.Length - 1);
                }
                dr["is_receive_multicast"] = receiver;
                dr["is_connectable"] = connector;
            }
        }

        /// <summary>
        /// Handles [STREAM_SPEC], whose values are split between two rows sharing this id. FS, LEN
        /// and RANGE go to the Equipment row, and the SYN_ keys go to the SamplingAdjust row.
        /// Nothing is done unless both rows exist.
        /// </summary>
        private void SetStreamSpec_cfg(ObservableCollection<string> data, short id)
        {
            bool isTargetSysInfo = false;
            ObservableCollection<string> dataType = new ObservableCollection<string>();
            ObservableCollection<string> dataValue = new ObservableCollection<string>();
            DataRow[] row1 = DB.Equipment.Select("system_name = '" + SystemName + "' and id = " + id);
            DataRow[] row2 = DB.SamplingAdjust.Select("system_name = '" + SystemName + "' and id = " + id);
            if (row1.Count() > 0 && row2.Count() > 0)
            {
                DataRow dr1 = row1.ElementAt(0);
                DataRow dr2 = row2.ElementAt(0);
                foreach (string dataLine in data)
                {
                    if (dataLine.StartsWith("[STREAM_SPEC]"))
                    {
                        isTargetSysInfo = true;
                        continue;
                    }
                    if (isTargetSysInfo)
                    {
                        int index = dataLine.IndexOf("=");
                        if (index != -1)
                        {
                            dataType.Add(dataLine.Substring(0, index));
                            if (index < dataLine.Length) { dataValue.Add(dataLine.Substring(index + 1)); }
                            else { dataValue.Add(""); }
                        }
                        else if (!dataLine.StartsWith("--"))
                        {
                            isTargetSysInfo = false;
                            break;
                        }
                    }
                }
                //StreamSpec_cfgを処理
                int i = 0;
                int pos;
                int syn_port;
                string syn_ip;
                string column;

                int j = 1;
                // Keys are walked in file order, with i as the parallel index into dataValue. A
                // repeated key here is applied each time, so the last valid value wins, unlike the
                // first-wins IndexOf lookups elsewhere.
                foreach (string dataTemp in dataType)
                {
                    if (dataTemp == "FS")
                    {
                        byte temp;
                        if (byte.TryParse(dataValue[i], out temp))
                        {
                            dr1["fs"] = temp;
                        }
                    }
                    else if (dataTemp == "LEN")
                    {
                        short temp;
                        if (short.TryParse(dataValue[i], out temp))
                        {
                            dr1["len"] = temp;
                        }
                    }
                    else if (dataTemp == "RANGE")
                    {
                        dr1["range"] = dataValue[i];
                    }
                    else if (dataTemp == "SYN_MODE")
                    {
                        dr2["syn_mode"] = dataValue[i];
                    }
                    else if (dataTemp == "SYN_DEST")
                    {
                        // A SYN_DEST value is split at its first colon into address and port; for
                        // example "host:5000" gives "host" and 5000.
                        if ((pos = dataValue[i].IndexOf(":")) != -1)
                        {
                            syn_ip = dataValue[i].Substring(0, pos);
                            if (pos < dataValue[i].Length && int.TryParse(dataValue[i].Substring(pos + 1), out syn_port))
                            {
                                // Each valid SYN_DEST fills the next numbered column pair: the
                                // first goes to syn1_dest_ip and syn1_dest_port, the second to the
                                // syn2_ pair. Entries without a colon or with a non-numeric port
                                // are skipped and do not use up a number. A pair number with no
                                // matching column in SamplingAdjust makes the DataRow indexer
                                // throw.
                                column = "syn" + j + "_dest_ip";
                                dr2[column] = syn_ip;
                                column = "syn" + j + "_dest_port";
                                dr2[column] = syn_port;
                                j++;
                            }
                        }
                    }
                    else if (dataTemp == "SYN_SOURCE")
                    {
                        dr2["syn_source"] = dataValue[i];
                    }
                    else if (dataTemp == "SYN_MULTI")
                    {
                        dr2["syn_multi"] = dataValue[i];
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Handles [STATION], applying station settings to this equipment's Station rows. Headers
        /// and keys are upper-cased here, while values keep their case, so STA_NAME is stored as
        /// written.
        /// </summary>
        private void SetStation_cfg(ObservableCollection<string> data, short id)
        {
            bool isTargetSysInfo = false;
            ObservableCollection<string> dataType = new ObservableCollection<string>();
            ObservableCollection<string> dataValue = new ObservableCollection<string>();
            DataRow[] row = DB.Equipment.Select("system_name = '" + SystemName + "' and id = " + id);
            if (row.Count() > 0)
            {
                DataRow dr = row.ElementAt(0);
                foreach (string dataLine in data)
                {
                    if (dataLine.ToUpper().StartsWith("[STATION]"))
                    {
                        isTargetSysInfo = true;
                        continue;
                    }
                    if (isTargetSysInfo)
                    {
                        int index = dataLine.ToUpper().IndexOf("=");
                        if (index != -1)
                        {
                            dataType.Add(dataLine.Substring(0, index).ToUpper());
                            if (index < dataLine.Length) { dataValue.Add(dataLine.Substring(index + 1)); }
                            else { dataValue.Add(""); }
                        }
                        else if (!dataLine.StartsWith("--"))
                        {
                            isTargetSysInfo = false;
                            break;
                        }
                    }
                }

                //Station_cfgを処理
                short temp1 = (short)dr["ex_id"];
                short temp2;
                short temp3 = -1;
                DataRow[] rows;
                DataRow dr2;
                int colonIndex;
                int line = 0;
                // From here on, isTargetSysInfo marks whether the current station block belongs to
                // this equipment. temp1 holds the equipment's ex_id, and temp3 holds the line
                // number from the last valid STA_ID.
                isTargetSysInfo = false;
                foreach (string dataTemp in dataType)
                {
                    if (dataTemp == "STA_ID")
                    {
                        // STA_ID has the form exId:lineNo. For example, STA_ID=1:5 on equipment
                        // with ex_id 1 selects the Station row whose line_no is 5. The STA_NO,
                        // STA_NAME and BLOCK_GR_NO lines that follow then update that row.
                        colonIndex = dataValue[line].IndexOf(":");
                        if (colonIndex != -1 &&
                            short.TryParse(dataValue[line].Substring(0, colonIndex), out temp2) &&
                            colonIndex < dataValue[line].Length &&
                            short.TryParse(dataValue[line].Substring(colonIndex + 1), out temp3))
                        {
                            // An STA_ID for another ex_id switches updating off until a matching
                            // one appears. An STA_ID that fails to parse leaves the previous state
                            // and line number in place.
                            if (temp2 == temp1)
                            {
                                isTargetSysInfo = true;
                            }
                            else
                            {
                                isTargetSysInfo = false;
                            }
                        }
                    }
                    if (isTargetSysInfo)
                    {
                        // The row lookup runs for every key while the block is active, including
                        // the STA_ID line itself. A line_no with no Station row for this id is
                        // skipped without error.
                        rows = DB.Station.Select("system_name = '" + SystemName + "' " +
                                            "and id = " + id +
                                            " and line_no = " + temp3);
                        if (rows.Count() > 0)
                        {
                            dr2 = rows.ElementAt(0);
                            if (dataTemp == "STA_NO")
                            {
                                int temp5;
                                // STA_NO is parsed as int and BLOCK_GR_NO as byte (0 to 255);
                                // values that fail to parse leave the columns unchanged.
                                if (int.TryParse(dataValue[line], out temp5))
                                {
                                    dr2["sta_no"] = temp5;
                                }
                            }
                            else if (dataTemp == "STA_NAME")
                            {
                                dr2["sta_name"] = dataValue[line];
                            }
                            else if (dataTemp == "BLOCK_GR_NO")
                            {
                                byte temp4;
                                if (byte.TryParse(dataValue[line], out temp4))
                                {
                                    dr2["block_gr_no"] = temp4;
                                }
                            }
                        }
                    }
                    line++;
                }
            }
        }
    }
}

/*
 * Copies settings from sections of a text configuration, given as lines, into rows of the DB
 * tables, always filtered by SystemName. Each of the five methods first needs a matching equipment
 * row, then collects the key=value lines under its own section header into two parallel lists,
 * stopping at the first line that has no '=' and does not start with '--'. It then walks the pairs
 * in file order: an id key selects the target row, and the keys after it update that row. Keys
 * that come before any row is selected are ignored, so the order of keys in the section matters.
 */
using System.Data;
using System.Linq;

namespace ConfigurationSoft
{
    internal partial class DBDataConverter
    {
        /// <summary>
        /// Sets the remote column of stations from the [REMOTE] section. Unlike the methods below,
        /// the equipment is looked up by ex_id rather than id, and both the header test and the
        /// keys are upper-cased, so they match in any letter case. REMOTE_ID gives a number to the
        /// station it names, either that station's existing number or a newly allocated one, and a
        /// later REMOTE_ANS copies that number onto the station selected by the latest STA_ID.
        /// </summary>
        private void SetRemote_cfg(System.Collections.ObjectModel.ObservableCollection<string> data, short id)
        {
            bool inSection = false;
            System.Collections.ObjectModel.ObservableCollection<string> keys = new System.Collections.ObjectModel.ObservableCollection<string>();
            System.Collections.ObjectModel.ObservableCollection<string> values = new System.Collections.ObjectModel.ObservableCollection<string>();
            System.Collections.Generic.IEnumerable<DataRow> rows = DB.Equipment.Select((("system_name = '" + SystemName) + "' and ex_id = ") + id);
            // When no equipment row has this ex_id, the method returns without reading data or
            // changing any row.
            if (rows.Count() > 0)
            {
                // Only the first matching equipment row is used.
                DataRow equipment = rows.ElementAt(0);
                foreach (string line in data)
                {
                    // StartsWith also accepts a line with text after the header, and a repeated
                    // header line just keeps the section open.
                    if (line.ToUpper().StartsWith("[REMOTE]"))
                    {
                        inSection = true;
                    }
                    else if (inSection)
                    {
                        // Only the first '=' splits the line, so "A=B=C" gives key "A" and value
                        // "B=C". Neither part is trimmed, so "STA_ID = 3:12" gives the key "STA_ID
                        // " and matches no case below.
                        int equalsPos = line.IndexOf("=");
                        if (equalsPos != -1)
                        {
                            // A line that starts with "--" but contains '=' is still read as a
                            // pair here, with a key such as "--A".
                            keys.Add(line.Substring(0, equalsPos).ToUpper());
                            if (equalsPos < line.Length)
                            {
                                values.Add(line.Substring(equalsPos + 1));
                            }
                            else
                            {
                                values.Add("");
                            }
                        }
                        else if (!line.StartsWith("--"))
                        {
                            // Lines without '=' that start with "--" are skipped; any other line
                            // without '=', including an empty line or the next section header,
                            // closes the section, and break stops reading the rest of data.
                            inSection = false;
                            break;
                        }
                    }
                }
                // index is the shared index into keys and values, which hold each key and its value
                // at the same position.
                int index = 0;
                byte remoteNo = 0;
                DataRow station = null;
                // keys and values are filled together in the loop above, so one index walks both
                // in step.
                foreach (string key in keys)
                {
                    // STA_ID has the form "exId:lineNo", for example "3:12". The station row is
                    // picked only when exId matches this equipment's ex_id. On a mismatch or a
                    // parse failure, no row is selected.
                    if (key == "STA_ID")
                    {
                        // remoteNo is reset for each station, so a REMOTE_ANS with no REMOTE_ID before
                        // it under the same STA_ID writes 0.
                        remoteNo = 0;
                        // Clearing station first makes every key after an unmatched STA_ID skip
                        // the switch, instead of being applied to the previous station.
                        station = null;
                        int colonPos = values[index].IndexOf(":");
                        if (colonPos != -1 && short.TryParse(values[index].Substring(0, colonPos), out var equipmentNo) && (short)equipment["ex_id"] == equipmentNo && colonPos < values[index].Length && short.TryParse(values[index].Substring(colonPos + 1), out var lineNo))
                        {
                            // The station is matched by the equipment's id column, not its ex_id,
                            // and by the number after the colon, so "3:12" selects line_no = 12.
                            System.Collections.Generic.IEnumerable<DataRow> stationRows = DB.Station.Select((("system_name = '" + SystemName) + "' and id = " + equipment["id"]) + " and line_no = " + lineNo);
                            if (stationRows.Count() > 0)
                            {
                                station = stationRows.ElementAt(0);
                            }
                        }
                    }
                    // The STA_ID key itself also reaches the switch below but matches no case.
                    if (station != null)
                    {
                        if (key != null)
                        {
                            switch (key)
                            {
                                case "REMOTE_ID":
                                    {
                                        // An empty REMOTE_ID leaves remoteNo unchanged, so a
                                        // following REMOTE_ANS writes the number from an earlier
                                        // REMOTE_ID under this STA_ID, or 0.
                                        if (values[index].Length <= 0)
                                        {
                                            break;
                                        }
                                        // rows is reused here. The station named by the value is
                                        // found by its sta_no across the whole system, not only
                                        // among this equipment's stations.
                                        rows = DB.Station.Select("system_name = '" + SystemName + "' and sta_no = " + values[index]);
                                        if (rows.Count() <= 0)
                                        {
                                            // If no station has that sta_no, remoteNo again keeps
                                            // its earlier value.
                                            break;
                                        }
                                        // A station that already holds a nonzero remote keeps it,
                                        // and that number is passed on to REMOTE_ANS.
                                        remoteNo = (byte)rows.ElementAt(0)["remote"];
                                        if (remoteNo != 0)
                                        {
                                            break;
                                        }
                                        // Otherwise the smallest unused number from 1 up is
                                        // chosen. The Select below sorts by remote, so one pass is
                                        // enough: for stations numbered 1, 2, 2 and 4, remoteNo
                                        // goes 1 to 2 to 3, skips the second 2 and 4, and ends at
                                        // 3.
                                        remoteNo = 1;
                                        DataRow[] numberedStations = DB.Station.Select("system_name = '" + SystemName + "' and remote > 0", "remote");
                                        foreach (DataRow numberedStation in numberedStations)
                                        {
                                            if (remoteNo == (byte)numberedStation["remote"])
                                            {
                                                // remoteNo is a byte, so it wraps to 0 after 255.
                                                remoteNo++;
                                            }
                                        }
                                        // The new number is written into the named station's row
                                        // before the next key is read, so the Select in a later
                                        // REMOTE_ID already sees it and allocates past it.
                                        rows.ElementAt(0)["remote"] = remoteNo;
                                        break;
                                    }
                                case "REMOTE_ANS":
                                    // The station chosen by STA_ID gets the same number as the
                                    // station named by the preceding REMOTE_ID.
                                    station["remote"] = remoteNo;
                                    break;
                            }
                        }
                    }
                    // index advances for every key, matched or not, so it stays aligned with
                    // values.
                    index++;
                }
            }
        }

        /// <summary>
        /// Copies audio input channel settings from the [AUDIO_IN_ATTRIBUTE] section into
        /// DB.AudioMI rows. Here the equipment is looked up by id, and both the header and the keys
        /// are matched in exact letter case, without upper-casing.
        /// </summary>
        private void SetAudioInAttribute_cfg(System.Collections.ObjectModel.ObservableCollection<string> data, short id)
        {
            bool inSection = false;
            System.Collections.ObjectModel.ObservableCollection<string> keys = new System.Collections.ObjectModel.ObservableCollection<string>();
            System.Collections.ObjectModel.ObservableCollection<string> values = new System.Collections.ObjectModel.ObservableCollection<string>();
            System.Collections.Generic.IEnumerable<DataRow> rows = DB.Equipment.Select((("system_name = '" + SystemName) + "' and id = ") + id);
            // When no equipment row has this id, nothing is read or changed.
            if (rows.Count() > 0)
            {
                DataRow equipment = rows.ElementAt(0);
                foreach (string line in data)
                {
                    // Unlike [REMOTE], the header must appear in exactly this case.
                    if (line.StartsWith("[AUDIO_IN_ATTRIBUTE]"))
                    {
                        inSection = true;
                    }
                    else if (inSection)
                    {
                        int equalsPos = line.IndexOf("=");
                        if (equalsPos != -1)
                        {
                            // The key is neither trimmed nor upper-cased, so "audio_in_mode" or
                            // "PAG_ID " match no case below.
                            keys.Add(line.Substring(0, equalsPos));
                            if (equalsPos < line.Length)
                            {
                                values.Add(line.Substring(equalsPos + 1));
                            }
                            else
                            {
                                values.Add("");
                            }
                        }
                        else if (!line.StartsWith("--"))
                        {
                            // As in SetRemote_cfg, any line without '=' that does not start with
                            // "--" closes the section and ends the reading of data.
                            inSection = false;
                            break;
                        }
                    }
                }
                _ = (short)equipment["ex_id"];
                // channelRow is only ever replaced when an AUDIO_IN_ID finds a row and is never
                // set back to null, so keys after a later AUDIO_IN_ID whose channel is not found
                // still update the channel found before it.
                DataRow channelRow = null;
                int index = 0;
                foreach (string key in keys)
                {
                    if (key == "AUDIO_IN_ID")
                    {
                        int colonPos = values[index].IndexOf(":");
                        // The part before the colon must parse as a short but is not compared with
                        // anything; only the channel after the colon is used, so "1:4" selects ch
                        // = 4.
                        if (colonPos != -1 && short.TryParse(values[index].Substring(0, colonPos), out var _) && colonPos < values[index].Length && short.TryParse(values[index].Substring(colonPos + 1), out var channel))
                        {
                            // The row is matched by the id argument and the channel number.
                            rows = DB.AudioMI.Select((("system_name = '" + SystemName) + "' and id = " + id) + " and ch = " + channel);
                            if (rows.Count() > 0)
                            {
                                channelRow = rows.ElementAt(0);
                            }
                        }
                    }
                    // Keys that come before the first matching AUDIO_IN_ID are skipped because
                    // channelRow is still null.
                    if (channelRow != null)
                    {
                        if (key != null)
                        {
                            switch (key)
                            {
                                // AUDIO_IN_MODE, LINE_ATTR and LINE_START are stored as the raw
                                // text after '='.
                                case "AUDIO_IN_MODE":
                                    channelRow["audio_in_mode"] = values[index];
                                    break;
                                case "PAG_ID":
                                    // A PAG_ID that does not parse as a short leaves the column
                                    // unchanged.
                                    if (short.TryParse(values[index], out var pagId))
                                    {
                                        channelRow["pag_id"] = pagId;
                                    }
                                    break;
                                case "INPUT_LEVEL":
                                    // INPUT_LEVEL must lie between 0 and 255 to parse as a byte;
                                    // "300", "-1" or non-numeric text leaves the column unchanged.
                                    if (byte.TryParse(values[index], out var inputLevel))
                                    {
                                        channelRow["input_level"] = inputLevel;
                                    }
                                    break;
                                case "LINE_ATTR":
                                    channelRow["line_attr"] = values[index];
                                    break;
                                case "LINE_START":
                                    channelRow["line_start"] = values[index];
                                    break;
                            }
                        }
                    }
                    index++;
                }
            }
        }

        /// <summary>
        /// Follows the same flow as SetAudioInAttribute_cfg for the [AUDIO_OUT_ATTRIBUTE] section,
        /// selecting rows of the same DB.AudioMI table by AUDIO_OUT_ID and copying only
        /// AUDIO_OUT_MODE and OUTPUT_LEVEL.
        /// </summary>
        private void SetAudioOutAttribute_cfg(System.Collections.ObjectModel.ObservableCollection<string> data, short id)
        {
            bool inSection = false;
            System.Collections.ObjectModel.ObservableCollection<string> keys = new System.Collections.ObjectModel.ObservableCollection<string>();
            System.Collections.ObjectModel.ObservableCollection<string> values = new System.Collections.ObjectModel.ObservableCollection<string>();
            System.Collections.Generic.IEnumerable<DataRow> rows = DB.Equipment.Select((("system_name = '" + SystemName) + "' and id = ") + id);
            // When no equipment row has this id, nothing is read or changed.
            if (rows.Count() > 0)
            {
                DataRow equipment = rows.ElementAt(0);
                foreach (string line in data)
                {
                    // The header is matched in exact letter case.
                    if (line.StartsWith("[AUDIO_OUT_ATTRIBUTE]"))
                    {
                        inSection = true;
                    }
                    else if (inSection)
                    {
                        int equalsPos = line.IndexOf("=");
                        if (equalsPos != -1)
                        {
                            // Keys keep their case and spaces, so only exact names match below.
                            keys.Add(line.Substring(0, equalsPos));
                            if (equalsPos < line.Length)
                            {
                                values.Add(line.Substring(equalsPos + 1));
                            }
                            else
                            {
                                values.Add("");
                            }
                        }
                        else if (!line.StartsWith("--"))
                        {
                            // Any line without '=' that does not start with "--" closes the
                            // section and ends the reading of data.
                            inSection = false;
                            break;
                        }
                    }
                }
                _ = (short)equipment["ex_id"];
                // As for audio input, channelRow is never cleared, so an unmatched AUDIO_OUT_ID
                // leaves the earlier channel selected.
                DataRow channelRow = null;
                int index = 0;
                foreach (string key in keys)
                {
                    if (key == "AUDIO_OUT_ID")
                    {
                        int colonPos = values[index].IndexOf(":");
                        // Only the channel after the colon is used; the number before it must
                        // parse but is ignored.
                        if (colonPos != -1 && short.TryParse(values[index].Substring(0, colonPos), out var _) && colonPos < values[index].Length && short.TryParse(values[index].Substring(colonPos + 1), out var channel))
                        {
                            rows = DB.AudioMI.Select((("system_name = '" + SystemName) + "' and id = " + id) + " and ch = " + channel);
                            if (rows.Count() > 0)
                            {
                                channelRow = rows.ElementAt(0);
                            }
                        }
                    }
                    if (channelRow != null)
                    {
                        // AUDIO_OUT_MODE is stored as the raw text after '='.
                        if (key != null && key == "AUDIO_OUT_MODE")
                        {
                            channelRow["audio_out_mode"] = values[index];
                        }
                        else if (key == "OUTPUT_LEVEL" && byte.TryParse(values[index], out var outputLevel))
                        {
                            // Reached only when OUTPUT_LEVEL parses as a byte, 0 to 255; other
                            // text leaves the column unchanged.
                            channelRow["output_level"] = outputLevel;
                        }
                    }
                    index++;
                }
            }
        }

        /// <summary>
        /// Copies settings from the [EIN_ATTRIBUTE] section into DB.Contact rows selected by
        /// EIN_ID. Several values name another equipment as "equipmentNo:rest"; these are rewritten
        /// so the part before the colon becomes the result of EquipmentNotoIDConverter, and they
        /// are stored only when that result is not -1.
        /// </summary>
        private void SetEInAttribute_cfg(System.Collections.ObjectModel.ObservableCollection<string> data, short id)
        {
            bool inSection = false;
            System.Collections.ObjectModel.ObservableCollection<string> keys = new System.Collections.ObjectModel.ObservableCollection<string>();
            System.Collections.ObjectModel.ObservableCollection<string> values = new System.Collections.ObjectModel.ObservableCollection<string>();
            System.Collections.Generic.IEnumerable<DataRow> rows = DB.Equipment.Select((("system_name = '" + SystemName) + "' and id = ") + id);
            // When no equipment row has this id, nothing is read or changed.
            if (rows.Count() > 0)
            {
                DataRow equipment = rows.ElementAt(0);
                foreach (string line in data)
                {
                    // The header is matched in exact letter case.
                    if (line.StartsWith("[EIN_ATTRIBUTE]"))
                    {
                        inSection = true;
                    }
                    else if (inSection)
                    {
                        int equalsPos = line.IndexOf("=");
                        if (equalsPos != -1)
                        {
                            // Keys keep their case and spaces, so only exact names match below.
                            keys.Add(line.Substring(0, equalsPos));
                            if (equalsPos < line.Length)
                            {
                                values.Add(line.Substring(equalsPos + 1));
                            }
                            else
                            {
                                values.Add("");
                            }
                        }
                        else if (!line.StartsWith("--"))
                        {
                            // Any line without '=' that does not start with "--" closes the
                            // section and ends the reading of data.
                            inSection = false;
                            break;
                        }
                    }
                }
                _ = (short)equipment["ex_id"];
                // One converter instance serves all keys of this call.
                N8000.CommonFunctions commonFunctions = new N8000.CommonFunctions();
                // channelRow is never cleared, so an EIN_ID whose channel is not found leaves the
                // earlier channel selected.
                DataRow channelRow = null;
                int index = 0;
                int colonPos;
                short equipmentNo;
                foreach (string key in keys)
                {
                    if (key == "EIN_ID")
                    {
                        colonPos = values[index].IndexOf(":");
                        // equipmentNo must parse here but is not used; the channel after the colon
                        // selects the row.
                        if (colonPos != -1 && short.TryParse(values[index].Substring(0, colonPos), out equipmentNo) && colonPos < values[index].Length && short.TryParse(values[index].Substring(colonPos + 1), out var channel))
                        {
                            // The Contact row is matched by the id argument and the channel
                            // number.
                            rows = DB.Contact.Select((("system_name = '" + SystemName) + "' and id = " + id) + " and ch = " + channel);
                            if (rows.Count() > 0)
                            {
                                channelRow = rows.ElementAt(0);
                            }
                        }
                    }
                    if (channelRow != null)
                    {
                        if (key != null)
                        {
                            switch (key)
                            {
                                case "EIN_MODE":
                                    // EIN_MODE is stored as the raw text after '='.
                                    channelRow["ein_mode"] = values[index];
                                    break;
                                case "INPUT_SIGNAL_NO":
                                    {
                                        // For "4:12", equipmentNo is 4, and if the converter
                                        // returns 7 the column becomes "7:12", because
                                        // Substring(colonPos) keeps the colon and all text after
                                        // it. No colon, a non-numeric part before it, or a result
                                        // of -1 leaves the column unchanged.
                                        colonPos = values[index].IndexOf(":");
                                        if (colonPos == -1 || !short.TryParse(values[index].Substring(0, colonPos), out equipmentNo))
                                        {
                                            break;
                                        }
                                        short equipmentId = commonFunctions.EquipmentNotoIDConverter(equipmentNo, DB.Equipment, SystemName);
                                        if (equipmentId != -1)
                                        {
                                            channelRow["input_signal_no"] = equipmentId.ToString() + values[index].Substring(colonPos);
                                        }
                                        break;
                                    }
                                case "PAG_ID":
                                    // A PAG_ID that does not parse as a short leaves the column
                                    // unchanged.
                                    if (short.TryParse(values[index], out var pagId))
                                    {
                                        channelRow["pag_id"] = pagId;
                                    }
                                    break;
                                case "BRIDGE_EOUT":
                                    {
                                        // The equipment part is converted as for INPUT_SIGNAL_NO;
                                        // only the text after the colon is handled differently
                                        // below.
                                        colonPos = values[index].IndexOf(":");
                                        if (colonPos == -1 || !short.TryParse(values[index].Substring(0, colonPos), out equipmentNo))
                                        {
                                            break;
                                        }
                                        short equipmentId = commonFunctions.EquipmentNotoIDConverter(equipmentNo, DB.Equipment, SystemName);
                                        if (equipmentId != -1)
                                        {
                                            // Substring(colonPos + 1) starts after the colon, so for
                                            // "2:105" the text parsed is "105". Text that does not
                                            // parse as a number is kept as written by the fallback
                                            // branch.
                                            if (int.TryParse(values[index].Substring(colonPos + 1), out var outputNo))
                                            {
                                                // Numbers above 100 are reduced by 100, so 105
                                                // becomes 5 before it is appended, after a colon,
                                                // to the converted id.
                                                if (outputNo > 100)
                                                {
                                                    outputNo -= 100;
                                                }
                                                channelRow["bridge_eout"] = equipmentId.ToString() + ":" + outputNo;
                                            }
                                            else
                                            {
                                                channelRow["bridge_eout"] = equipmentId.ToString() + values[index].Substring(colonPos);
                                            }
                                        }
                                        break;
                                    }
                                case "REMOTE_STN":
                                    {
                                        // REMOTE_STN is rewritten exactly as INPUT_SIGNAL_NO, with
                                        // the text after the colon kept unchanged.
                                        colonPos = values[index].IndexOf(":");
                                        if (colonPos == -1 || !short.TryParse(values[index].Substring(0, colonPos), out equipmentNo))
                                        {
                                            break;
                                        }
                                        short equipmentId = commonFunctions.EquipmentNotoIDConverter(equipmentNo, DB.Equipment, SystemName);
                                        if (equipmentId != -1)
                                        {
                                            channelRow["remote_stn"] = equipmentId.ToString() + values[index].Substring(colonPos);
                                        }
                                        break;
                                    }
                                case "REMOTE_DIAL":
                                    // REMOTE_DIAL is stored as written, with no equipment
                                    // conversion.
                                    channelRow["remote_dial"] = values[index];
                                    break;
                                case "DIRECT_MASTER":
                                    {
                                        // DIRECT_MASTER is rewritten exactly as INPUT_SIGNAL_NO.
                                        colonPos = values[index].IndexOf(":");
                                        if (colonPos == -1 || !short.TryParse(values[index].Substring(0, colonPos), out equipmentNo))
                                        {
                                            break;
                                        }
                                        short equipmentId = commonFunctions.EquipmentNotoIDConverter(equipmentNo, DB.Equipment, SystemName);
                                        if (equipmentId != -1)
                                        {
                                            channelRow["direct_master"] = equipmentId.ToString() + values[index].Substring(colonPos);
                                        }
                                        break;
                                    }
                                case "DIRECT_STN":
                                    {
                                        // DIRECT_STN is rewritten the same way, with the parse
                                        // test written positively instead of as an early break.
                                        colonPos = values[index].IndexOf(":");
                                        if (colonPos != -1 && short.TryParse(values[index].Substring(0, colonPos), out equipmentNo))
                                        {
                                            short equipmentId = commonFunctions.EquipmentNotoIDConverter(equipmentNo, DB.Equipment, SystemName);
                                            if (equipmentId != -1)
                                            {
                                                channelRow["direct_stn"] = equipmentId.ToString() + values[index].Substring(colonPos);
                                            }
                                        }
                                        break;
                                    }
                            }
                        }
                    }
                    // index advances for every key so it stays aligned with values.
                    index++;
                }
            }
        }

        /// <summary>
        /// Copies settings from the [EOUT_ATTRIBUTE] section into DB.Contact rows selected by
        /// EOUT_ID. Equipment numbers in the two surveillance values are passed through
        /// EquipmentNotoIDConverter, except that 0 is stored as it is, and OUTPUT_DEVICE names are
        /// mapped to numeric codes.
        /// </summary>
        private void SetEOutAttribute_cfg(System.Collections.ObjectModel.ObservableCollection<string> data, short id)
        {
            bool inSection = false;
            System.Collections.ObjectModel.ObservableCollection<string> keys = new System.Collections.ObjectModel.ObservableCollection<string>();
            System.Collections.ObjectModel.ObservableCollection<string> values = new System.Collections.ObjectModel.ObservableCollection<string>();
            System.Collections.Generic.IEnumerable<DataRow> rows = DB.Equipment.Select((("system_name = '" + SystemName) + "' and id = ") + id);
            // When no equipment row has this id, nothing is read or changed.
            if (rows.Count() > 0)
            {
                DataRow equipment = rows.ElementAt(0);
                foreach (string line in data)
                {
                    // The header is matched in exact letter case.
                    if (line.StartsWith("[EOUT_ATTRIBUTE]"))
                    {
                        inSection = true;
                    }
                    else if (inSection)
                    {
                        int equalsPos = line.IndexOf("=");
                        if (equalsPos != -1)
                        {
                            // Keys keep their case and spaces, so only exact names match below.
                            keys.Add(line.Substring(0, equalsPos));
                            if (equalsPos < line.Length)
                            {
                                values.Add(line.Substring(equalsPos + 1));
                            }
                            else
                            {
                                values.Add("");
                            }
                        }
                        else if (!line.StartsWith("--"))
                        {
                            // Any line without '=' that does not start with "--" closes the
                            // section and ends the reading of data.
                            inSection = false;
                            break;
                        }
                    }
                }
                _ = (short)equipment["ex_id"];
                N8000.CommonFunctions commonFunctions = new N8000.CommonFunctions();
                // channelRow is never cleared, so an EOUT_ID whose channel is not found leaves the
                // earlier channel selected.
                DataRow channelRow = null;
                int index = 0;
                int colonPos;
                short equipmentNo;
                short equipmentId;
                foreach (string key in keys)
                {
                    if (key == "EOUT_ID")
                    {
                        colonPos = values[index].IndexOf(":");
                        // The number before the colon must parse but is not used; the channel
                        // after the colon selects the row.
                        if (colonPos != -1 && short.TryParse(values[index].Substring(0, colonPos), out equipmentNo) && colonPos < values[index].Length && short.TryParse(values[index].Substring(colonPos + 1), out var channel))
                        {
                            rows = DB.Contact.Select((("system_name = '" + SystemName) + "' and id = " + id) + " and ch = " + channel);
                            if (rows.Count() > 0)
                            {
                                channelRow = rows.ElementAt(0);
                            }
                        }
                    }
                    if (channelRow != null)
                    {
                        if (key == "NETWORK_SURVEILLANCE")
                        {
                            // The value is a bare equipment number; text that does not parse as a
                            // short leaves the column unchanged.
                            if (short.TryParse(values[index], out equipmentNo))
                            {
                                if (equipmentNo == 0)
                                {
                                    // A value of 0 is stored directly without calling the
                                    // converter.
                                    channelRow["network_surveillance"] = equipmentNo;
                                }
                                else
                                {
                                    // This call passes the number as text, unlike the short
                                    // argument used for the other keys.
                                    equipmentId = commonFunctions.EquipmentNotoIDConverter(equipmentNo.ToString(), DB.Equipment, SystemName);
                                    channelRow["network_surveillance"] = equipmentId;
                                }
                            }
                        }
                        else if (key == "LINE_SURVEILLANCE")
                        {
                            // For "0:3", the column is stored as "0:3" unchanged; for "5:3", it
                            // becomes the converted id followed by ":3". A result of -1 leaves the
                            // column unchanged.
                            colonPos = values[index].IndexOf(":");
                            if (colonPos != -1 && short.TryParse(values[index].Substring(0, colonPos), out equipmentNo))
                            {
                                if (equipmentNo == 0)
                                {
                                    channelRow["line_surveillance"] = equipmentNo.ToString() + values[index].Substring(colonPos);
                                }
                                else
                                {
                                    equipmentId = commonFunctions.EquipmentNotoIDConverter(equipmentNo, DB.Equipment, SystemName);
                                    if (equipmentId != -1)
                                    {
                                        channelRow["line_surveillance"] = equipmentId.ToString() + values[index].Substring(colonPos);
                                    }
                                }
                            }
                        }
                        else if (key == "OUTPUT_DEVICE")
                        {
                            // The name is upper-cased first, so "relay" and "Relay" both give 1,
                            // "led" gives 2, and any other text, including an empty value, gives
                            // 0.
                            string deviceName = values[index].ToUpper();
                            if (deviceName != null)
                            {
                                switch (deviceName)
                                {
                                    case "RELAY":
                                        channelRow["output_device"] = 1;
                                        break;
                                    case "LED":
                                        channelRow["output_device"] = 2;
                                        break;
                                    default:
                                        channelRow["output_device"] = 0;
                                        break;
                                }
                            }
                            else
                            {
                                channelRow["output_device"] = 0;
                            }
                        }
                    }
                    // index advances for every key so it stays aligned with values.
                    index++;
                }
            }
        }
    }
}

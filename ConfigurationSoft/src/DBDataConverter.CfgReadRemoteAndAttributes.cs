using System.Data;
using System.Linq;

namespace ConfigurationSoft
{
    internal partial class DBDataConverter
    {
        /// <summary>
        /// Reads the [REMOTE] section and assigns remote numbers to stations of the equipment whose
        /// ex_id equals id. Nothing happens when no such equipment row exists.
        /// </summary>
        private void SetRemote_cfg(System.Collections.ObjectModel.ObservableCollection<string> data, short id)
        {
            bool flag = false;
            System.Collections.ObjectModel.ObservableCollection<string> oc = new System.Collections.ObjectModel.ObservableCollection<string>();
            System.Collections.ObjectModel.ObservableCollection<string> oc2 = new System.Collections.ObjectModel.ObservableCollection<string>();
            // Unlike the other section readers, this looks the equipment up by ex_id, not by id.
            System.Collections.Generic.IEnumerable<DataRow> enumerable = DB.Equipment.Select((("system_name = '" + SystemName) + "' and ex_id = ") + id);
            if (enumerable.Count() > 0)
            {
                DataRow dataRow = enumerable.ElementAt(0);
                foreach (string text in data)
                {
                    // Only this reader matches its section header without regard to case. The
                    // other section readers compare the header exactly.
                    if (text.ToUpper().StartsWith("[REMOTE]"))
                    {
                        flag = true;
                    }
                    else if (flag)
                    {
                        int num = text.IndexOf("=");
                        if (num != -1)
                        {
                            // Keys are upper-cased here, so "sta_id" and "STA_ID" both match
                            // below. The other readers keep the key's case, so their keys must
                            // already be upper case.
                            oc.Add(text.Substring(0, num).ToUpper());
                            // IndexOf gives a value below Length, so this test is always true. A
                            // line ending in "=" still gives an empty value, because Substring at
                            // Length returns "".
                            if (num < text.Length)
                            {
                                oc2.Add(text.Substring(num + 1));
                            }
                            else
                            {
                                oc2.Add("");
                            }
                        }
                        else if (!text.StartsWith("--"))
                        {
                            flag = false;
                            break;
                        }
                    }
                }
                // num2 is the shared index into oc and oc2, which hold each key and its value at
                // the same position.
                int num2 = 0;
                byte b = 0;
                DataRow dataRow2 = null;
                foreach (string item in oc)
                {
                    // STA_ID has the form "exId:lineNo", for example "3:12". The station row is
                    // picked only when exId matches this equipment's ex_id. On a mismatch or a
                    // parse failure, no row is selected.
                    if (item == "STA_ID")
                    {
                        // b is reset for each station, so a REMOTE_ANS with no REMOTE_ID before it
                        // under the same STA_ID writes 0.
                        b = 0;
                        dataRow2 = null;
                        int num3 = oc2[num2].IndexOf(":");
                        if (num3 != -1 && short.TryParse(oc2[num2].Substring(0, num3), out var result) && (short)dataRow["ex_id"] == result && num3 < oc2[num2].Length && short.TryParse(oc2[num2].Substring(num3 + 1), out var id2))
                        {
                            // The station row comes from this equipment's id, not from ex_id, plus
                            // the parsed line number.
                            System.Collections.Generic.IEnumerable<DataRow> enumerable2 = DB.Station.Select((("system_name = '" + SystemName) + "' and id = " + dataRow["id"]) + " and line_no = " + id2);
                            if (enumerable2.Count() > 0)
                            {
                                dataRow2 = enumerable2.ElementAt(0);
                            }
                        }
                    }
                    if (dataRow2 != null)
                    {
                        if (item != null)
                        {
                            switch (item)
                            {
                                // REMOTE_ID names a station by sta_no. If that station already has
                                // a remote number, the number is reused. Otherwise the lowest free
                                // number is given to it.
                                case "REMOTE_ID":
                                    {
                                        if (oc2[num2].Length <= 0)
                                        {
                                            break;
                                        }
                                        // The value is put into the filter without being parsed,
                                        // so it has to be a valid expression such as a plain
                                        // number.
                                        enumerable = DB.Station.Select("system_name = '" + SystemName + "' and sta_no = " + oc2[num2]);
                                        if (enumerable.Count() <= 0)
                                        {
                                            break;
                                        }
                                        b = (byte)enumerable.ElementAt(0)["remote"];
                                        if (b != 0)
                                        {
                                            break;
                                        }
                                        // The rows are sorted by remote in ascending order, so one
                                        // pass finds the first gap. With {1,2,4} the result is 3;
                                        // with {1,2,3} it is 4. Duplicate values do not break the
                                        // pass.
                                        b = 1;
                                        DataRow[] array = DB.Station.Select("system_name = '" + SystemName + "' and remote > 0", "remote");
                                        foreach (DataRow dataRow3 in array)
                                        {
                                            if (b == (byte)dataRow3["remote"])
                                            {
                                                // b is a byte, so it wraps to 0 after 255.
                                                b++;
                                            }
                                        }
                                        enumerable.ElementAt(0)["remote"] = b;
                                        break;
                                    }
                                // REMOTE_ANS stores, on the current STA_ID station, the remote
                                // number found by the latest REMOTE_ID. The value of the
                                // REMOTE_ANS line itself is never read.
                                case "REMOTE_ANS":
                                    dataRow2["remote"] = b;
                                    break;
                            }
                        }
                    }
                    num2++;
                }
            }
        }

        /// <summary>
        /// Reads [AUDIO_IN_ATTRIBUTE] into the AudioMI rows of the equipment whose id equals id.
        /// Keys are case-sensitive.
        /// </summary>
        private void SetAudioInAttribute_cfg(System.Collections.ObjectModel.ObservableCollection<string> data, short id)
        {
            bool flag = false;
            System.Collections.ObjectModel.ObservableCollection<string> oc = new System.Collections.ObjectModel.ObservableCollection<string>();
            System.Collections.ObjectModel.ObservableCollection<string> oc2 = new System.Collections.ObjectModel.ObservableCollection<string>();
            System.Collections.Generic.IEnumerable<DataRow> enumerable = DB.Equipment.Select((("system_name = '" + SystemName) + "' and id = ") + id);
            if (enumerable.Count() > 0)
            {
                DataRow dataRow = enumerable.ElementAt(0);
                foreach (string text in data)
                {
                    if (text.StartsWith("[AUDIO_IN_ATTRIBUTE]"))
                    {
                        flag = true;
                    }
                    else if (flag)
                    {
                        int num = text.IndexOf("=");
                        if (num != -1)
                        {
                            oc.Add(text.Substring(0, num));
                            if (num < text.Length)
                            {
                                oc2.Add(text.Substring(num + 1));
                            }
                            else
                            {
                                oc2.Add("");
                            }
                        }
                        else if (!text.StartsWith("--"))
                        {
                            flag = false;
                            break;
                        }
                    }
                }
                _ = (short)dataRow["ex_id"];
                DataRow dataRow2 = null;
                int num2 = 0;
                foreach (string item in oc)
                {
                    // AUDIO_IN_ID has the form "x:ch". Only the channel after the colon picks the
                    // row; the part before it only has to parse as a short.
                    if (item == "AUDIO_IN_ID")
                    {
                        int num3 = oc2[num2].IndexOf(":");
                        if (num3 != -1 && short.TryParse(oc2[num2].Substring(0, num3), out var _) && num3 < oc2[num2].Length && short.TryParse(oc2[num2].Substring(num3 + 1), out var result2))
                        {
                            enumerable = DB.AudioMI.Select((("system_name = '" + SystemName) + "' and id = " + id) + " and ch = " + result2);
                            if (enumerable.Count() > 0)
                            {
                                dataRow2 = enumerable.ElementAt(0);
                            }
                        }
                    }
                    // Keys that come before the first matching AUDIO_IN_ID are ignored. After a
                    // failed ID lookup, later keys still go to the previously selected channel.
                    if (dataRow2 != null)
                    {
                        if (item != null)
                        {
                            switch (item)
                            {
                                case "AUDIO_IN_MODE":
                                    dataRow2["audio_in_mode"] = oc2[num2];
                                    break;
                                case "PAG_ID":
                                    // Values that do not parse, such as an empty one or one out of
                                    // range (above 255 for byte fields), are skipped and the row
                                    // keeps its earlier value.
                                    if (short.TryParse(oc2[num2], out var result))
                                    {
                                        dataRow2["pag_id"] = result;
                                    }
                                    break;
                                case "INPUT_LEVEL":
                                    if (byte.TryParse(oc2[num2], out var result4))
                                    {
                                        dataRow2["input_level"] = result4;
                                    }
                                    break;
                                case "LINE_ATTR":
                                    dataRow2["line_attr"] = oc2[num2];
                                    break;
                                case "LINE_START":
                                    dataRow2["line_start"] = oc2[num2];
                                    break;
                            }
                        }
                    }
                    num2++;
                }
            }
        }

        /// <summary>
        /// Reads [AUDIO_OUT_ATTRIBUTE] into AudioMI rows, picked by this equipment's id and the
        /// channel from "x:ch" in AUDIO_OUT_ID.
        /// </summary>
        private void SetAudioOutAttribute_cfg(System.Collections.ObjectModel.ObservableCollection<string> data, short id)
        {
            bool flag = false;
            System.Collections.ObjectModel.ObservableCollection<string> oc = new System.Collections.ObjectModel.ObservableCollection<string>();
            System.Collections.ObjectModel.ObservableCollection<string> oc2 = new System.Collections.ObjectModel.ObservableCollection<string>();
            System.Collections.Generic.IEnumerable<DataRow> enumerable = DB.Equipment.Select((("system_name = '" + SystemName) + "' and id = ") + id);
            if (enumerable.Count() > 0)
            {
                DataRow dataRow = enumerable.ElementAt(0);
                foreach (string text in data)
                {
                    if (text.StartsWith("[AUDIO_OUT_ATTRIBUTE]"))
                    {
                        flag = true;
                    }
                    else if (flag)
                    {
                        int num = text.IndexOf("=");
                        if (num != -1)
                        {
                            oc.Add(text.Substring(0, num));
                            if (num < text.Length)
                            {
                                oc2.Add(text.Substring(num + 1));
                            }
                            else
                            {
                                oc2.Add("");
                            }
                        }
                        else if (!text.StartsWith("--"))
                        {
                            flag = false;
                            break;
                        }
                    }
                }
                _ = (short)dataRow["ex_id"];
                DataRow dataRow2 = null;
                int num2 = 0;
                foreach (string item in oc)
                {
                    if (item == "AUDIO_OUT_ID")
                    {
                        int num3 = oc2[num2].IndexOf(":");
                        if (num3 != -1 && short.TryParse(oc2[num2].Substring(0, num3), out var _) && num3 < oc2[num2].Length && short.TryParse(oc2[num2].Substring(num3 + 1), out var result2))
                        {
                            // Output attributes go to the same AudioMI table as the input
                            // attributes, so the channel alone decides which row is written.
                            enumerable = DB.AudioMI.Select((("system_name = '" + SystemName) + "' and id = " + id) + " and ch = " + result2);
                            if (enumerable.Count() > 0)
                            {
                                dataRow2 = enumerable.ElementAt(0);
                            }
                        }
                    }
                    if (dataRow2 != null)
                    {
                        if (item != null && item == "AUDIO_OUT_MODE")
                        {
                            dataRow2["audio_out_mode"] = oc2[num2];
                        }
                        else if (item == "OUTPUT_LEVEL" && byte.TryParse(oc2[num2], out var result4))
                        {
                            dataRow2["output_level"] = result4;
                        }
                    }
                    num2++;
                }
            }
        }

        /// <summary>
        /// Reads [EIN_ATTRIBUTE] into the Contact rows of this equipment. Equipment numbers written
        /// in the file are turned into equipment ids before they are stored.
        /// </summary>
        private void SetEInAttribute_cfg(System.Collections.ObjectModel.ObservableCollection<string> data, short id)
        {
            bool flag = false;
            System.Collections.ObjectModel.ObservableCollection<string> oc = new System.Collections.ObjectModel.ObservableCollection<string>();
            System.Collections.ObjectModel.ObservableCollection<string> oc2 = new System.Collections.ObjectModel.ObservableCollection<string>();
            System.Collections.Generic.IEnumerable<DataRow> enumerable = DB.Equipment.Select((("system_name = '" + SystemName) + "' and id = ") + id);
            if (enumerable.Count() > 0)
            {
                DataRow dataRow = enumerable.ElementAt(0);
                foreach (string text in data)
                {
                    if (text.StartsWith("[EIN_ATTRIBUTE]"))
                    {
                        flag = true;
                    }
                    else if (flag)
                    {
                        int num = text.IndexOf("=");
                        if (num != -1)
                        {
                            oc.Add(text.Substring(0, num));
                            if (num < text.Length)
                            {
                                oc2.Add(text.Substring(num + 1));
                            }
                            else
                            {
                                oc2.Add("");
                            }
                        }
                        else if (!text.StartsWith("--"))
                        {
                            flag = false;
                            break;
                        }
                    }
                }
                _ = (short)dataRow["ex_id"];
                // EquipmentNotoIDConverter returns -1 when it cannot map a number; in that case
                // the field is left unchanged.
                N8000.CommonFunctions commonFunctions = new N8000.CommonFunctions();
                DataRow dataRow2 = null;
                int num2 = 0;
                int num3;
                short result;
                foreach (string item in oc)
                {
                    if (item == "EIN_ID")
                    {
                        num3 = oc2[num2].IndexOf(":");
                        if (num3 != -1 && short.TryParse(oc2[num2].Substring(0, num3), out result) && num3 < oc2[num2].Length && short.TryParse(oc2[num2].Substring(num3 + 1), out var result2))
                        {
                            enumerable = DB.Contact.Select((("system_name = '" + SystemName) + "' and id = " + id) + " and ch = " + result2);
                            if (enumerable.Count() > 0)
                            {
                                dataRow2 = enumerable.ElementAt(0);
                            }
                        }
                    }
                    if (dataRow2 != null)
                    {
                        if (item != null)
                        {
                            switch (item)
                            {
                                case "EIN_MODE":
                                    dataRow2["ein_mode"] = oc2[num2];
                                    break;
                                case "INPUT_SIGNAL_NO":
                                    {
                                        // Values have the form "equipmentNo:rest". Only the number
                                        // before the colon is converted, and the rest, including
                                        // the colon, is kept as written. For example, if number 2
                                        // maps to id 5, "2:7" is stored as "5:7".
                                        num3 = oc2[num2].IndexOf(":");
                                        if (num3 == -1 || !short.TryParse(oc2[num2].Substring(0, num3), out result))
                                        {
                                            break;
                                        }
                                        short num5 = commonFunctions.EquipmentNotoIDConverter(result, DB.Equipment, SystemName);
                                        if (num5 != -1)
                                        {
                                            dataRow2["input_signal_no"] = num5.ToString() + oc2[num2].Substring(num3);
                                        }
                                        break;
                                    }
                                case "PAG_ID":
                                    if (short.TryParse(oc2[num2], out var result4))
                                    {
                                        dataRow2["pag_id"] = result4;
                                    }
                                    break;
                                case "BRIDGE_EOUT":
                                    {
                                        num3 = oc2[num2].IndexOf(":");
                                        if (num3 == -1 || !short.TryParse(oc2[num2].Substring(0, num3), out result))
                                        {
                                            break;
                                        }
                                        short num7 = commonFunctions.EquipmentNotoIDConverter(result, DB.Equipment, SystemName);
                                        if (num7 != -1)
                                        {
                                            // Substring(num3 + 1) starts after the colon, so for
                                            // "2:105" the text parsed is "105". Text that does not
                                            // parse as a number is kept as written by the fallback
                                            // branch.
                                            if (int.TryParse(oc2[num2].Substring(num3 + 1), out var result3))
                                            {
                                                // Numbers above 100 are reduced by 100, so 105
                                                // becomes 5 before it is appended, after a colon,
                                                // to the converted id.
                                                if (result3 > 100)
                                                {
                                                    result3 -= 100;
                                                }
                                                dataRow2["bridge_eout"] = num7.ToString() + ":" + result3;
                                            }
                                            else
                                            {
                                                dataRow2["bridge_eout"] = num7.ToString() + oc2[num2].Substring(num3);
                                            }
                                        }
                                        break;
                                    }
                                case "REMOTE_STN":
                                    {
                                        num3 = oc2[num2].IndexOf(":");
                                        if (num3 == -1 || !short.TryParse(oc2[num2].Substring(0, num3), out result))
                                        {
                                            break;
                                        }
                                        short num9 = commonFunctions.EquipmentNotoIDConverter(result, DB.Equipment, SystemName);
                                        if (num9 != -1)
                                        {
                                            dataRow2["remote_stn"] = num9.ToString() + oc2[num2].Substring(num3);
                                        }
                                        break;
                                    }
                                case "REMOTE_DIAL":
                                    dataRow2["remote_dial"] = oc2[num2];
                                    break;
                                case "DIRECT_MASTER":
                                    {
                                        num3 = oc2[num2].IndexOf(":");
                                        if (num3 == -1 || !short.TryParse(oc2[num2].Substring(0, num3), out result))
                                        {
                                            break;
                                        }
                                        short num11 = commonFunctions.EquipmentNotoIDConverter(result, DB.Equipment, SystemName);
                                        if (num11 != -1)
                                        {
                                            dataRow2["direct_master"] = num11.ToString() + oc2[num2].Substring(num3);
                                        }
                                        break;
                                    }
                                case "DIRECT_STN":
                                    {
                                        num3 = oc2[num2].IndexOf(":");
                                        if (num3 != -1 && short.TryParse(oc2[num2].Substring(0, num3), out result))
                                        {
                                            short num13 = commonFunctions.EquipmentNotoIDConverter(result, DB.Equipment, SystemName);
                                            if (num13 != -1)
                                            {
                                                dataRow2["direct_stn"] = num13.ToString() + oc2[num2].Substring(num3);
                                            }
                                        }
                                        break;
                                    }
                            }
                        }
                    }
                    num2++;
                }
            }
        }

        /// <summary>
        /// Reads [EOUT_ATTRIBUTE] into the Contact rows of this equipment, picked by the channel
        /// after the colon in EOUT_ID.
        /// </summary>
        private void SetEOutAttribute_cfg(System.Collections.ObjectModel.ObservableCollection<string> data, short id)
        {
            bool flag = false;
            System.Collections.ObjectModel.ObservableCollection<string> oc = new System.Collections.ObjectModel.ObservableCollection<string>();
            System.Collections.ObjectModel.ObservableCollection<string> oc2 = new System.Collections.ObjectModel.ObservableCollection<string>();
            System.Collections.Generic.IEnumerable<DataRow> enumerable = DB.Equipment.Select((("system_name = '" + SystemName) + "' and id = ") + id);
            if (enumerable.Count() > 0)
            {
                DataRow dataRow = enumerable.ElementAt(0);
                foreach (string text in data)
                {
                    if (text.StartsWith("[EOUT_ATTRIBUTE]"))
                    {
                        flag = true;
                    }
                    else if (flag)
                    {
                        int num = text.IndexOf("=");
                        if (num != -1)
                        {
                            oc.Add(text.Substring(0, num));
                            if (num < text.Length)
                            {
                                oc2.Add(text.Substring(num + 1));
                            }
                            else
                            {
                                oc2.Add("");
                            }
                        }
                        else if (!text.StartsWith("--"))
                        {
                            flag = false;
                            break;
                        }
                    }
                }
                _ = (short)dataRow["ex_id"];
                N8000.CommonFunctions commonFunctions = new N8000.CommonFunctions();
                DataRow dataRow2 = null;
                int num2 = 0;
                int num3;
                short num4;
                short num6;
                foreach (string item in oc)
                {
                    if (item == "EOUT_ID")
                    {
                        num3 = oc2[num2].IndexOf(":");
                        if (num3 != -1 && short.TryParse(oc2[num2].Substring(0, num3), out num4) && num3 < oc2[num2].Length && short.TryParse(oc2[num2].Substring(num3 + 1), out var result))
                        {
                            enumerable = DB.Contact.Select((("system_name = '" + SystemName) + "' and id = " + id) + " and ch = " + result);
                            if (enumerable.Count() > 0)
                            {
                                dataRow2 = enumerable.ElementAt(0);
                            }
                        }
                    }
                    if (dataRow2 != null)
                    {
                        if (item == "NETWORK_SURVEILLANCE")
                        {
                            if (short.TryParse(oc2[num2], out num4))
                            {
                                // 0 is stored as it is and is not converted. Other numbers go
                                // through the string overload of the converter, and its result, -1
                                // included, is stored without a check.
                                if (num4 == 0)
                                {
                                    dataRow2["network_surveillance"] = num4;
                                }
                                else
                                {
                                    num6 = commonFunctions.EquipmentNotoIDConverter(num4.ToString(), DB.Equipment, SystemName);
                                    dataRow2["network_surveillance"] = num6;
                                }
                            }
                        }
                        else if (item == "LINE_SURVEILLANCE")
                        {
                            num3 = oc2[num2].IndexOf(":");
                            if (num3 != -1 && short.TryParse(oc2[num2].Substring(0, num3), out num4))
                            {
                                // An equipment number of 0 keeps its text unconverted. For
                                // example, "0:3" is stored as "0:3".
                                if (num4 == 0)
                                {
                                    dataRow2["line_surveillance"] = num4.ToString() + oc2[num2].Substring(num3);
                                }
                                else
                                {
                                    num6 = commonFunctions.EquipmentNotoIDConverter(num4, DB.Equipment, SystemName);
                                    if (num6 != -1)
                                    {
                                        dataRow2["line_surveillance"] = num6.ToString() + oc2[num2].Substring(num3);
                                    }
                                }
                            }
                        }
                        else if (item == "OUTPUT_DEVICE")
                        {
                            // ToUpper never returns null, so only the switch runs. RELAY gives 1,
                            // LED gives 2, and any other text, an empty value included, gives 0.
                            string text3 = oc2[num2].ToUpper();
                            if (text3 != null)
                            {
                                switch (text3)
                                {
                                    case "RELAY":
                                        dataRow2["output_device"] = 1;
                                        break;
                                    case "LED":
                                        dataRow2["output_device"] = 2;
                                        break;
                                    default:
                                        dataRow2["output_device"] = 0;
                                        break;
                                }
                            }
                            else
                            {
                                dataRow2["output_device"] = 0;
                            }
                        }
                    }
                    num2++;
                }
            }
        }
    }
}

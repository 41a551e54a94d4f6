/*
 * Reads and writes the .pi8 configuration file for the converter's DataSet (DB) under the current
 * SystemName. Writing first copies RM station settings, function-key assignments, patterns and
 * 200IP slot links from the model objects into the DB tables, saves SX2000 data beside the output
 * when it is given, and then writes the bytes returned by GetPI8File. Reading loads the file into
 * memory and parses a 32-byte header. It then walks a stream of records, each holding a table
 * byte, a field byte, a two-byte length with the high byte first, and a payload. The import goes
 * on only when the file's system name record is found and that name is not already in SystemInfo.
 * Each consecutive run of records with the same table byte is handed to that table's handler, and
 * default AudioTrigger and Contact rows that are missing for some equipment types are added at the
 * end. The GetByteData overloads build records in that same layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using ConfigurationSoft.Systems.SX2000;
using ConfigurationSoft.Systems.N8000;
using System.IO;
using System.Windows;

namespace ConfigurationSoft
{
    partial class DBDataConverter
    {
        #region Make tag byte data
        /// <summary>
        /// Verion up
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <param name="value3"></param>
        /// <returns></returns>
        private byte[] GetByteData(byte value1, byte value2, Int32 value3)
        {
            // Builds one record with a four-byte payload: value1 and value2 as the two tag bytes,
            // then the length 0, 4 (high byte first), then value3 from BitConverter, which follows
            // the machine byte order (little-endian on usual .NET hosts). For value3 = 1 on such a
            // host the result is value1, value2, 0x00, 0x04, 0x01, 0x00, 0x00, 0x00. SetPI8File
            // decodes the length as data2[0] * 256 + data2[1], so the size bytes must stay in
            // high-then-low order.
            Byte[] ret = null;
            Byte[] size = new Byte[2];
            MemoryStream _ms = new MemoryStream();

            _ms.WriteByte(value1);
            _ms.WriteByte(value2);
            size[0] = 0;
            size[1] = 4;
            _ms.WriteByte(size[0]);
            _ms.WriteByte(size[1]);

            ret = BitConverter.GetBytes(value3);
            _ms.Write(ret, 0, ret.Length);

            ret = null;
            ret = new byte[_ms.Length];

            // Writing left the stream position at the end, so it is moved back to the start before
            // the whole content is copied into an array of exactly the stream's length.
            _ms.Seek(0, SeekOrigin.Begin);
            _ms.Read(ret, 0, (int)_ms.Length);
            _ms.Close();

            return ret;
        }

        private byte[] GetByteData(byte value1, byte value2, byte value3)
        {
            // Same record layout with a one-byte payload, so the declared length is 0, 1.
            Byte[] ret = null;
            Byte[] size = new Byte[2];
            MemoryStream _ms = new MemoryStream();

            _ms.WriteByte(value1);
            _ms.WriteByte(value2);
            size[0] = 0;
            size[1] = 1;
            _ms.WriteByte(size[0]);
            _ms.WriteByte(size[1]);

            // value3 is widened to Int16 and only the first of its two bytes is written. On a
            // little-endian host that byte is value3 itself, e.g. 0x2A gives 0x2A, 0x00, and 0x2A
            // is written.
            ret = BitConverter.GetBytes((Int16)value3);
            _ms.Write(ret, 0, 1);

            ret = null;
            ret = new byte[_ms.Length];

            _ms.Seek(0, SeekOrigin.Begin);
            _ms.Read(ret, 0, (int)_ms.Length);
            _ms.Close();

            return ret;
        }

        private byte[] GetByteData(byte value1, byte value2, Int16 value3)
        {
            // Same record layout with a two-byte payload (length 0, 2). value3 is written in
            // machine order, so 300 becomes 0x2C, 0x01 on a little-endian host.
            Byte[] ret = null;
            Byte[] size = new Byte[2];
            MemoryStream _ms = new MemoryStream();

            _ms.WriteByte(value1);
            _ms.WriteByte(value2);
            size[0] = 0;
            size[1] = 2;
            _ms.WriteByte(size[0]);
            _ms.WriteByte(size[1]);

            ret = BitConverter.GetBytes(value3);
            _ms.Write(ret, 0, ret.Length);

            ret = null;
            ret = new byte[_ms.Length];

            _ms.Seek(0, SeekOrigin.Begin);
            _ms.Read(ret, 0, (int)_ms.Length);
            _ms.Close();

            return ret;
        }

        private byte[] GetByteData(byte value1, byte value2, bool value3)
        {
            // Same record layout with length 0, 1. BitConverter.GetBytes(bool) returns a single
            // byte, 1 for true and 0 for false, so the payload matches the declared size.
            Byte[] ret = null;
            Byte[] size = new Byte[2];
            MemoryStream _ms = new MemoryStream();

            _ms.WriteByte(value1);
            _ms.WriteByte(value2);
            size[0] = 0;
            size[1] = 1;
            _ms.WriteByte(size[0]);
            _ms.WriteByte(size[1]);

            ret = BitConverter.GetBytes(value3);
            _ms.Write(ret, 0, ret.Length);

            ret = null;
            ret = new byte[_ms.Length];

            _ms.Seek(0, SeekOrigin.Begin);
            _ms.Read(ret, 0, (int)_ms.Length);
            _ms.Close();

            return ret;
        }
        #endregion


        /// <summary>
        /// 高バージョンファイル出力
        /// </summary>
        /// <param name="fileName">ファイルパス</param>
        /// <returns></returns>
        public bool MakePI8File(string fileName, SortedList<int, N8600MS> n8600msInfo, ISX200IPManager sx200IPInfo, SXSystems sxInfo)
        {
            // Takes the folder part of the path, e.g. "C:\\data\\site.pi8" gives "C:\\data". The
            // path must contain a backslash: otherwise LastIndexOf returns -1 and Substring throws
            // ArgumentOutOfRangeException before anything is written.
            string dir = fileName.Substring(0, fileName.LastIndexOf("\\"));
            if (sxInfo != null)
            {
                // The SX2000 serializer receives the folder, not the .pi8 path, as its file name
                // argument.
                MakeSX2000InfoFile(dir, sxInfo);
            }

            if (n8600msInfo != null)
            {
                // Station fields and function keys are written before the pattern rows are
                // rebuilt. All these DB writes happen before GetPI8File is called at the end.
                SetRMDataToDB(n8600msInfo);
                SetRMPatternDataToDB(n8600msInfo);
            }

            if (sx200IPInfo != null && sxInfo != null)
            {
                // Linking a 200IP unit to a slot needs the SX system list to find which system
                // owns that slot, so both arguments must be present.
                Set200IPDataToDB(sx200IPInfo, sxInfo);
            }

            byte[] dataList = this.GetPI8File();

            // An empty result writes nothing and leaves any existing file alone. Otherwise
            // FileMode.Create replaces an existing file with the new bytes.
            if (dataList.Length > 0)
            {
                System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                fs.Write(dataList, 0, dataList.Length);
                fs.Close();
                return true;
            }
            return false;
        }


        /// <summary>
        /// Set RM system data to DB
        /// </summary>
        /// <param name="n8600msInfo"></param>
        private void SetRMDataToDB(SortedList<int, N8600MS> n8600msInfo)
        {
            // One converter instance serves every station and key in the loop.
            RMAttributeSettingConverter RMConverter = new RMAttributeSettingConverter();

            // The SortedList gives station ids in ascending order. Each id is matched against
            // Station and RMFuncKey rows that also belong to the current SystemName.
            foreach (int num in n8600msInfo.Keys)
            {
                DataRow[] dr = DB.Station.Select("system_name = '" + SystemName + "' and id = " + num.ToString());
                if (dr != null && dr.Count() > 0)
                {
                    // Only the first matching Station row is updated. When none matches, the
                    // station fields are skipped, but its function keys below are still processed.
                    DataRow parentItem = dr.ElementAt(0);
                    parentItem["talkkey_mode"] = n8600msInfo[num].TalkKeyMode;
                    parentItem["talkkey_timeout"] = (Int16)n8600msInfo[num].TalkKeyTimeout;
                    parentItem["start_chime"] = (byte)n8600msInfo[num].StartChime;
                    parentItem["end_chime"] = (byte)n8600msInfo[num].EndChime;
                    parentItem["chime_vol"] = (Int16)n8600msInfo[num].ChimeVolume;
                    // The delay is stored as text with one decimal place, e.g. 1.5 gives "1.5" and
                    // 2 gives "2.0". The casts around it narrow each value to the type its column
                    // expects.
                    parentItem["delay_time"] = n8600msInfo[num].DelayTime.ToString("F1");
                    parentItem["setting_priority"] = (byte)n8600msInfo[num].PagSettings;
                    parentItem["num_of_rm"] = (byte)n8600msInfo[num].RM210Size;
                }
                DataRow[] fk = DB.RMFuncKey.Select("system_name = '" + SystemName + "'and id = " + num.ToString());

                // Control pattern numbers, in the order CtrlPatterns enumerates them. They are
                // passed to the zone and contact-output converters so that those key values can
                // refer to the station's control patterns.
                List<int> patternNo = new List<int>();
                foreach (int key in n8600msInfo[num].CtrlPatterns.Keys)
                {
                    patternNo.Add(key);
                }

                if (fk != null && fk.Count() > 0)
                {
                    // For each key row, the settings are searched for the first one whose KeyIndex
                    // equals key_no. The (short) unboxing cast requires the key_no column to hold
                    // Int16. Rows with no matching setting keep their previous mode and value.
                    foreach (DataRow childItem in fk)
                    {
                        foreach (KeySetting setting in n8600msInfo[num].KeySettings)
                        {
                            if (setting.KeyIndex == (short)childItem["key_no"])
                            {
                                if (setting.KeyEventObject != null)
                                {
                                    IKeyEvent eve = setting.KeyEventObject;
                                    // Maps the event kind to a numeric mode1 code from 1 (ZONE) to
                                    // 8 (STATION) and a text value built by the matching converter
                                    // method. An unlisted kind gets 0 and an empty value. The "as"
                                    // casts yield null when the object is not of the named class.
                                    switch (setting.KeyEventObject.Function)
                                    {
                                        case KeyFunctionDefinition.ZONE:
                                            childItem["mode1"] = 1;
                                            childItem["value1"] = RMConverter.GetZoneKeyValueString(eve as KeyEventZone, patternNo);
                                            break;

                                        case KeyFunctionDefinition.DIAL:
                                            childItem["mode1"] = 2;
                                            childItem["value1"] = RMConverter.GetDialKeyValueString(eve as KeyEventDial);
                                            break;

                                        case KeyFunctionDefinition.FUNCTION:
                                            childItem["mode1"] = 3;
                                            childItem["value1"] = RMConverter.GetFunctionKeyValueString(eve as KeyEventFunction);
                                            break;

                                        case KeyFunctionDefinition.GBCAST:
                                            childItem["mode1"] = 4;
                                            childItem["value1"] = RMConverter.GetGBCastKeyValueString(eve as KeyEventGBCast);
                                            break;

                                        case KeyFunctionDefinition.BGM:
                                            childItem["mode1"] = 5;
                                            childItem["value1"] = RMConverter.GetBGMKeyValueString(eve as KeyEventBGM);
                                            break;

                                        case KeyFunctionDefinition.COUT:
                                            childItem["mode1"] = 6;
                                            childItem["value1"] = RMConverter.GetCOutKeyValueString(eve as KeyEventCOut, patternNo);
                                            break;

                                        case KeyFunctionDefinition.SPEEDDIAL:
                                            childItem["mode1"] = 7;
                                            childItem["value1"] = RMConverter.GetSpeedDialKeyValueString(eve as KeyEventSpeedDial);
                                            break;

                                        case KeyFunctionDefinition.STATION:
                                            childItem["mode1"] = 8;
                                            childItem["value1"] = RMConverter.GetStationKeyValueString(eve as KeyEventStation);
                                            break;

                                        default:
                                            childItem["mode1"] = 0;
                                            childItem["value1"] = String.Empty;
                                            break;
                                    }
                                }
                                else
                                {
                                    // A key without an event is cleared the same way as an
                                    // unlisted kind.
                                    childItem["mode1"] = 0;
                                    childItem["value1"] = String.Empty;
                                }

                                // The shifted slot keeps only FUNCTION events, stored as mode2 3.
                                // Any other shifted event, or none at all, clears mode2 and
                                // value2.
                                IKeyEvent shiftEve = setting.keyEventWithShift;
                                if (shiftEve != null && shiftEve.Function == KeyFunctionDefinition.FUNCTION)
                                {
                                    childItem["mode2"] = 3;
                                    childItem["value2"] = RMConverter.GetFunctionKeyValueString(shiftEve as KeyEventFunction);
                                }
                                else
                                {
                                    childItem["mode2"] = 0;
                                    childItem["value2"] = String.Empty;
                                }

                                // Stops at the first setting with this KeyIndex, so later settings
                                // with a duplicate index are ignored.
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set RM Pattern data to DB
        /// </summary>
        /// <param name="n8600msInfo"></param>
        private void SetRMPatternDataToDB(SortedList<int, N8600MS> n8600msInfo)
        {
            // Every pattern row of this system is deleted first, so the table is rebuilt from the
            // model rather than merged with it. Rows belonging to other system names are left
            // alone.
            DataRow[] delRow = DB.RMPattern.Select("system_name = '" + SystemName + "'");
            if (delRow != null)
            {
                foreach (DataRow dr in delRow)
                {
                    dr.Delete();
                }
            }

            PatternSettingConverter converter = new PatternSettingConverter();
            // For each station, ZONE, CTRL and DIAL rows are added in that order. Entries whose
            // value is null produce no row.
            foreach (int num in n8600msInfo.Keys)
            {
                foreach (KeyValuePair<int, IZonePattern> pair in n8600msInfo[num].ZonePatterns)
                {
                    string type = "ZONE";
                    if (pair.Value != null)
                    {
                        int no = pair.Key;
                        string pattern = converter.GetZonePatternValueString(pair.Value);
                        int sysId, patternId;
                        // Only SXZonePattern carries external system and pattern ids. Any other
                        // zone pattern is stored with -1 for both.
                        if (pair.Value is SXZonePattern)
                        {
                            sysId = (pair.Value as SXZonePattern).SystemId;
                            patternId = (pair.Value as SXZonePattern).PatternId;
                        }
                        else
                        {
                            sysId = -1;
                            patternId = -1;
                        }

                        DataRow newRow = DB.RMPattern.NewRow();
                        newRow["system_name"] = SystemName;
                        newRow["id"] = (Int16)num;
                        // The key joins system name, three-digit station id, type and three-digit
                        // pattern number. For example, system "SYS", station 5, pattern 12 gives
                        // "SYS_005_ZONE_012".
                        newRow["pk"] = SystemName + '_' + num.ToString("000") + '_' + type + '_' + no.ToString("000");
                        newRow["type"] = type;
                        newRow["pattern_no"] = (int)no;
                        newRow["ext_sys_id"] = (Int16)sysId;
                        newRow["ext_pattern_id"] = patternId;
                        newRow["value"] = pattern;
                        DB.RMPattern.Rows.Add(newRow);
                    }
                }

                foreach (KeyValuePair<int, CtrlPatternManager> pair in n8600msInfo[num].CtrlPatterns)
                {
                    string type = "CTRL";
                    if (pair.Value != null)
                    {
                        int no = pair.Key;
                        // Control patterns always supply their own system and pattern ids. The
                        // system id is stored narrowed to Int16.
                        int sysId = (int)pair.Value.SystemID;
                        int patternId = (int)pair.Value.PatternID;
                        string pattern = converter.GetCtrlPatternValueString(pair.Value);

                        DataRow newRow = DB.RMPattern.NewRow();
                        newRow["system_name"] = SystemName;
                        newRow["id"] = (Int16)num;
                        newRow["pk"] = SystemName + '_' + num.ToString("000") + '_' + type + '_' + no.ToString("000");
                        newRow["type"] = type;
                        newRow["pattern_no"] = (int)no;
                        newRow["ext_sys_id"] = (Int16)sysId;
                        newRow["ext_pattern_id"] = patternId;
                        newRow["value"] = pattern;
                        DB.RMPattern.Rows.Add(newRow);
                    }
                }

                foreach (KeyValuePair<int, DialPattern> pair in n8600msInfo[num].DialPatterns)
                {
                    string type = "DIAL";
                    if (pair.Value != null)
                    {
                        int no = pair.Key;
                        string pattern = converter.GetDialPatternValueString(pair.Value);

                        DataRow newRow = DB.RMPattern.NewRow();
                        newRow["system_name"] = SystemName;
                        newRow["id"] = (Int16)num;
                        newRow["pk"] = SystemName + '_' + num.ToString("000") + '_' + type + '_' + no.ToString("000");
                        newRow["type"] = type;
                        newRow["pattern_no"] = (int)no;
                        // Dial patterns have no external link, so both ids are stored as -1.
                        newRow["ext_sys_id"] = (Int16)(-1);
                        newRow["ext_pattern_id"] = (-1);
                        newRow["value"] = pattern;
                        DB.RMPattern.Rows.Add(newRow);
                    }
                }
            }

        }

        /// <summary>
        /// Set N-8000H200IP eqiupment data to DB
        /// </summary>
        /// <param name="sx200IPInfo"></param>
        /// <param name="sxInfo"></param>
        private void Set200IPDataToDB(ISX200IPManager sx200IPInfo, SXSystems sxInfo)
        {
            // Equipment ids run from 1 to MaxEquipmentSize inclusive. Ids with no 200IP unit, or
            // with no ExtSysInfo row for this system, are skipped.
            for (int e = 1; e <= MaxEquipmentSize; e++)
            {
                SX200IP ex200 = sx200IPInfo.GetFromID(e);
                if (ex200 != null)
                {
                    DataRow[] dr = DB.ExtSysInfo.Select("system_name = '" + SystemName + "'and id = " + e.ToString());
                    if (dr != null && dr.Count() > 0)
                    {
                        DataRow parentItem = dr.ElementAt(0);
                        // The link fields are reset before the search. A unit whose slot info is
                        // null, or is not found in any SX system, therefore ends with an empty
                        // mode and -1 ids.
                        parentItem["mode"] = String.Empty;
                        parentItem["ext_sys_id"] = -1;
                        parentItem["slot_eq_id"] = -1;
                        parentItem["slot_no"] = -1;

                        if (ex200.SlotInfo != null)
                        {
                            // The first SX system, in Systems.Keys order, whose D922Info contains
                            // this slot info supplies the system id and the slot's NumOfAI and
                            // NumOfSlot values.
                            foreach (int key in sxInfo.Systems.Keys)
                            {
                                if (sxInfo.Systems[key].D922Info.Contains(ex200.SlotInfo))
                                {
                                    parentItem["mode"] = "SX";
                                    parentItem["ext_sys_id"] = (Int16)key;
                                    parentItem["slot_eq_id"] = (Int16)ex200.SlotInfo.NumOfAI;
                                    parentItem["slot_no"] = (Int16)ex200.SlotInfo.NumOfSlot;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Make N-8000H SX2000 information file
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="sxInfo"></param>
        public void MakeSX2000InfoFile(string fileName, SXSystems sxInfo)
        {
            // Hands the path and data straight to SX2000Serializer.save; the path is whatever the
            // caller passes, which is a folder when called from MakePI8File.
            SX2000Serializer converter = new SX2000Serializer();
            converter.save(fileName, sxInfo);
        }

        /// <summary>
        /// Read high verion file(.pi8 file)
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool ReadPI8File(string fileName)
        {
            // A null name returns false without touching the DB. Exceptions from opening the file
            // propagate to the caller.
            if (fileName != null)
            {
                System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                if (fs != null)
                {
                    // Copies the whole file into memory in 4096-byte chunks. Read returns 0 only
                    // at end of file, which ends the loop.
                    Byte[] readBuf = new Byte[4096];
                    Int32 mod = 0;
                    MemoryStream _ms = new MemoryStream();

                    while (true)
                    {
                        mod = fs.Read(readBuf, 0, readBuf.Length);
                        if (mod == 0)
                        {
                            break;
                        }
                        _ms.Write(readBuf, 0, mod);
                    }

                    fs.Close();
                    // Writing left the memory stream at its end, so it is rewound so that
                    // SetPI8File starts reading at the header.
                    _ms.Position = 0;
                    bool ret = this.SetPI8File(_ms);
                    _ms.Close();
                    return ret;
                }
            }
            return false;
        }

        /// <summary>
        /// Convert Configuration File(high verion .pi8) Management
        /// </summary>
        /// <param name="readData"></param>
        public bool SetPI8File(MemoryStream readData)
        {
            // The header consumes the first 32 bytes, so the position afterwards is the start of
            // the records.
            PI8Header header = ReadHeader_pi8(readData);

            // A file whose major version byte is 0 is rejected and the DB is left unchanged.
            if (header.MajorVersion != 0)
            {
                bool isFind = false;
                // The start of the records is remembered so that the second pass can read them
                // again from the beginning.
                long pos = readData.Position;
                Byte tag_1, tag_2;
                Byte[] data2 = new Byte[2];
                Int16 dat;
                // The first pass looks only for the system name record and skips every other
                // record by its length. If no such record is found, or a length is bad, isFind
                // stays false and the method returns false.
                while (readData.Position < readData.Length)
                {
                    tag_1 = (Byte)readData.ReadByte();
                    tag_2 = (Byte)readData.ReadByte();
                    readData.Read(data2, 0, 2);
                    // The length is read high byte first as a signed 16-bit value, e.g. 0x01, 0x2C
                    // gives 300. Bytes 0x80, 0x00 give -32768 and stop the scan, as does any
                    // length longer than the bytes left in the stream.
                    dat = (Int16)(data2[0] * 256 + data2[1]);
                    if (dat < 0 || dat > readData.Length - readData.Position)
                    {
                        break;
                    }

                    if (tag_1 == (byte)DBTable.SystemInfo && tag_2 == (byte)DBObj_SystemInfo.system_name)
                    {
                        Byte[] sysName = new Byte[dat];
                        readData.Read(sysName, 0, dat);
                        // The name bytes are decoded as Shift_JIS.
                        string name = System.Text.Encoding.GetEncoding("Shift_JIS").GetString(sysName);
                        isFind = true;

                        DataRow[] dr = DB.SystemInfo.Select();
                        // An empty SystemInfo table accepts the file at once. Otherwise a row with
                        // the same name rejects it. In both cases the first name record ends the
                        // scan.
                        if (dr.Count() == 0)
                        {
                            break;
                        }

                        foreach (DataRow parentItem in dr)
                        {
                            if (parentItem["system_name"].ToString() == name)
                            {
                                isFind = false;
                                break;
                            }
                        }
                        break;
                    }
                    else
                    {
                        readData.Position += dat;
                    }
                }

                // File DataTagーCheck 
                if (isFind == true)
                {
                    //Initialize
                    readData.Position = pos;
                    // The first table byte is peeked and then stepped back over, so the loop reads
                    // it again as its first ans. That first iteration therefore sees ans equal to
                    // keep and does not dispatch an empty group.
                    Byte keep = (Byte)readData.ReadByte();
                    readData.Position -= 1;
                    List<Byte> tagList = new List<Byte>();
                    List<Byte[]> dataList = new List<Byte[]>();

                    // The second pass groups consecutive records by table byte and hands each
                    // group to its handler together with the header versions.
                    while (readData.Position < readData.Length)
                    {
                        Byte ans = (Byte)readData.ReadByte();
                        // A change of table byte closes the current group. A table byte not listed
                        // in the switch has its group dropped without error. If one table's
                        // records appear in two separate runs, its handler is called twice.
                        if (ans != keep)
                        {
                            switch (keep)
                            {
                                case (byte)DBTable.SystemInfo: SetSystemInfo_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                    break;
                                case (byte)DBTable.Paging: SetPaging_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                    break;
                                case (byte)DBTable.BlockingGroup: SetBlockingGroup_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                    break;
                                case (byte)DBTable.BlockingPaging: SetBlockingPaging_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                    break;
                                case (byte)DBTable.AF: SetAF_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                    break;
                                case (byte)DBTable.AFExternalCtrl: SetAFExternalCtrl_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                    break;
                                case (byte)DBTable.AudioMI: SetAudioMI_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                    break;
                                case (byte)DBTable.AudioTrigger: SetAudioTrigger_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                    break;
                                case (byte)DBTable.CO: SetCO_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                    break;
                                case (byte)DBTable.Contact: SetContact_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                    break;
                                case (byte)DBTable.Equipment: SetEquipment_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                    break;
                                case (byte)DBTable.EquipmentPagSetting: SetEquipmentPagSetting_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                    break;
                                case (byte)DBTable.Func: SetFunc_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                    break;
                                case (byte)DBTable.SamplingAdjust: SetSamplingAdjust_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                    break;
                                case (byte)DBTable.ScanMonitorGroup: SetScanMonitorGroup_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                    break;
                                case (byte)DBTable.Station: SetStation_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                    break;
                                case (byte)DBTable.TimeEvent: SetTimeEvent_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                    break;
                                case (byte)DBTable.Transfer: SetTransfer_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                    break;
                                case (byte)DBTable.ExtSysInfo: SetExtSysInfo_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                    break;
                                case (byte)DBTable.RMFuncKey: SetRMFuncKey_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                    break;
                                case (byte)DBTable.RMPattern: SetRMPattern_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                    break;
                            }

                            // The same list objects are reused and cleared right after each call,
                            // so a handler must take what it needs from them during the call.
                            keep = ans;
                            tagList.Clear();
                            dataList.Clear();
                        }
                        //Data res read
                        tag_2 = (Byte)readData.ReadByte();
                        // At end of stream ReadByte returns -1, which becomes 255 when cast to
                        // Byte. A truncated record therefore yields 255, 255, which is 65535 and
                        // casts to Int16 -1, so it fails the check below.
                        data2[0] = (Byte)readData.ReadByte();
                        data2[1] = (Byte)readData.ReadByte();
                        dat = (Int16)(data2[0] * 256 + data2[1]);
                        if (dat < 0 || dat > readData.Length - readData.Position)
                        {
                            // Groups dispatched before this point have already changed the DB, and
                            // the default rows from CheckVerUPDataTable are not added.
                            return false;
                        }
                        Byte[] data = new Byte[dat];
                        readData.Read(data, 0, dat);

                        tagList.Add(tag_2);
                        dataList.Add(data);
                    }

                    // The last group is never closed by a change of table byte inside the loop, so
                    // it is dispatched here.
                    if (tagList.Count > 0)
                    {
                        switch (keep)
                        {
                            case (byte)DBTable.SystemInfo: SetSystemInfo_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                break;
                            case (byte)DBTable.Paging: SetPaging_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                break;
                            case (byte)DBTable.BlockingGroup: SetBlockingGroup_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                break;
                            case (byte)DBTable.BlockingPaging: SetBlockingPaging_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                break;
                            case (byte)DBTable.AF: SetAF_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                break;
                            case (byte)DBTable.AFExternalCtrl: SetAFExternalCtrl_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                break;
                            case (byte)DBTable.AudioMI: SetAudioMI_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                break;
                            case (byte)DBTable.AudioTrigger: SetAudioTrigger_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                break;
                            case (byte)DBTable.CO: SetCO_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                break;
                            case (byte)DBTable.Contact: SetContact_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                break;
                            case (byte)DBTable.Equipment: SetEquipment_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                break;
                            case (byte)DBTable.EquipmentPagSetting: SetEquipmentPagSetting_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                break;
                            case (byte)DBTable.Func: SetFunc_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                break;
                            case (byte)DBTable.SamplingAdjust: SetSamplingAdjust_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                break;
                            case (byte)DBTable.ScanMonitorGroup: SetScanMonitorGroup_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                break;
                            case (byte)DBTable.Station: SetStation_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                break;
                            case (byte)DBTable.TimeEvent: SetTimeEvent_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                break;
                            case (byte)DBTable.Transfer: SetTransfer_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                break;
                            case (byte)DBTable.ExtSysInfo: SetExtSysInfo_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                break;
                            case (byte)DBTable.RMFuncKey: SetRMFuncKey_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                break;
                            case (byte)DBTable.RMPattern: SetRMPattern_pi8(header.MajorVersion, header.MinorVersion, tagList, dataList);
                                break;
                        }
                    }

                    // Default rows are added only after all tables are loaded, so the check sees
                    // the imported Equipment rows.
                    CheckVerUPDataTable();
                    return true;
                }
            }
            return false;
        }

        #region Check Version up data table
        /// <summary>
        /// High version DataTable check
        /// </summary>
        private void CheckVerUPDataTable()
        {
            // Only equipment rows of the current system are checked. Types other than those listed
            // below are left as they are.
            DataRow[] dr = DB.Equipment.Select("system_name ='" + SystemName + "'");
            foreach (DataRow parentItem in dr)
            {
                switch (parentItem["ex_type"].ToString())
                {
                    case "N-8640DS":
                    case "N-8650DS":
                    case "N-8640/50DS":
                        DataRow[] drAT = DB.AudioTrigger.Select("pk = '" + parentItem["pk"].ToString() + "_001'");
                        if (drAT.Count() == 0)
                        {
                            DataTable atTbl = DB.AudioTrigger;
                            DataRow atRow = atTbl.NewRow();
                            atRow["system_name"] = this.SystemName;
                            // The (Int16) unboxing cast requires the equipment id column to hold
                            // Int16.
                            atRow["id"] = (Int16)parentItem["id"];
                            atRow["line_no"] = 1;
                            atRow["pk"] = parentItem["pk"].ToString() + "_001";
                            atRow["is_enable_trigger"] = false;
                            atRow["trigger_mode"] = "CALL";
                            atRow["trigger_eout_id"] = "";
                            atRow["trigger_detect"] = 0;
                            atRow["trigger_duration"] = 5;
                            atRow["trigger_level"] = 5;
                            atRow["trigger_audio_duration"] = 5;
                            atRow["trigger_sensitivity"] = 5;
                            atTbl.Rows.Add(atRow);
                        }
                        break;
                    case "N-8000AF":
                        // Contact rows are added only when the unit has none. A unit that already
                        // has some rows is not topped up to eight.
                        DataRow[] drC = DB.Contact.Select("system_name = '" + this.SystemName + "' and id = " + parentItem["id"].ToString());
                        if (drC.Count() == 0)
                        {
                            // All eight channels get the same output device value, numbered ch 1
                            // to 8 with key suffixes "_001" to "_008".
                            Byte out_device = 1;
                            DataTable cTbl = DB.Contact;
                            for (int i = 0; i < 8; i++)
                            {
                                DataRow cRow = cTbl.NewRow();
                                cRow["system_name"] = this.SystemName;
                                cRow["id"] = (Int16)parentItem["id"];
                                cRow["pk"] = parentItem["pk"].ToString() + '_' + (i + 1).ToString("000");
                                cRow["ch"] = (byte)(i + 1);
                                cRow["ein_mode"] = "NONE";
                                cRow["input_signal_no"] = "";
                                cRow["pag_id"] = -1;
                                cRow["bridge_eout"] = "";
                                cRow["remote_stn"] = "";
                                cRow["remote_dial"] = "";
                                cRow["direct_master"] = "";
                                cRow["direct_stn"] = "";
                                cRow["output_device"] = out_device;
                                cRow["network_surveillance"] = -1;
                                cRow["line_surveillance"] = "";
                                cRow["operation_number"] = 0;
                                cRow["block_gr_no"] = 0;
                                cTbl.Rows.Add(cRow);
                            }
                        }
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Read high verion file(.pi8 file) Header data
        /// </summary>
        /// <param name="readData"></param>
        /// <returns></returns>
        private PI8Header ReadHeader_pi8(MemoryStream readData)
        {
            // The header is laid out as major byte, minor byte, 6 reserve bytes, 19 date bytes and
            // 5 reserve bytes, 32 bytes in all. Reserve1 and Reserve2 must already be arrays of at
            // least 6 and 5 bytes, because Read fills them in place.
            PI8Header header = new PI8Header();

            Byte[] setDate = new Byte[19];

            // Read counts are not checked. On an empty stream ReadByte returns -1, so both
            // versions become 255 and the record loops in SetPI8File do not run.
            header.MajorVersion = (Byte)readData.ReadByte();
            header.MinorVersion = (Byte)readData.ReadByte();
            readData.Read(header.Reserve1, 0, 6);
            readData.Read(setDate, 0, 19);
            readData.Read(header.Reserve2, 0, 5);

            // All 19 date bytes are decoded as UTF-8 as they are, so any padding bytes remain in
            // the string.
            header.Date = System.Text.Encoding.UTF8.GetString(setDate);

            return header;
        }
    }
}

/*
 * Parses a byte image of device settings into public properties: system name and network settings,
 * per-unit input channel names and event modes, AI slot flags, zone and control patterns, and page
 * and BGM pattern name tables. The constructor first builds fixed-size, 1-based tables, stores the
 * data, then runs Analyze once, so all results are ready when construction returns. Analyze has
 * PreCheck unescape the buffer, then scans it for 0xFE-framed records and hands each complete one
 * to AnalyzeCommand. AnalyzeCommand routes by category to handlers that update entries in the
 * prebuilt tables or append to the lists. Any exception ends the scan silently and keeps whatever
 * earlier records already set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace ConfigurationSoft.Systems.SX2000
{
    public class SX2000SettingAnalyzer
    {
        /// <summary>
        /// These stay empty strings unless a matching system-info record is parsed.
        /// </summary>
        public string SystemName { get; private set; }
        public string IPAddress { get; private set; }
        public string SubnetMask { get; private set; }
        public string DefaultGateway { get; private set; }
        /// <summary>
        /// Keeps 80 unless a network-settings record of at least 14 bytes supplies a port.
        /// </summary>
        public int Port { get; private set; }

        /// <summary>
        /// Outer key is an AI unit 1..8 and inner key a slot 1..4. A slot becomes true only when a
        /// slot-type record reports type byte 3 for it, and nothing in this class sets it back to
        /// false.
        /// </summary>
        public SortedList<int, SortedList<int, bool>> IsD922 { get; private set; }
        /// <summary>
        /// Eight SM input channels keyed 1..8, with no unit level. The AI, AO and CI tables below
        /// are keyed first by unit, then by channel. Every entry exists from construction, so
        /// handlers only update them.
        /// </summary>
        public SortedList<int, CInputInfo> SMCInInfo { get; private set; }
        public SortedList<int, SortedList<int, CInputInfo>> AICInInfo { get; private set; }
        public SortedList<int, SortedList<int, CInputInfo>> AOCInInfo { get; private set; }
        public SortedList<int, SortedList<int, CInputInfo>> CICInInfo { get; private set; }
        /// <summary>
        /// Filled only by zone-pattern records that select at least one zone, in file order.
        /// </summary>
        public List<SXZonePattern> ZonePattern { get; private set; }
        /// <summary>
        /// One manager per distinct pattern id. SetCtrlPattern reuses an existing entry, so several
        /// records for the same id merge into it.
        /// </summary>
        public List<CtrlPatternManager> CtrlPattern { get; private set; }
        /// <summary>
        /// Keyed by pattern id. The first name seen for an id is kept.
        /// </summary>
        public SortedList<int, string> GBCastPatternName { get; private set; }
        public SortedList<int, string> BGMPatternName { get; private set; }

        private byte[] _fileData;

        /// <summary>
        /// All tables are built before Analyze runs. The handlers index into them by unit and
        /// channel, and a missing key throws, which ends the parse. Null data leaves every property
        /// at these defaults.
        /// </summary>
        public SX2000SettingAnalyzer(byte[] data)
        {
            this.SystemName = string.Empty;
            this.IPAddress = string.Empty;
            this.SubnetMask = string.Empty;
            this.DefaultGateway = string.Empty;
            this.Port = 80;
            this.IsD922 = new SortedList<int, SortedList<int, bool>>();
            this.SMCInInfo = new SortedList<int, CInputInfo>();
            this.AICInInfo = new SortedList<int, SortedList<int, CInputInfo>>();
            this.AOCInInfo = new SortedList<int, SortedList<int, CInputInfo>>();
            this.CICInInfo = new SortedList<int, SortedList<int, CInputInfo>>();
            this.ZonePattern = new List<SXZonePattern>();
            this.CtrlPattern = new List<CtrlPatternManager>();
            this.GBCastPatternName = new SortedList<int, string>();
            this.BGMPatternName = new SortedList<int, string>();

            //リストの初期化
            for (int i = 0; i < 32; i++)
            {
                // Units are 1-based: i = 0..7 gives AI units 1..8, each with D922 flags for slots
                // 1..4 starting false.
                if (i < 8)
                {
                    SortedList<int, bool> sl = new SortedList<int, bool>();
                    for (int j = 0; j < 4; j++)
                    {
                        sl.Add(j + 1, false);
                    }
                    this.IsD922.Add(i + 1, sl);

                    this.AICInInfo.Add(i + 1, new SortedList<int, CInputInfo>());
                }

                // Every i in the 0..31 loop qualifies here, giving AO and CI units 1..32.
                if (i < 32)
                {
                    this.AOCInInfo.Add(i + 1, new SortedList<int, CInputInfo>());
                    this.CICInInfo.Add(i + 1, new SortedList<int, CInputInfo>());
                }


                // The inner loop j = 0..31 fills channels per table. SM gets channels 1..8 only
                // once (when i = 0), AI gets channels 1..16, AO channels 1..8 and CI channels
                // 1..32, each with a fresh CInputInfo.
                for (int j = 0; j < 32; j++)
                {
                    if (i < 1 && j < 8)
                    {
                        this.SMCInInfo.Add(j + 1, new CInputInfo());
                    }

                    if (i < 8 && j < 16)
                    {
                        this.AICInInfo[i + 1].Add(j + 1, new CInputInfo());
                    }

                    if (i < 32 && j < 8)
                    {
                        this.AOCInInfo[i + 1].Add(j + 1, new CInputInfo());
                    }

                    if (i < 32 && j < 32)
                    {
                        this.CICInInfo[i + 1].Add(j + 1, new CInputInfo());
                    }
                }
            }


            // The buffer is kept so PreCheck can replace it with its unescaped copy before Analyze
            // scans it.
            this._fileData = data;
            //解析開始
            this.Analyze();
        }

        /// <summary>
        /// Scans for records laid out as 0xFE, two unchecked format bytes, a two-byte size, three
        /// command bytes, size - 3 content bytes, two skipped bytes and a closing 0xFE. Only
        /// records whose closing byte is 0xFE are dispatched. Other records are dropped, and the
        /// search resumes after the byte where the closing 0xFE was expected.
        /// </summary>
        private void Analyze()
        {
            if (this._fileData != null)
            {
                //エスケープされたデータを復元
                this.PreCheck();

                // Any exception, such as a size field that runs past the end of the buffer or a
                // handler meeting an unknown unit, ends the whole scan here with no error
                // reported. Values set by earlier records stay in place.
                try
                {

                    // The body also advances i as it consumes the header and content, so the loop
                    // increment only steps past the last byte read.
                    for (int i = 0; i < this._fileData.Length; i++)
                    {
                        //コマンドの開始を検出
                        if (this._fileData[i] == 0xfe)
                        {
                            //コマンドフォーマット(チェックしない)
                            byte format1 = this._fileData[i + 1];
                            byte format2 = this._fileData[i + 2];
                            //サイズ
                            int size = (this._fileData[i + 3] ^ 0x80) * 256;
                            // The high size byte has bit 7 flipped before use. For example, bytes
                            // 0x80 0x28 give (0x80 ^ 0x80) * 256 + 0x28 = 40, so the record
                            // carries 40 - 3 = 37 content bytes after the three command bytes.
                            size += this._fileData[i + 4];
                            //コマンド
                            int command1 = this._fileData[i + 5];
                            int command2 = this._fileData[i + 6];
                            int command3 = this._fileData[i + 7];
                            // Skips the start byte and the seven header bytes, so i points at the
                            // first content byte.
                            i += 8;

                            // Stays null when size is 3 or less. A handler that then reads content
                            // throws, which ends the scan through the catch below.
                            byte[] content = null;
                            //メッセージサイズ分取得
                            if (size > 3)
                            {
                                int j = 0;
                                content = new byte[size - 3];
                                for (j = 0; j < (size - 3); j++)
                                {
                                    content[j] = this._fileData[i];
                                    i++;
                                }
                            }

                            // The two bytes after the content are passed over unchecked, leaving i
                            // on the expected closing 0xFE. The for loop's increment then moves
                            // past it before looking for the next start byte.
                            i += 2;
                            if (this._fileData[i] == 0xfe)    //終端を検出
                            {
                                this.AnalyzeCommand(command1, command2, command3, content);
                            }
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// エスケープされたデータ(0xFD)を元に戻す
        /// </summary>
        private void PreCheck()
        {
            // Undoes escaping: 0xFD 0xDE becomes 0xFE, and 0xFD 0xDD becomes 0xFD. A 0xFD followed
            // by any other byte is copied through as both bytes. For example, FD DE 01 FD 22 turns
            // into FE 01 FD 22.
            try
            {
                if (this._fileData != null)
                {
                    MemoryStream ms = new MemoryStream();

                    for (int i = 0; i < this._fileData.Length; i++)
                    {
                        if (this._fileData[i] == 0xfd)
                        {
                            // The escape consumes the next byte too. A 0xFD as the very last byte
                            // reads past the end; the catch swallows that, and _fileData keeps its
                            // escaped form because it is only replaced after the loop.
                            i++;
                            byte chk = this._fileData[i];
                            if (chk == 0xde)
                            {
                                ms.WriteByte(0xfe);
                            }
                            else if (chk == 0xdd)
                            {
                                ms.WriteByte(0xfd);
                            }
                            else
                            {
                                ms.WriteByte(0xfd);
                                ms.WriteByte(chk);
                            }
                        }
                        else
                        {
                            ms.WriteByte(this._fileData[i]);
                        }
                    }

                    // The result is copied into a new array, so Analyze indexes the shorter
                    // unescaped buffer rather than the array passed to the constructor.
                    this._fileData = new byte[ms.Length];
                    ms.Position = 0;

                    for (int i = 0; i < ms.Length; i++)
                    {
                        this._fileData[i] = (byte)ms.ReadByte();
                    }
                    ms.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Routes by the first command byte, whose values follow CATEGORY_CODE order (0 system, 1
        /// structure, 2 event, 3 pattern, 4 priority, 5 surveillance). Other categories, including
        /// HISTORYINFO and REQUESTINFO, match no case and are dropped. The priority and
        /// surveillance handlers have empty bodies, so those records change nothing.
        /// </summary>
        private void AnalyzeCommand(int command1, int command2, int command3, byte[] content)
        {
            switch (command1)
            {
                case (int)CATEGORY_CODE.SYSTEMINFO://システム情報
                    this.AnalyzeSystemInfoCommand(command2, command3, content);
                    break;
                case (int)CATEGORY_CODE.STRUCTINFO://構成情報
                    this.AnalyzeStructInfoCommand(command2, command3, content);
                    break;
                case (int)CATEGORY_CODE.EVENTINFO://イベント情報
                    this.AnalyzeEventInfoCommand(command2, command3, content);
                    break;
                case (int)CATEGORY_CODE.PATTERNINFO://パターン情報
                    this.AnalyzePatternInfoCommand(command2, command3, content);
                    break;
                case (int)CATEGORY_CODE.PRIORITYINFO://優先順位情報
                    this.AnalyzePriorityInfoCommand(command2, command3, content);
                    break;
                case (int)CATEGORY_CODE.SURVEILINFO://監視情報
                    this.AnalyzeSurveilInfoCommand(command2, command3, content);
                    break;
            }
        }

        /// <summary>
        /// カテゴリー番号が0(システム情報)のコマンドを解析
        /// </summary>
        /// <param name="command2"></param>
        /// <param name="content"></param>
        private void AnalyzeSystemInfoCommand(int command2, int command3, byte[] content)
        {
            // Only command2 = 0 is handled. Within it, command3 selects name (0), version (1),
            // network settings (2) or time (3), and only name and network settings change state.
            switch (command2)
            {
                case (int)COMMAND_CODE.SYSTEMINFO:
                    switch (command3)
                    {
                        case (int)SYSTEMINFO_CODE.SYSTEMNAME://システム名
                            // The name bytes are decoded as Shift-JIS, and the trailing NUL
                            // padding is removed on the next line.
                            this.SystemName = Encoding.GetEncoding("Shift-JIS").GetString(content);
                            this.SystemName = this.TrimEndCharactor(this.SystemName);
                            break;
                        case (int)SYSTEMINFO_CODE.VERSION://バージョン(未使用)
                            break;
                        case (int)SYSTEMINFO_CODE.COMSET://通信設定
                            // Network record layout: bytes 0-3 are the IP address, 4-7 the subnet
                            // mask and 8-11 the default gateway, each written as dotted decimal,
                            // followed by a big-endian port in bytes 12-13. Shorter content leaves
                            // all four values unchanged.
                            if (content.Length >= 14)
                            {
                                this.IPAddress = content[0].ToString() + "." +
                                             content[1].ToString() + "." +
                                             content[2].ToString() + "." +
                                             content[3].ToString();
                                this.SubnetMask = content[4].ToString() + "." +
                                              content[5].ToString() + "." +
                                              content[6].ToString() + "." +
                                              content[7].ToString();
                                this.DefaultGateway = content[8].ToString() + "." +
                                                  content[9].ToString() + "." +
                                                  content[10].ToString() + "." +
                                                  content[11].ToString();
                                // Example: bytes 0x1F 0x90 give 31 * 256 + 144 = 8080.
                                this.Port = content[12] * 256 + content[13];
                            }
                            break;
                        case (int)SYSTEMINFO_CODE.TIMESET://時刻設定(未使用)
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// カテゴリー番号が1(構成情報)のコマンドを解析
        /// </summary>
        /// <param name="command2"></param>
        /// <param name="content"></param>
        private void AnalyzeStructInfoCommand(int command2, int command3, byte[] content)
        {
            // command2 picks the unit type (1 SM, 2 AI, 3 AO, 5 CI, in COMMAND_CODE order) and
            // command3 picks the setting. Input-name records go to AddCInData, and AI slot-type
            // records update IsD922. Every other combination is ignored.
            switch (command2)
            {
                case (int)COMMAND_CODE.SMUNITSET:
                    if (command3 == (int)SMUNITSET_CODE.SMCINNAME)
                    {
                        //SM入力情報の追加
                        this.AddCInData(MODEL.SM, content);
                    }
                    break;
                case (int)COMMAND_CODE.AIUNITSET:
                    switch (command3)
                    {
                        case (int)AIUNITSET_CODE.AISLOTTYPE:
                            // Slot-type layout: byte 0 is the AI unit, byte 1 the slot, and type
                            // bytes start at byte 2.
                            byte unitAI = content[0];
                            byte slotAI = content[1];
                            // Slot 0xFF means the record covers all four slots, with types in
                            // bytes 2-5 for slots 1-4. Any other slot value carries one type byte
                            // at byte 2.
                            if (slotAI == 0xff)
                            {
                                //全スロットD922の検出
                                for (int i = 0; i < 4; i++)
                                {
                                    if (content[i + 2] == 0x3)
                                    {
                                        this.IsD922[unitAI][i + 1] = true;
                                    }
                                }
                            }
                            else
                            {//1スロットのみ検出
                                if (content[2] == 0x3)
                                {
                                    // A unit outside 1..8 or a slot outside 1..4 has no key, so
                                    // the indexer throws and the scan ends. Flags are only ever
                                    // set to true here.
                                    this.IsD922[unitAI][slotAI] = true;
                                }
                            }
                            break;
                        case (int)AIUNITSET_CODE.AICINNAME:
                            this.AddCInData(MODEL.AI, content);
                            break;
                    }
                    break;
                case (int)COMMAND_CODE.AOUNITSET:
                    if (command3 == (int)AOUNITSET_CODE.AOCINNAME)
                    {
                        this.AddCInData(MODEL.AO, content);
                    }
                    break;
                case (int)COMMAND_CODE.CIUNITSET:
                    if (command3 == (int)CIUNITSET_CODE.CIINPUTNAME)
                    {
                        this.AddCInData(MODEL.CICO, content);
                    }
                    break;
            }
        }

        /// <summary>
        /// カテゴリー番号が2(イベント情報)のコマンドを解析
        /// </summary>
        /// <param name="command2"></param>
        /// <param name="command3"></param>
        /// <param name="content"></param>
        private void AnalyzeEventInfoCommand(int command2, int command3, byte[] content)
        {
            int unit = -1;
            int ch = -1;
            int kind = -1;
            int ptn = -1;
            int cOutPtn = -1;
            // Only input-event records are parsed. Byte 0 is the unit; for CI one more byte
            // follows it, so entries start at byte 2 instead of 1. The entry count is fixed per
            // unit type (SM 8, AI 16, AO 8, CI 32) rather than taken from the content length.
            if (command3 == (int)EVENTSET_CODE.CINEVENT)
            {
                unit = content[0];
                int index = 1;
                int count = 0;
                SortedList<int, CInputInfo> sl = null;

                switch (command2)
                {
                    // SM has a single table, so the unit byte is read but not used for the lookup.
                    case (int)COMMAND_CODE.SMUNITSET:
                        sl = this.SMCInInfo;
                        count = 8;
                        break;
                    case (int)COMMAND_CODE.AIUNITSET:
                        // A unit with no table leaves sl null, and the whole record is skipped.
                        if (this.AICInInfo.Keys.Contains(unit))
                        {
                            sl = this.AICInInfo[unit];
                            count = 16;
                        }
                        break;
                    case (int)COMMAND_CODE.AOUNITSET:
                        if (this.AOCInInfo.Keys.Contains(unit))
                        {
                            sl = this.AOCInInfo[unit];
                            count = 8;
                        }
                        break;
                    case (int)COMMAND_CODE.CIUNITSET:
                        if (this.CICInInfo.Keys.Contains(unit))
                        {
                            sl = this.CICInInfo[unit];
                            count = 32;
                            index += 1;
                        }
                        break;
                }

                if (sl != null)
                {
                    for (int i = 0; i < count; i++)
                    {
                        // Each entry is six bytes: channel, kind, a big-endian pattern number and
                        // a big-endian output pattern number. Content shorter than the fixed
                        // number of entries makes these reads throw and ends the scan.
                        ch = content[index + 0];
                        kind = content[index + 1];
                        // Example: the entry 03 01 00 05 00 00 gives channel 3, kind 1, pattern 5
                        // and output pattern 0, so channel 3 becomes GBCAST with pattern 5.
                        ptn = content[index + 2] * 256 + content[index + 3];
                        cOutPtn = content[index + 4] * 256 + content[index + 5];
                        index += 6;
                        // Channels outside the table are skipped without error.
                        if (sl.Keys.Contains(ch))
                        {
                            if (kind == 1)
                            {
                                // Kind 1 takes effect only when one of the two pattern numbers is
                                // non-zero, so an all-zero entry leaves the channel as it was.
                                // Kind 2 always sets BGM, and any other kind is ignored.
                                if (ptn > 0 || cOutPtn > 0)
                                {
                                    sl[ch].Mode = CIN_MODE.GBCAST;
                                    sl[ch].PatternNo = ptn;
                                    sl[ch].COutPatternNo = cOutPtn;
                                }
                            }
                            else if (kind == 2)
                            {
                                sl[ch].Mode = CIN_MODE.BGM;
                                sl[ch].PatternNo = ptn;
                                sl[ch].COutPatternNo = cOutPtn;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// カテゴリー番号が3(パターン情報)のコマンドを解析
        /// </summary>
        /// <param name="command2"></param>
        /// <param name="command3"></param>
        /// <param name="content"></param>
        private void AnalyzePatternInfoCommand(int command2, int command3, byte[] content)
        {
            // Only command2 = 8 (PAGEPATTERNSET) is handled. command3 picks page (0), BGM (1),
            // control (4) or zone (6) patterns, following PATTERN_CODE order.
            if (command2 == (int)COMMAND_CODE.PAGEPATTERNSET)
            {
                int id = 0;
                string name = string.Empty;
                if (command3 == (int)PATTERN_CODE.CTRLPTN)
                {
                    this.SetCtrlPattern(content);
                }
                else if (command3 == (int)PATTERN_CODE.ZONEPTN)
                {
                    // Zone record layout: a big-endian id in bytes 0-1, a 34-byte Shift-JIS name
                    // in bytes 2-35 and a zone bitmap from byte 36. Content under 36 bytes makes
                    // GetString throw and ends the scan.
                    id = content[0] * 256 + content[1];
                    name = Encoding.GetEncoding("Shift-JIS").GetString(content, 2, 34);
                    name = this.TrimEndCharactor(name);
                    SXZonePattern pat = new SXZonePattern(id, name);
                    int count = 32;
                    int ch = 1;
                    // At most 32 bitmap bytes (zones 1..256) are read, and fewer when the content
                    // is shorter.
                    if (count > (content.Length - 36))
                    {
                        count = content.Length - 36;
                    }


                    for (int i = 0; i < count; i++)
                    {
                        // Bits are read low bit first, and zone numbers carry on across bytes. For
                        // example, byte 36 = 0x05 selects zones 1 and 3, and bit 0 of byte 37 is
                        // zone 9.
                        int bit = content[i + 36];
                        for (int j = 0; j < 8; j++)
                        {
                            if (bit % 2 == 1)
                            {
                                pat.AddZone(ch);
                            }
                            bit /= 2;
                            ch++;
                        }
                    }

                    // A pattern with no selected zone is dropped. Every other record appends a new
                    // entry.
                    if (pat.SelectedZone.Count > 0)
                    {
                        this.ZonePattern.Add(pat);
                    }
                }
                else if (command3 == (int)PATTERN_CODE.PAGEPTN)
                {
                    id = content[0] * 256 + content[1];
                    name = Encoding.GetEncoding("Shift-JIS").GetString(content, 2, 34);
                    name = this.TrimEndCharactor(name);
                    // Page names use the same id and name layout as zone records. A repeated id
                    // keeps the first name.
                    if (!this.GBCastPatternName.Keys.Contains(id))
                    {
                        this.GBCastPatternName.Add(id, name);
                    }
                }
                else if (command3 == (int)PATTERN_CODE.BGMPTN)
                {
                    id = content[0] * 256 + content[1];
                    name = Encoding.GetEncoding("Shift-JIS").GetString(content, 2, 34);
                    name = this.TrimEndCharactor(name);
                    // BGM names follow the same first-name-wins rule as page names.
                    if (!this.BGMPatternName.Keys.Contains(id))
                    {
                        this.BGMPatternName.Add(id, name);
                    }
                }
            }
        }

        /// <summary>
        /// カテゴリー番号が4(優先順位情報)のコマンドを解析
        /// </summary>
        /// <param name="command2"></param>
        /// <param name="command3"></param>
        /// <param name="content"></param>
        private void AnalyzePriorityInfoCommand(int command2, int command3, byte[] content)
        {
        }

        /// <summary>
        /// カテゴリー番号が5(監視情報)のコマンドを解析
        /// </summary>
        /// <param name="command2"></param>
        /// <param name="command3"></param>
        /// <param name="content"></param>
        private void AnalyzeSurveilInfoCommand(int command2, int command3, byte[] content)
        {
        }

        /// <summary>
        /// 文字列の後ろの"\0"を削除
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string TrimEndCharactor(string value)
        {
            // Removes trailing NUL characters one at a time. "AB" followed by two NULs becomes
            // "AB", an all-NUL string becomes empty, and any NULs before the last non-NUL
            // character are kept.
            for (; value.Length > 0 && value.Substring(value.Length - 1) == "\0"; value = value.Substring(0, value.Length - 1))
            {
            }

            return value;
        }

        /// <summary>
        /// 入力情報を作成
        /// </summary>
        /// <param name="model"></param>
        /// <param name="content"></param>
        private void AddCInData(MODEL model, byte[] content)
        {
            // Byte 0 is the unit number. SM ignores it because its table has no unit level.
            int unit = content[0];
            int ch;
            int index = 1;
            // CI records carry one extra byte before the channel, so the channel is at byte 2
            // instead of byte 1.
            if (model == MODEL.CICO)
            {
                index = 2;
            }
            ch = content[index];

            string name;
            // Channel 255 means names for every channel of the unit follow back to back, 34 bytes
            // each, starting right after the channel byte. For AI the names start at bytes 2, 36,
            // 70 and so on for 16 channels; for CI they start at 3, 37, 71 for 32 channels.
            if (ch == 255)
            {
                int count = 0;
                switch (model)
                {
                    case MODEL.SM:
                    case MODEL.AO:
                        count = 8;
                        break;
                    case MODEL.AI:
                        count = 16;
                        break;
                    case MODEL.CICO:
                        count = 32;
                        break;
                }

                for (int i = 0; i < count; i++)
                {
                    // Content too short for the full count throws here and ends the scan, after
                    // the earlier channels have already been named.
                    name = Encoding.GetEncoding("Shift-JIS").GetString(content, index + 1 + (34 * i), 34);
                    name = this.TrimEndCharactor(name);

                    switch (model)
                    {
                        case MODEL.SM:
                            // The counts above equal the channel counts built in the constructor,
                            // so every channel key exists for a known unit. An unknown AI, AO or
                            // CI unit still throws.
                            this.SMCInInfo[i + 1].Name = name;
                            break;
                        case MODEL.AI:
                            this.AICInInfo[unit][i + 1].Name = name;
                            break;
                        case MODEL.AO:
                            this.AOCInInfo[unit][i + 1].Name = name;
                            break;
                        case MODEL.CICO:
                            this.CICInInfo[unit][i + 1].Name = name;
                            break;
                    }
                }
            }
            else
            {
                // The single-channel name is read from the byte right after the channel byte. An
                // unknown unit or channel key throws and ends the parse.
                name = Encoding.GetEncoding("Shift-JIS").GetString(content, index + 1, 34);
                name = this.TrimEndCharactor(name);

                switch (model)
                {
                    case MODEL.SM:
                        this.SMCInInfo[ch].Name = name;
                        break;
                    case MODEL.AI:
                        this.AICInInfo[unit][ch].Name = name;
                        break;
                    case MODEL.AO:
                        this.AOCInInfo[unit][ch].Name = name;
                        break;
                    case MODEL.CICO:
                        this.CICInInfo[unit][ch].Name = name;
                        break;
                }
            }
        }

        /// <summary>
        /// 一斉制御パターンの設定
        /// </summary>
        /// <param name="content"></param>
        private void SetCtrlPattern(byte[] content)
        {
            CtrlPatternManager pattern = null;

            // The pattern id is big-endian in bytes 0-1. Records with the same id merge into one
            // manager, either found by the linear search below or created and appended.
            int id = content[0] * 256 + content[1];

            string name = string.Empty;

            //検索
            foreach (CtrlPatternManager cp in this.CtrlPattern)
            {
                if (cp.PatternID == id)
                {
                    pattern = cp;
                    break;
                }
            }

            // A manager is created and listed even when the data-type byte below is not one that
            // is handled.
            if (pattern == null)
            {
                pattern = new CtrlPatternManager();
                pattern.PatternID = id;
                this.CtrlPattern.Add(pattern);
            }

            int bit;

            int index = 3;

            // Byte 2 selects the data type, following PTNDATATYPE_CODE order: 0 name, 1 SM, 2 AI,
            // 3 AO, 5 CO. RM (4) and later types store nothing. Each bitmap case writes both true
            // and false, so a later record for the same id and type overwrites the earlier flags.
            switch (content[2])
            {
                // The name is 34 Shift-JIS bytes starting right after the type byte.
                case 0://名前
                    name = Encoding.GetEncoding("Shift-JIS").GetString(content, 3, 34);
                    name = this.TrimEndCharactor(name);
                    pattern.PatternName = name;
                    break;
                case 1://SM,
                    // One byte covers SM channels 1..8 of unit 1, low bit first. For example, 0x81
                    // sets channels 1 and 8 on and the rest off.
                    bit = content[3];
                    for (int i = 0; i < 8; i++)
                    {
                        if (bit % 2 == 1)
                        {
                            pattern.Set(MODEL.SM, 1, i + 1, true);
                        }
                        else
                        {
                            pattern.Set(MODEL.SM, 1, i + 1, false);
                        }
                        bit = bit / 2;
                    }
                    break;
                case 2://AI
                    // AI covers eight units at two bytes each from byte 3. The first byte holds
                    // channels 1..8 and the second channels 9..16, both low bit first. For unit 1,
                    // bytes 0x01 0x80 set channels 1 and 16 on and the rest off.
                    for (int i = 0; i < 8; i++)
                    {
                        bit = content[index++];
                        int bit2 = content[index++];
                        for (int j = 0; j < 8; j++)
                        {
                            if (bit % 2 == 1)
                            {
                                pattern.Set(MODEL.AI, i + 1, j + 1, true);
                            }
                            else
                            {
                                pattern.Set(MODEL.AI, i + 1, j + 1, false);
                            }

                            if (bit2 % 2 == 1)
                            {
                                pattern.Set(MODEL.AI, i + 1, j + 1 + 8, true);
                            }
                            else
                            {
                                pattern.Set(MODEL.AI, i + 1, j + 1 + 8, false);
                            }

                            bit = bit / 2;
                            bit2 = bit2 / 2;
                        }
                    }
                    break;
                case 3://AO
                    // AO covers 32 units at one byte each from byte 3, with channels 1..8 per
                    // unit.
                    for (int i = 0; i < 32; i++)
                    {
                        bit = content[index++];
                        for (int j = 0; j < 8; j++)
                        {
                            if (bit % 2 == 1)
                            {
                                pattern.Set(MODEL.AO, i + 1, j + 1, true);
                            }
                            else
                            {
                                pattern.Set(MODEL.AO, i + 1, j + 1, false);
                            }

                            bit = bit / 2;
                        }
                    }
                    break;
                case 5://CO
                    // CO reads seven-byte entries from byte 3 while a whole entry fits (the
                    // entry's last byte, index + 6, must lie inside the content). Byte 1 of an
                    // entry is the unit number, and bytes 3-6 are bitmaps for channels 1-8, 9-16,
                    // 17-24 and 25-32. Bytes 0 and 2 are not read.
                    while (index + 6 < content.Length)
                    {
                        int co = content[index + 1];
                        bit = content[index + 3];
                        int bit2 = content[index + 4];
                        int bit3 = content[index + 5];
                        int bit4 = content[index + 6];
                        for (int j = 0; j < 8; j++)
                        {
                            if (bit % 2 == 1)
                            {
                                pattern.Set(MODEL.CICO, co, j + 1, true);
                            }
                            else
                            {
                                pattern.Set(MODEL.CICO, co, j + 1, false);
                            }

                            if (bit2 % 2 == 1)
                            {
                                pattern.Set(MODEL.CICO, co, j + 1 + 8, true);
                            }
                            else
                            {
                                pattern.Set(MODEL.CICO, co, j + 1 + 8, false);
                            }

                            if (bit3 % 2 == 1)
                            {
                                pattern.Set(MODEL.CICO, co, j + 1 + 16, true);
                            }
                            else
                            {
                                pattern.Set(MODEL.CICO, co, j + 1 + 16, false);
                            }

                            if (bit4 % 2 == 1)
                            {
                                pattern.Set(MODEL.CICO, co, j + 1 + 24, true);
                            }
                            else
                            {
                                pattern.Set(MODEL.CICO, co, j + 1 + 24, false);
                            }

                            bit = bit / 2;
                            bit2 = bit2 / 2;
                            bit3 = bit3 / 2;
                            bit4 = bit4 / 2;
                        }
                        index += 7;
                    }
                    break;
            }
        }

        /// <summary>
        /// Values come from member order starting at 0 and are compared with the second command
        /// byte, so inserting or reordering members changes which records match.
        /// </summary>
        private enum COMMAND_CODE
        {
            SYSTEMINFO,
            SMUNITSET,
            AIUNITSET,
            AOUNITSET,
            RMUNITSET,
            CIUNITSET,
            COUNITSET,
            SPUNITSET,
            PAGEPATTERNSET,
            EMERPATTERNSET,
            SURVEILLANCEPATTERNSET,
            HISTORYINFO,

            COMMAND_MAX
        }

        /// <summary>
        /// By position, AISLOTTYPE is 1 and AICINNAME is 9; these are the two values matched for AI
        /// units.
        /// </summary>
        private enum AIUNITSET_CODE
        {
            AIUNITCNT,//AIユニット数
            AISLOTTYPE,//AIスロットの種類(D922)
            AINAME,//ユニット名称
            AICLASS,//ネットワークアドレス
            AICHNAME,//各チャンネル名称
            AICHSRCCLASS,//各チャンネル信号種別
            AICHINITGAIN,//各チャンネル初期ゲイン
            AICHFIFO,
            AICHCLASS,
            AICINNAME,//各チャンネル入力名称
            AICOUTNAME,
            AIFKEYNAME,
            AICHKEYNAME,
            AISLOTPARAM,//AIスロットパラメータ


            AIUNITSET_MAX
        }

        /// <summary>
        /// DUMMY1 holds value 1, so AOCINNAME lands on 9, the value matched for AO input names.
        /// </summary>
        private enum AOUNITSET_CODE
        {
            AOUNITCNT,//AOユニット数
            DUMMY1,
            AONAME,//ユニット名称
            AOCLASS,//ネットワークアドレス
            AOZONENAME,//ゾーン名称
            AOCHCLASS,//ゾーン内各チャンネルネットワークアドレス
            AOZONEINITVOL,//ゾーン初期音量
            AOZONEBGMOFFSET,//ゾーンBGMオフセット
            AOAMPTYPE,//Dタイプ機能
            AOCINNAME,//各ゾーンの外部入力名称
            AOCOUTNAME,//各ゾーン出力状態名称
            AOFKEYNAME,
            AOCHKEYNAME,
            AOLOCALINPUT,//ローカル入力機能設定
            AOATT,//電圧低下設定値
            AOEL,//スピーカ増設設定値

            AOUNITSET_MAX
        }

        /// <summary>
        /// Values 0..5 select the handlers in AnalyzeCommand. HISTORYINFO (6) and REQUESTINFO (7)
        /// have no case there.
        /// </summary>
        private enum CATEGORY_CODE
        {
            SYSTEMINFO,//システム情報
            STRUCTINFO,//構成情報
            EVENTINFO,//イベント情報
            PATTERNINFO,//パターン情報
            PRIORITYINFO,//優先順位情報
            SURVEILINFO,//監視情報
            HISTORYINFO,//履歴情報
            REQUESTINFO,//要求情報

            CATEGORY_MAX
        }

        /// <summary>
        /// The DUMMY members pad CIINPUTNAME to 9, the value matched for CI input names.
        /// </summary>
        private enum CIUNITSET_CODE
        {
            CINAME,//名称
            DUMMY1,
            DUMMY2,
            DUMMY3,
            DUMMY4,
            DUMMY5,
            DUMMY6,
            DUMMY7,
            DUMMY8,
            CIINPUTNAME,

            CIUNITSET_MAX
        }

        private enum COUNITSET_CODE
        {
            CONAME,//名称
            DUMMY1,
            DUMMY2,
            DUMMY3,
            DUMMY4,
            DUMMY5,
            DUMMY6,
            DUMMY7,
            DUMMY8,
            DUMMY9,
            COOUTPUTNAME,

            COUNITSET_MAX
        }

        private enum EMERPATTERN_CODE
        {
            SEQPTN,//シーケンスパターン
            ZONEPTN,//ゾーンパターン

            EMERPATTERN_MAX
        }

        /// <summary>
        /// CINEVENT is 3 by position and is the only event code parsed.
        /// </summary>
        private enum EVENTSET_CODE
        {
            DUMMY0,
            RMKEY,
            SWEVENT,
            CINEVENT,
            AOLOCAL,

            EVENTSET_MAX
        }

        //パターン情報
        private enum PATTERN_CODE
        {
            /// <summary>
            /// By position, PAGEPTN is 0, BGMPTN 1, CTRLPTN 4 and ZONEPTN 6; these are the codes
            /// handled.
            /// </summary>
            PAGEPTN,
            BGMPTN,
            VOLPULPTN,
            VOLLVLPTN,
            CTRLPTN,
            RMZONEPTN,
            ZONEPTN,

            PATTERN_MAX
        }

        private enum PTNAIAOTYPE_CODE
        {
            AI,
            AO,

            PTNAIAOTYPE_MAX
        }

        /// <summary>
        /// Member order matches the literal case values in SetCtrlPattern's switch on byte 2
        /// (PTNNAME 0, SM 1, AI 2, AO 3, CO 5). That switch does not refer to this enum, so editing
        /// it leaves parsing unchanged.
        /// </summary>
        private enum PTNDATATYPE_CODE
        {
            PTNNAME,
            SM,
            AI,
            AO,
            RM,
            CO,
            AMP,
            SPLINE,
            SYSOUTSURV,
            OUTPUTSURV,
            SYSFAILURE,

            PTNDATATYPE_MAX
        }

        private enum REQUEST_CODE
        {
            INITIMPEDANCE,//初期インピーダンスチェック要求

            REQUEST_MAX
        }

        private enum RMUNITSET_CODE
        {
            RMUNITNAME,//ユニット名称
            RMTYPE,
            RMTALK,
            RMCHIME,
            RMEXTCNT,
            RMKEYNAME,

            RMUNITSET_MAX
        }

        /// <summary>
        /// The DUMMY members place SMCINNAME at 9, the value matched for SM input names.
        /// </summary>
        private enum SMUNITSET_CODE
        {
            SMNAME,//ユニット名称
            DUMMY1,
            DUMMY2,
            DUMMY3,
            DUMMY4,
            DUMMY5,
            DUMMY6,
            DUMMY7,
            DUMMY8,
            SMCINNAME,//入力名称
            SMCOUTNAME,
            DUMMY11,
            DUMMY12,
            DUMMY13,
            DUMMY14,
            SMEVMSG,

            SMUNITSET_MAX
        }

        private enum SURVEILLANCE_CODE
        {
            SURVPTN,//監視パターン
            /// <summary>
            /// SURVINIT is set back to 0, so it equals SURVPTN, and SURVTEST becomes 1.
            /// </summary>
            SURVINIT = 0,
            SURVTEST,

            SURVEILLANCE_MAX
        }
		private enum SURVSETTYPE_CODE
        {
            BATTERY,
            ATT,
            AMPSP,

            SURVSETTYPE_MAX
        }
		private enum SYSTEMEVENT_CODE
        {
            EMER,
            POW,

            SYSTEMEVENT_MAX
        }

        /// <summary>
        /// SYSTEMNAME 0, VERSION 1, COMSET 2 and TIMESET 3 are the codes matched in
        /// AnalyzeSystemInfoCommand. COMMONSET (4) has no case there.
        /// </summary>
        private enum SYSTEMINFO_CODE
        {
            SYSTEMNAME,//システム名称
            VERSION,//バージョン
            COMSET,//通信設定
            TIMESET,//時刻設定
            COMMONSET,//各設定
            SYSTEMINFO_MAX
        }

        private enum SYSTEMPRITYPE_CODE
        {
            EMER,
            PAGE,

            SYSTEMPRITYPE_MAX
        }

        private enum SYSTEMPRI_CODE
        {
            PRISET,
            PRICTRL,

            SYSTEMPRI_MAX
        }

        private enum SYSTEMSRCCLASS_CODE
        {
            DUMMY,
            RM,
            SLOT,
            EV,

            SYSTEMSRCCLASS_MAX
        }

        private enum COMMONSET_CODE
        {
            EMER,
            SURV,
            AIAO,
            EVMSG,
            POW,
            INIT,

            COMMONSET_MAX
        }
    }
}

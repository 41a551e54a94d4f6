/*
 * Each test builds a key event or pattern model in code, turns it into value text through
 * RMAttributeSettingConverter, PatternSettingConverter or SXCtrlPatternConverter, then reads that
 * text into a fresh model and compares its Content, type or fields with what was built. The zone
 * clear test takes a longer path: a new system gets one N-8600MS, DBDataConverter writes that
 * unit's cfg text, and SetCfgData parses it back into RMFuncKey rows, whose values are then read
 * as zone keys. No state is shared between tests; each makes its own data set and models.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using ConfigurationSoft.Systems.N8000;
using ConfigurationSoft.Systems.SX2000;
using Xunit;

namespace ConfigurationSoft.Tests
{
    /// <summary>
    /// The texts that the RM settings and pattern settings screens' edits become: a unit's keys
    /// and patterns as written to RMFuncKey/RMPattern and the cfg, and read back into the models.
    /// </summary>
    public class KeyPatternTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so every test runs with the en-US culture
        /// set here.
        /// </summary>
        public KeyPatternTests()
        {
            // DBConfig takes the system language from the current culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
        }

        [Fact]
        public void SXZoneKeyReadsBackWithItsSystemsAndOnlyRegisteredContactOuts()
        {
            // What ZoneFunctionKeyPanel adds for SX: a zone, a zone pattern and two contact-out
            // patterns, of which only pattern 7 exists in the unit.
            KeyEventZone zone = new KeyEventZone();
            // The system type travels in the value text: after SetValue the read key reports
            // SystemType 1.
            zone.SetSystemType(1);
            // The arguments are system, pattern and zone. Here (2, 0, 19) reads back as SX2:Z19,
            // and (3, 5, 0) on the next line reads back as SX3:P5.
            zone.AddZoneParameter(2, 0, 19);
            zone.AddZoneParameter(3, 5, 0);
            zone.AddCOutParameter(2, 7);
            zone.AddCOutParameter(2, 8);

            // Only contact-out 7 is in the registered list, so the out for pattern 8 is dropped
            // from the text.
            string value = new RMAttributeSettingConverter().GetZoneKeyValueString(zone, new List<int> { 7 });
            // There are three six-character blocks, in order: the zone, the zone pattern and
            // contact-out 7.
            Assert.Equal("001112" + "101204" + "111106", value);

            KeyEventZone read = new KeyEventZone();
            read.SetValue(value);
            Assert.Equal(1, read.SystemType);
            Assert.Equal("SX2:Z19, SX3:P5, SX2:C7", read.Content);
        }

        [Fact]
        public void ZoneClearKeysGoToTheUnitAsZoneKeysOfItsClearPattern()
        {
            ConfigDataSet db = ConfigDataSet.CreateEmpty();
            Assert.True(new DBConfig().MakeNewSystem(db, "SYS"));
            // Registers the unit under id 3 with equipment number 13. The RMFuncKey rows below are
            // looked up by that id, and the cfg is built for that number.
            Assert.True(new DBDataConverter(db, "SYS").AddData("N-8600MS", 3, 13));

            N8600MS ms = new N8600MS();
            ZonePattern zones = new ZonePattern();
            zones.AddZone(1);
            ms.ZonePatterns.Add(3, zones);
            // Pattern 5 is the only clear pattern. Both clear keys resolve to it (P5), not to zone
            // pattern 3.
            ms.ZonePatterns.Add(5, new ZoneClearPattern());
            KeyEventFunction clearSX = new KeyEventFunction();
            clearSX.SetParameter(FunctionKeyEventDefinition.ZONECLEAR_SX);
            ms.KeySettings.ElementAt(0).SetEvent(clearSX);
            KeyEventFunction clearN8K = new KeyEventFunction();
            clearN8K.SetParameter(FunctionKeyEventDefinition.ZONECLEAR_N8K);
            ms.KeySettings.ElementAt(1).SetEvent(clearN8K);
            SortedList<int, N8600MS> n8600ms = new SortedList<int, N8600MS> { { 3, ms } };
            SortedList<int, SXInterface> sx = new SortedList<int, SXInterface>();
            // There is one interface for each of SX systems 1 to 8, and the SX clear key expands
            // to one P5 entry for each of them.
            for (int i = 1; i <= 8; i++)
            {
                sx.Add(i, new SXInterface());
            }

            // The SX clear names the pattern once per SX system, 8 blocks, which the cfg carries
            // on a "+=" continuation line.
            string cfg = new DBDataConverter(db, "SYS").GetConfigFileDataByString(13, n8600ms, new SX200IPManager(), sx);
            Assert.Contains("\r\n+=", cfg);
            // The split keeps empty entries, so the continuation line stays right after the line
            // it extends.
            new DBDataConverter(db, "SYS").SetCfgData(new ObservableCollection<string>(cfg.Split(new[] { "\r\n" }, StringSplitOptions.None)), false);

            DataRow key1 = db.RMFuncKey.Select("system_name = 'SYS' and id = 3 and key_no = 1")[0];
            DataRow key2 = db.RMFuncKey.Select("system_name = 'SYS' and id = 3 and key_no = 2")[0];
            // Both keys get mode1 1 even though they were set as clear functions; the cfg stores
            // them as zone keys.
            Assert.Equal((byte)1, key1["mode1"]);
            Assert.Equal((byte)1, key2["mode1"]);
            KeyEventZone readSX = new KeyEventZone();
            readSX.SetValue(key1["value1"].ToString());
            Assert.Equal(string.Join(", ", Enumerable.Range(1, 8).Select(i => "SX" + i + ":P5")), readSX.Content);
            KeyEventZone readN8K = new KeyEventZone();
            readN8K.SetValue(key2["value1"].ToString());
            Assert.Equal("N8K:P5", readN8K.Content);
        }

        [Fact]
        public void GBCastAndBGMKeysReadBackTheirContacts()
        {
            // One contact per SX system, from the four kinds of units, up to the last CI/CO channel.
            KeyEventGBCast gbcast = new KeyEventGBCast();
            gbcast.AddParameter(1, new CtrlFunction(MODEL.SM, 1, 3, "GB"));
            gbcast.AddParameter(2, new CtrlFunction(MODEL.AI, 2, 3, string.Empty));
            // The AO and CICO parameters sit at the top of their ranges, so they check that the
            // highest channel numbers survive the round trip.
            gbcast.AddParameter(3, new CtrlFunction(MODEL.AO, 32, 8, string.Empty));
            gbcast.AddParameter(4, new CtrlFunction(MODEL.CICO, 32, 32, string.Empty));
            KeyEventBGM bgm = new KeyEventBGM();
            bgm.AddParameter(8, new CtrlFunction(MODEL.AO, 2, 1, string.Empty));
            RMAttributeSettingConverter converter = new RMAttributeSettingConverter();

            KeyEventGBCast readGBCast = new KeyEventGBCast();
            readGBCast.SetValue(converter.GetGBCastKeyValueString(gbcast));
            KeyEventBGM readBGM = new KeyEventBGM();
            readBGM.SetValue(converter.GetBGMKeyValueString(bgm));

            // The names are not in the text; the screens take them from the SX-2000 data.
            Assert.Equal("SX1:SM-3, SX2:AI2-3, SX3:AO32-8, SX4:CI32-32", readGBCast.Content);
            Assert.Equal("SX8:AO2-1", readBGM.Content);
        }

        [Fact]
        public void DialAndSpeedDialKeysReadBackTheirCodes()
        {
            RMAttributeSettingConverter converter = new RMAttributeSettingConverter();
            // Every member of the enum is written and read back, so any newly added dial type is
            // covered without changing the test.
            foreach (DialDefinition dial in Enum.GetValues(typeof(DialDefinition)))
            {
                KeyEventDial key = new KeyEventDial();
                key.SetParameter(dial);
                KeyEventDial read = new KeyEventDial();
                read.SetValue(converter.GetDialKeyValueString(key));
                Assert.Equal(dial, read.DialType);
            }

            KeyEventSpeedDial speedDial = new KeyEventSpeedDial();
            speedDial.SetParameter(54);
            // The pattern number is stored minus one, in hex: 54 - 1 = 53 = 0x35. Reading adds the
            // one back.
            Assert.Equal("35", converter.GetSpeedDialKeyValueString(speedDial));
            KeyEventSpeedDial readSpeedDial = new KeyEventSpeedDial();
            readSpeedDial.SetValue("35");
            Assert.Equal(54, readSpeedDial.PatternNumber);
            // "36" would stand for pattern 55, but it reads back as 1.
            readSpeedDial.SetValue("36");
            Assert.Equal(1, readSpeedDial.PatternNumber);
        }

        [Fact]
        public void ShiftFunctionRefusesPttAndShift()
        {
            KeySetting key = new KeySetting(1);
            // The first value is accepted. The PTT and SHIFT values that follow are ignored, so
            // VOL_DEC stays.
            key.keyEventWithShift.SetValue("VOL_DEC");
            key.keyEventWithShift.SetValue("PTT");
            key.keyEventWithShift.SetValue("SHIFT");
            Assert.Equal(FunctionKeyEventDefinition.VOL_DEC, key.keyEventWithShift.FunctionType);

            // A key's own function takes both.
            KeyEventFunction function = new KeyEventFunction();
            function.SetValue("SHIFT");
            Assert.Equal(FunctionKeyEventDefinition.SHIFT, function.FunctionType);
        }

        [Fact]
        public void ZonePatternReadsBackAsItsKind()
        {
            ZonePattern pattern = new ZonePattern();
            pattern.AddZone(1);
            pattern.AddZone(9);
            pattern.AddZone(256);
            PatternSettingConverter converter = new PatternSettingConverter();

            // 32 bytes, zone 256 first: the top bit of the first byte.
            string value = converter.GetZonePatternValueString(pattern);
            // This is 64 hex characters, which is 32 bytes, 8 zones per byte, counted from the
            // last byte. Zones 1 and 9 are the low bits of the last two bytes (01 01), and zone
            // 256 is 0x80 in the first byte.
            Assert.Equal("80" + new string('0', 58) + "0101", value);

            // With system and pattern ids of -1 the text becomes a plain ZonePattern. With real
            // ids (2, 7) it becomes an SXZonePattern that keeps them.
            IZonePattern manual = converter.GetZonePattern(-1, -1, value);
            Assert.IsType<ZonePattern>(manual);
            Assert.Equal(new[] { 1, 9, 256 }, manual.SelectedZone.OrderBy(z => z));
            SXZonePattern imported = Assert.IsType<SXZonePattern>(converter.GetZonePattern(2, 7, value));
            Assert.Equal(2, imported.SystemId);
            Assert.Equal(7, imported.PatternId);
            // A pattern without zones is the zone clear pattern.
            Assert.IsType<ZoneClearPattern>(converter.GetZonePattern(-1, -1, converter.GetZonePatternValueString(new ZonePattern())));
        }

        [Fact]
        public void ContactPatternsReadBackAndAnInputKeepsItsContactNumber()
        {
            CtrlPatternManager output = new CtrlPatternManager();
            output.Set(MODEL.AI, 2, 3, true);
            output.Set(MODEL.AO, 1, 8, true);
            SXCtrlPatternConverter converter = new SXCtrlPatternConverter();
            SXContactValueConverter contacts = new SXContactValueConverter();

            string value = converter.ConvertCtrlPatternManagerToBinaryString(output);
            // There is one character per contact, and 1416 covers every contact of every kind of
            // unit.
            Assert.Equal(1416, value.Length);
            Assert.Equal(new[] { contacts.GetIntValue(MODEL.AI, 2, 3), contacts.GetIntValue(MODEL.AO, 1, 8) },
                Enumerable.Range(1, value.Length).Where(n => value[n - 1] == '1'));
            CtrlPatternManager read = new PatternSettingConverter().GetCtrlPattern(value);
            Assert.True(read.Get(MODEL.AI, 2, 3) && read.Get(MODEL.AO, 1, 8));
            // Encoding the read-back manager again gives the same string, so nothing is lost in
            // either direction.
            Assert.Equal(value, converter.ConvertCtrlPatternManagerToBinaryString(read));

            // A BGM / GB-Cast input chosen in the contact pattern dialog: only its contact is set,
            // which is how the unit's input is found again when the system is opened.
            CtrlPatternManager input = new CtrlPatternManager();
            input.Set(2, new CtrlFunction(MODEL.CICO, 3, 4, "BGM1"));
            string inputValue = converter.ConvertCtrlPatternManagerToBinaryString(input);
            // Only the chosen input's contact is set, at the position given by its integer value.
            Assert.Equal(contacts.GetIntValue(MODEL.CICO, 3, 4), inputValue.IndexOf('1') + 1);
            Assert.Equal(1, inputValue.Count(c => c == '1'));

            // The cfg names the input pattern ext_contact_in and the output one ext_contact_out.
            N8600MS ms = new N8600MS();
            ms.CtrlPatterns.Add(1, output);
            ms.CtrlPatterns.Add(2, input);
            string cfg = new PatternSettingConverter().GetStringValue(ms);
            // The long binary value is split: the first line carries its first 31 characters, and
            // a "+=" continuation line follows.
            Assert.StartsWith("ext_contact_out1=" + value.Substring(0, 31) + "\r\n+=", cfg);
            Assert.Contains("\r\next_contact_in2=", cfg);
        }
    }
}

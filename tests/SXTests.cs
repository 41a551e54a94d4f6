/*
 * Builds an SX-2000 binary settings file frame by frame in memory and parses it with
 * SX2000SettingAnalyzer. The parsed values are copied into an SXInterface the way the
 * external-system screen does, then saved and reloaded through SX2000Serializer, and the test
 * checks they survive the round trip. The second test registers nine SX-200IP units to one system
 * through SX200IPManager. It follows which unit manages the system as units are renumbered,
 * removed and released. WriteFrame and Pad produce the framed, escaped bytes that the analyzer
 * reads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using ConfigurationSoft.Systems.N8000;
using ConfigurationSoft.Systems.SX2000;
using Xunit;

namespace ConfigurationSoft.Tests
{
    /// <summary>
    /// The SX-2000 side of 001: a settings file read, the systems kept in SXInfo.bin, and the
    /// SX-200IP units registered to the systems.
    /// </summary>
    public class SXTests
    {
        [Fact]
        public void SettingsFileIsReadAndTheSystemsAreSavedAndLoaded()
        {
            Encoding sjis = Encoding.GetEncoding("Shift_JIS");
            MemoryStream file = new MemoryStream();
            // [category, command, code] content: system name, communication settings (address
            // .254 is escaped as FD DE), AI unit 2 with a D-922 in slot 3, zone pattern 7 with
            // zones 1, 3 and 16, and control pattern 5 (name, then SM contact 2).
            WriteFrame(file, 0, 0, 0, Pad(sjis.GetBytes("本館"), 34));
            // The last two bytes give the port high byte first: 0x07 * 256 + 0xD5 = 1792 + 213 =
            // 2005, which is the port asserted after loading.
            WriteFrame(file, 0, 0, 2, new byte[] { 192, 168, 1, 254, 255, 255, 255, 0, 192, 168, 1, 1, 0x07, 0xD5 });
            WriteFrame(file, 1, 2, 1, new byte[] { 2, 0xFF, 0, 0, 3, 0 });
            // The zone bits run from the low bit of each byte. 0x05 sets bits 0 and 2, giving
            // zones 1 and 3, and 0x80 in the second byte sets bit 7, giving zone 16.
            WriteFrame(file, 3, 8, 6, new byte[] { 0, 7 }.Concat(Pad(sjis.GetBytes("全館"), 34)).Concat(Pad(new byte[] { 0x05, 0x80 }, 32)).ToArray());
            // Pattern 5 arrives in two frames with code 4. A third byte of 0 carries the name; a
            // third byte of 1 carries the SM contacts, where 0x02 sets contact 2.
            WriteFrame(file, 3, 8, 4, new byte[] { 0, 5, 0 }.Concat(Pad(sjis.GetBytes("OUT5"), 34)).ToArray());
            WriteFrame(file, 3, 8, 4, new byte[] { 0, 5, 1, 0x02 });
            // The name of CI unit 1's input 4, given alone.
            WriteFrame(file, 1, 5, 9, new byte[] { 1, 0, 4 }.Concat(Pad(sjis.GetBytes("BGM1"), 34)).ToArray());
            SX2000SettingAnalyzer analyzer = new SX2000SettingAnalyzer(file.ToArray());
            // CICInInfo is indexed by CI unit number, then by input number.
            Assert.Equal("BGM1", analyzer.CICInInfo[1][4].Name);

            // As the external-system screen takes the file in.
            SXInterface system = new SXInterface();
            system.SetSXSystemInfo("sx.dat", analyzer.SystemName, analyzer.IPAddress, analyzer.SubnetMask, analyzer.Port);
            foreach (KeyValuePair<int, SortedList<int, bool>> unit in analyzer.IsD922)
            {
                // Only slots flagged true become D922 entries; the flag list may also hold slots
                // marked false.
                foreach (int slot in unit.Value.Keys.Where(s => unit.Value[s]))
                {
                    system.D922Info.Add(new D922(unit.Key, slot));
                }
            }
            foreach (SXZonePattern pattern in analyzer.ZonePattern)
            {
                // The system id matches the key 1 under which the system is stored below.
                pattern.SetSystemId(1);
                system.SXZonePattern.Add(pattern.PatternId, pattern);
            }
            foreach (CtrlPatternManager pattern in analyzer.CtrlPattern)
            {
                system.CtrlOutPatterns.Add(pattern.PatternID, pattern);
            }
            SXSystems systems = new SXSystems();
            systems.Systems = new SortedList<int, SXInterface>();
            systems.Systems.Add(1, system);
            string folder = TestSupport.TempFolder();
            new SX2000Serializer().save(folder, systems);
            // A separate serializer reads the folder back, so the checks below see only what was
            // written to disk.
            SXInterface loaded = new SX2000Serializer().load(folder).Systems[1];

            Assert.Equal("本館", loaded.SystemName);
            Assert.Equal("192.168.1.254/255.255.255.0:2005", loaded.IPAddress + "/" + loaded.SubnetMask + ":" + loaded.Port);
            Assert.Equal("2:3", string.Join(",", loaded.D922Info.Select(d => d.NumOfAI + ":" + d.NumOfSlot)));
            Assert.Equal(new[] { 1, 3, 16 }, loaded.SXZonePattern[7].SelectedZone);
            Assert.Equal("全館", loaded.SXZonePattern[7].PatternName);
            Assert.Equal("OUT5", loaded.CtrlOutPatterns[5].PatternName);
            // Contacts 1 to 8 are read as bits; only contact 2 is set, hence "01000000".
            Assert.Equal("01000000", string.Join("", Enumerable.Range(1, 8).Select(ch => loaded.CtrlOutPatterns[5].SM.Get(ch) ? "1" : "0")));
        }

        [Fact]
        public void SX200IPUnitsAreRegisteredAndRenumbered()
        {
            // MakeNewSystem takes the system language from this culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ja-JP");
            ConfigDataSet db = ConfigDataSet.CreateEmpty();
            Assert.True(new DBConfig().MakeNewSystem(db, "SYSA"));
            SX200IPManager manager = new SX200IPManager();
            manager.DB = db;
            manager.SystemName = "SYSA";
            List<SX200IP> units = new List<SX200IP>();
            for (short id = 1; id <= 9; id++)
            {
                // AddData creates the equipment rows that the manager reads. Units get ids 1 to 9
                // and equipment numbers 11 to 19.
                Assert.True(new DBDataConverter(db, "SYSA").AddData("SX-200IP", id, (short)(10 + id)));
                SX200IP unit = new SX200IP(id);
                unit.EquipmentNumber = (short)(10 + id);
                units.Add(unit);
                Assert.True(manager.Add(unit));
            }

            // A system takes eight units; the first one registered manages it.
            Assert.Equal(new[] { true, true, true, true, true, true, true, true, false }, units.Select(u => manager.Register(1, u)));
            Assert.Same(units[0], manager.GetManager(1));
            // Unregistered units are keyed by equipment number, so the ninth unit shows as 19.
            Assert.Equal(new[] { 19 }, manager.GetUnregistered().Keys);

            // The registration screen gives unit 2 a new number; the lists follow it.
            db.Equipment.Select("id = 2")[0]["ex_id"] = (short)30;
            manager.UpdateEquipmentNumber();
            Assert.Equal(30, manager.GetFromID(2).EquipmentNumber);
            // Registered keys are equipment numbers in ascending order: 12 is gone, and 30 now
            // sorts last.
            Assert.Equal(new[] { 11, 13, 14, 15, 16, 17, 18, 30 }, manager.GetRegistered(1).Keys);

            // Removing the manager hands the system to the lowest-numbered unit left.
            manager.Remove(units[0]);
            // After No. 11 is removed, unit 2 is No. 30, so the lowest number left is 13, which
            // belongs to units[2].
            Assert.Same(units[2], manager.GetManager(1));
            // So does releasing it from the system.
            manager.Unregister(units[2]);
            // Releasing No. 13 leaves No. 14 (units[3]) as the lowest.
            Assert.Same(units[3], manager.GetManager(1));
        }

        static void WriteFrame(MemoryStream file, byte category, byte command, byte code, byte[] content)
        {
            // The size counts the unescaped content plus three. A 14-byte content gives 17,
            // written as 0x80 (0 XOR 0x80) and 0x11.
            int size = content.Length + 3;
            file.Write(new byte[] { 0xFE, 0, 0, (byte)((size / 256) ^ 0x80), (byte)(size % 256), category, command, code }, 0, 8);
            foreach (byte b in content)
            {
                // Content bytes 0xFE and 0xFD become FD DE and FD DD, so a raw 0xFE appears only
                // in a frame's header and trailer.
                if (b == 0xFE || b == 0xFD)
                {
                    file.WriteByte(0xFD);
                    file.WriteByte(b == 0xFE ? (byte)0xDE : (byte)0xDD);
                }
                else
                {
                    file.WriteByte(b);
                }
            }
            file.Write(new byte[] { 0, 0, 0xFE }, 0, 3);
        }

        static byte[] Pad(byte[] data, int length)
        {
            byte[] padded = new byte[length];
            // The rest of the array stays zero. Array.Copy throws if data is longer than length.
            Array.Copy(data, padded, data.Length);
            return padded;
        }
    }
}

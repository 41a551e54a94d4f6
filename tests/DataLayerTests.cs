/*
 * Exercises the configuration data layer on in-memory ConfigDataSet instances. DBConfig creates
 * and copies systems, DBDataConverter adds units, saves and reads .pi8 files, and writes per-unit
 * cfg text that SetCfgData reads back. NewSystem, AddUnit and FillSystem build the data.
 * Differences compares two systems table by table and column by column, so most assertions expect
 * an empty list or only the listed known differences. The constructor sets the culture before each
 * test body runs, so every system is made under ja-JP.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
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
    /// The configuration data of 001: a system created, kept in a .pi8 file, copied, and a unit's
    /// cfg file written and read into another system.
    /// </summary>
    public class DataLayerTests
    {
        public DataLayerTests()
        {
            // DBConfig takes the system language from the current culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ja-JP");
        }

        [Fact]
        public void NewSystemIsSavedToPi8AndOpenedAgainOnce()
        {
            ConfigDataSet db = NewSystem("SYS1");
            // A second MakeNewSystem with a name that already exists must return false.
            Assert.False(new DBConfig().MakeNewSystem(db, "SYS1"));
            AddUnit(db, "SYS1", "N-8000AF", 1, 11);
            // Non-ASCII names in the paging and equipment tables make the .pi8 round trip carry
            // Japanese text.
            db.Paging.Select("system_name = 'SYS1' and pag_no = 1")[0]["pag_name"] = "放送１";
            db.Equipment.Select("system_name = 'SYS1' and id = 1")[0]["ex_name"] = "音響操作台";
            string folder = TestSupport.TempFolder();
            // The three nulls leave out the N-8600MS, SX-200IP and SX settings that FillSystem
            // supplies in the other tests.
            Assert.True(new DBDataConverter(db, "SYS1").MakePI8File(folder + "\\SYS1.pi8", null, null, null));

            // Reading into a fresh empty set means every row found afterwards came from the file.
            ConfigDataSet opened = ConfigDataSet.CreateEmpty();
            Assert.True(new DBDataConverter(opened, "SYS1").ReadPI8File(folder + "\\SYS1.pi8"));
            Assert.Empty(Differences(db, "SYS1", opened, "SYS1"));
            Assert.Equal("放送１", opened.Paging.Select("pag_no = 1")[0]["pag_name"]);
            Assert.Equal("音響操作台", opened.Equipment.Select("id = 1")[0]["ex_name"]);

            // Reading the same file into a set that already holds SYS1 returns false, and the
            // paging count stays 192, so a refused read adds no rows.
            Assert.False(new DBDataConverter(opened, "SYS1").ReadPI8File(folder + "\\SYS1.pi8"));
            Assert.Equal(192, opened.Paging.Rows.Count);

            // A system with a Japanese name is found open too, and reads back under its name.
            ConfigDataSet named = NewSystem("受付");
            Assert.True(new DBDataConverter(named, "受付").MakePI8File(folder + "\\受付.pi8", null, null, null));
            // The refusal comes from named already holding the system it was just saved from.
            Assert.False(new DBDataConverter(named, "受付").ReadPI8File(folder + "\\受付.pi8"));
            ConfigDataSet reopened = ConfigDataSet.CreateEmpty();
            Assert.True(new DBDataConverter(reopened, "受付").ReadPI8File(folder + "\\受付.pi8"));
            Assert.Empty(Differences(named, "受付", reopened, "受付"));
        }

        [Fact]
        public void CfgBlocksOfAnotherUnitAndUnreadablePagingIdsChangeNothing()
        {
            ConfigDataSet db = NewSystem("SYSA");
            AddUnit(db, "SYSA", "N-8640DS", 1, 11);
            AddUnit(db, "SYSA", "N-8000AF", 2, 12);
            DBDataConverter converter = new DBDataConverter(db, "SYSA");

            // A station block of another unit, after this unit's first station.
            string cfg = converter.GetConfigFileDataByString(11, null, null, null)
                .Replace("\r\n\r\n[door_attribute]", "\r\n--\r\nsta_id=99:1\r\nis_restriction=ENABLE\r\n\r\n[door_attribute]")
                .Replace("\r\n\r\n[transfer]", "\r\n--\r\nsta_id=99:1\r\nis_enable_trigger=ENABLE\r\n\r\n[transfer]");
            // Each inserted block begins with a -- separator and a sta_id of unit 99, which this
            // system lacks, so its ENABLE flags must not reach unit 1's first station. The text is
            // split on CRLF with empty entries kept, so the blank lines before each section header
            // stay in place.
            converter.SetCfgData(new ObservableCollection<string>(cfg.Split(new[] { "\r\n" }, StringSplitOptions.None)), true);
            Assert.False((bool)db.Station.Select("id = 1 and line_no = 1")[0]["is_restriction"]);
            Assert.False((bool)db.AudioTrigger.Select("id = 1 and line_no = 1")[0]["is_enable_trigger"]);

            // An external timer's empty paging list keeps the ids it had.
            cfg = converter.GetConfigFileDataByString(12, null, null, null).Replace("ext_timer2_pag_id=0+-1+-1+-1+-1+-1+-1+-1+-1+-1", "ext_timer2_pag_id=");
            // Unit 12's timer 2 paging list is emptied; channel 2's first id must still be 0, the
            // first value the written list held.
            converter.SetCfgData(new ObservableCollection<string>(cfg.Split(new[] { "\r\n" }, StringSplitOptions.None)), true);
            Assert.Equal(0, Convert.ToInt32(db.AFExternalCtrl.Select("id = 2 and ch = 2")[0]["ext_timer_pag_id1"]));
        }

        [Fact]
        public void UnitCfgFilesAreReadIntoAnotherSystem()
        {
            ConfigDataSet source = NewSystem("SYSA");
            // These are filled by FillSystem and passed on to the writers, because the RM and
            // SX-200IP settings live in these models as well as in the tables.
            SortedList<int, N8600MS> n8600ms;
            SX200IPManager sx200ip;
            SXSystems sx;
            FillSystem(source, "SYSA", out n8600ms, out sx200ip, out sx);
            string folder = TestSupport.TempFolder();
            // Pushes the N-8600MS and SX-200IP settings into the tables, as Save does.
            Assert.True(new DBDataConverter(source, "SYSA").MakePI8File(folder + "\\SYSA.pi8", n8600ms, sx200ip, sx));

            // The target gets the same models, ids and equipment numbers but only default
            // settings, so every matching value afterwards must have come through a cfg file.
            ConfigDataSet target = NewSystem("SYSA");
            foreach (string[] unit in Units)
            {
                AddUnit(target, "SYSA", unit[0], short.Parse(unit[1]), short.Parse(unit[2]));
            }
            // MakeConfigFile writes into the current folder.
            string current = Environment.CurrentDirectory;
            // The try/finally puts the working folder back even when a write or read throws.
            Environment.CurrentDirectory = folder;
            try
            {
                foreach (string[] unit in Units)
                {
                    // One cfg per unit, chosen by equipment number; the source converter writes it
                    // and a converter on the target reads it as Shift_JIS.
                    string file = new DBDataConverter(source, "SYSA").MakeConfigFile(short.Parse(unit[2]), n8600ms, sx200ip, sx.Systems);
                    using (StreamReader reader = new StreamReader(file, Encoding.GetEncoding("Shift_JIS")))
                    {
                        new DBDataConverter(target, "SYSA").SetCfgData(reader, true);
                    }
                }
            }
            finally
            {
                Environment.CurrentDirectory = current;
            }

            // What the cfg does not carry as the tables hold it: [audio_in] gives a CO unit
            // CO_LINE, Save keeps a shift key with no function as mode2 3 where the cfg gives 0,
            // Save keeps the 53 empty dial patterns that the cfg leaves out, and a bridge output
            // above 100 is read back less 100.
            List<string> differences = Differences(source, "SYSA", target, "SYSA").Where(d =>
                d != "CO[_002].audio_in_mode: NONE | CO_LINE" && !d.EndsWith(".mode2: 3 | 0") && !d.StartsWith("RMPattern:")
                && d != "Contact[_001_001].bridge_eout: 2:105 | 2:5").ToList();
            // Anything left after the filter is a value the cfg lost or changed.
            Assert.Empty(differences);
            // Ordered by pk, exactly three patterns come back, matching FillSystem: control
            // pattern 1, dial pattern 1 and zone pattern 2.
            Assert.Equal(new[] { "CTRL1", "DIAL1", "ZONE2" }, target.RMPattern.Select("", "pk").Select(r => r["type"].ToString() + r["pattern_no"]));
            foreach (DataRow pattern in target.RMPattern.Rows)
            {
                // Each read pattern's value text must equal that of the source row with the same
                // pk.
                Assert.Equal(source.RMPattern.Select("pk = '" + pattern["pk"] + "'")[0]["value"], pattern["value"]);
            }

            // The key and pattern texts read back into the models they were written from.
            DataRow key1 = target.RMFuncKey.Select("id = 3 and key_no = 1")[0];
            KeyEventZone zone = new KeyEventZone();
            zone.SetValue(key1["value1"].ToString());
            Assert.Equal(((KeyEventZone)n8600ms[3].KeySettings.First().KeyEventObject).Content, zone.Content);
            DataRow ctrl = target.RMPattern.Select("id = 3 and type = 'CTRL'")[0];
            // The control pattern text is parsed back into contact flags; the two contacts set in
            // FillSystem must be on.
            CtrlPatternManager contacts = new PatternSettingConverter().GetCtrlPattern(ctrl["value"].ToString());
            Assert.True(contacts.SM.Get(2) && contacts.CICO[32].Get(32));
            // Exactly two '1' characters in the binary form show that no other contact was turned
            // on.
            Assert.Equal(2, new SXCtrlPatternConverter().ConvertCtrlPatternManagerToBinaryString(contacts).Count(c => c == '1'));
        }

        [Fact]
        public void SystemIsCopiedUnderANewName()
        {
            ConfigDataSet db = NewSystem("SYSA");
            SortedList<int, N8600MS> n8600ms;
            SX200IPManager sx200ip;
            SXSystems sx;
            FillSystem(db, "SYSA", out n8600ms, out sx200ip, out sx);

            Assert.True(new DBConfig().CopySystem(db, "SYSA", "SYSB"));
            // Only the part before the colon is compared, so just the table, key and column must
            // match. passwd is the one difference, since it is decoded with the system name.
            Assert.Equal(new[] { "SystemInfo[].passwd" }, Differences(db, "SYSA", db, "SYSB").Select(d => d.Substring(0, d.IndexOf(':'))));
            // Decoding the copy's password with the new name must give guest.
            Assert.Equal("guest", new N8000.CommonFunctions().PasswordDecorder(db.SystemInfo.Select("system_name = 'SYSB'")[0]["passwd"].ToString(), "SYSB"));
            // Copying onto a name that already exists returns false.
            Assert.False(new DBConfig().CopySystem(db, "SYSA", "SYSB"));
        }

        /// <summary>
        /// Each entry is a model, the id and the equipment number passed to AddData; MakeConfigFile
        /// takes the third.
        /// </summary>
        static readonly string[][] Units =
        {
            new[] { "N-8000AF", "1", "11" },
            new[] { "N-8000CO", "2", "12" },
            new[] { "N-8600MS", "3", "13" },
            new[] { "SX-200IP", "4", "14" },
        };

        /// <summary>
        /// Asserts the creation succeeded, so later steps never run on a missing system.
        /// </summary>
        static ConfigDataSet NewSystem(string name)
        {
            ConfigDataSet db = ConfigDataSet.CreateEmpty();
            Assert.True(new DBConfig().MakeNewSystem(db, name));
            return db;
        }

        /// <summary>As the equipment registration screen adds a unit.</summary>
        static void AddUnit(ConfigDataSet db, string system, string type, short id, short exNo)
        {
            // AddData must return true, so a failed add stops the test at once.
            Assert.True(new DBDataConverter(db, system).AddData(type, id, exNo));
        }

        /// <summary>
        /// Four units, with settings off their defaults in the sections that only the ten newest
        /// cfg writers carry, and the RM and SX-200IP settings of the screens.
        /// </summary>
        static void FillSystem(ConfigDataSet db, string system, out SortedList<int, N8600MS> n8600ms, out SX200IPManager sx200ip, out SXSystems sx)
        {
            foreach (string[] unit in Units)
            {
                AddUnit(db, system, unit[0], short.Parse(unit[1]), short.Parse(unit[2]));
            }
            // Every Select below is limited to this system, since a data set may hold several.
            string filter = "system_name = '" + system + "' and ";
            db.Equipment.Select(filter + "id = 1")[0]["ip_address"] = "192.168.0.11";

            DataRow contact = db.Contact.Select(filter + "id = 1 and ch = 1")[0];
            contact["ein_mode"] = "PAG";
            contact["input_signal_no"] = "2:3";
            contact["pag_id"] = 5;
            contact["bridge_eout"] = "2:105";
            contact["remote_stn"] = "3:1";
            contact["remote_dial"] = "12";
            contact["direct_master"] = "2:1";
            contact["direct_stn"] = "3:2";
            contact["output_device"] = 1;
            contact["network_surveillance"] = 2;
            contact["line_surveillance"] = "3:4";

            DataRow af = db.AF.Select(filter + "id = 1")[0];
            af["af_mode"] = "TIME_SIGNAL";
            af["input_level"] = 7;
            af["in1_pag_id"] = 3;
            af["schedule_id"] = 2;
            af["is_enable_clock_adjust"] = true;
            af["clock_adjust_start"] = "01:00:00";
            af["sig9_time"] = 20;
            af["ext_ctrl_id"] = "2:1";
            af["ext_ctrl_time"] = 30;
            af["mic_line"] = true;
            DataRow timer = db.AFExternalCtrl.Select(filter + "id = 1 and ch = 2")[0];
            timer["ext_timer_is_enable"] = true;
            timer["ext_timer_sig_no"] = 3;
            timer["ext_timer_is_enable_ctrl"] = true;
            timer["ext_timer_pag_id1"] = 4;
            timer["ext_timer_pag_id2"] = 5;

            // The time event row is built by hand, because adding a unit creates none. Its pk
            // follows the system name, unit id and event number, giving the key _001_0001 in
            // Differences.
            DataRow ev = db.TimeEvent.NewRow();
            ev["system_name"] = system;
            ev["pk"] = system + "_001_0001";
            ev["id"] = 1;
            ev["event_no"] = 1;
            ev["schedule_id"] = 2;
            ev["schedule_name"] = "Morning";
            ev["event_time"] = "08:30";
            ev["day_of_week"] = "MON";
            ev["day"] = "";
            ev["event_pag_id1"] = 2;
            ev["event_pag_id2"] = 3;
            // Paging ids 3 to 10 are -1, the value that marks an empty slot in a cfg paging list.
            for (int i = 3; i <= 10; i++)
            {
                ev["event_pag_id" + i.ToString()] = -1;
            }
            ev["event_sig_no"] = 4;
            ev["is_enable_ctrl"] = true;
            db.TimeEvent.Rows.Add(ev);

            DataRow info = db.SystemInfo.Select("system_name = '" + system + "'")[0];
            info["time_signal_id"] = 1;
            info["NTP_client_id"] = 1;
            info["svr_addr"] = "127.0.0.1";
            info["NTP_port"] = "123";
            info["NTP_start_time"] = "03:15";

            DataRow co = db.CO.Select(filter + "id = 2")[0];
            co["co_name"] = "LINE A";
            co["co_line_time"] = 20;
            co["co_line_mon_time"] = 15;
            co["is_enable_co_call"] = true;
            co["xfer_telephone"] = "0123";
            co["is_enable_did"] = true;
            co["is_enable_dil"] = true;
            co["dil_representative_sta"] = "3:1";
            co["dil_member_sta1"] = "1:2";
            co["is_enable_co_passwd"] = true;
            co["calling_no"] = "3:211:210";

            // Settings for the N-8600MS unit with id 3, the key it gets in the list below.
            N8600MS ms = new N8600MS();
            ms.TalkKeyMode = true;
            ms.TalkKeyTimeout = 30;
            ms.StartChime = 2;
            ms.EndChime = 3;
            ms.ChimeVolume = -3;
            ms.DelayTime = 1.5f;
            ms.PagSettings = MS_PAG_SETTINGS.N8K_Standard;
            ms.RM210Size = 1;
            KeyEventZone zone = new KeyEventZone();
            zone.AddZoneParameter(0, 0, 3);
            zone.AddZoneParameter(0, 2, 0);
            ms.KeySettings.First().SetEvent(zone);
            KeyEventDial dial = new KeyEventDial();
            dial.SetValue("5");
            ms.KeySettings.Last().SetEvent(dial);
            // The second key gets a volume-up function only on its shifted event.
            ms.KeySettings.ElementAt(1).keyEventWithShift.SetParameter(FunctionKeyEventDefinition.VOL_INC);
            ZonePattern zones = new ZonePattern();
            zones.AddZone(1);
            zones.AddZone(9);
            ms.ZonePatterns.Add(2, zones);
            CtrlPatternManager contacts = new CtrlPatternManager();
            contacts.Set(MODEL.SM, 1, 2, true);
            contacts.Set(MODEL.CICO, 32, 32, true);
            ms.CtrlPatterns.Add(1, contacts);
            ms.DialPatterns[1].SetDialPattern("123");
            n8600ms = new SortedList<int, N8600MS>();
            n8600ms.Add(3, ms);

            sx = new SXSystems();
            sx.Systems = new SortedList<int, SXInterface>();
            // Eight SX interfaces keyed 1 to 8; only interface 2 is enabled and holds a D922
            // entry.
            for (int i = 1; i <= 8; i++)
            {
                sx.Systems.Add(i, new SXInterface());
            }
            sx.Systems[2].IsEnabled = true;
            sx.Systems[2].D922Info.Add(new D922(2, 3));
            sx200ip = new SX200IPManager();
            SX200IP unit4 = new SX200IP(4);
            unit4.EquipmentNumber = 14;
            unit4.SlotInfo = sx.Systems[2].D922Info[0];
            // The unit is added, then registered under interface 2, whose D922 entry it takes as
            // its slot; both calls must succeed.
            Assert.True(sx200ip.Add(unit4));
            Assert.True(sx200ip.Register(2, unit4));
        }

        /// <summary>
        /// Every value of systemA's rows that systemB's rows of the same key do not hold, as
        /// "Table[key].column: a | b"; keys are the pk without the system name.
        /// </summary>
        static List<string> Differences(ConfigDataSet a, string systemA, ConfigDataSet b, string systemB)
        {
            // Tables are taken from a and looked up by name in b, so a and b may be the same set
            // holding two systems.
            List<string> result = new List<string>();
            foreach (DataTable tableA in a.DataSet.Tables)
            {
                DataTable tableB = b.DataSet.Tables[tableA.TableName];
                // SystemInfo rows are matched on system_name, all other tables on pk.
                string key = tableA.TableName == "SystemInfo" ? "system_name" : "pk";
                // Sorting by key lines rows up by index, since both systems' keys differ only in
                // their system-name prefix.
                DataRow[] rowsA = tableA.Select("system_name = '" + systemA + "'", key);
                DataRow[] rowsB = tableB.Select("system_name = '" + systemB + "'", key);
                // A row count mismatch is recorded once and the table's values are not compared.
                if (rowsA.Length != rowsB.Length)
                {
                    result.Add(tableA.TableName + ": " + rowsA.Length + " | " + rowsB.Length + " rows");
                    continue;
                }
                for (int i = 0; i < rowsA.Length; i++)
                {
                    foreach (DataColumn column in tableA.Columns)
                    {
                        // system_name and pk always differ between two systems, so they are
                        // skipped. Values are compared as strings, so a DBNull and an empty string
                        // count as equal.
                        if (column.ColumnName != "system_name" && column.ColumnName != "pk" && rowsA[i][column.ColumnName].ToString() != rowsB[i][column.ColumnName].ToString())
                        {
                            // The key is printed without the system name. SYSA_001_0001 under SYSA
                            // gives TimeEvent[_001_0001]; a SystemInfo key is the name itself,
                            // leaving SystemInfo[].
                            result.Add(tableA.TableName + "[" + rowsA[i][key].ToString().Substring(systemA.Length) + "]." + column.ColumnName + ": "
                                + rowsA[i][column.ColumnName] + " | " + rowsB[i][column.ColumnName]);
                        }
                    }
                }
            }
            return result;
        }
    }
}

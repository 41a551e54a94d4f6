using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using Xunit;

namespace ConfigurationSoft.Tests
{
    /// <summary>
    /// The bind sources of the per-unit screens (001), on a system of one EX (id 1, No. 10) with
    /// stations 100 and 101 on lines 1 and 2, and one DI (id 2, No. 20).
    /// </summary>
    public class UnitScreensTests
    {
        private const string Sys = "SYS";

        /// <summary>
        /// The arguments alternate between a column name and its value; an odd count throws at i +
        /// 1.
        /// </summary>
        private static DataRow Add(DataTable table, params object[] columnsAndValues)
        {
            DataRow row = table.NewRow();
            for (int i = 0; i < columnsAndValues.Length; i += 2)
            {
                row[(string)columnsAndValues[i]] = columnsAndValues[i + 1];
            }
            table.Rows.Add(row);
            return row;
        }

        private static ConfigDataSet NewSystem()
        {
            ConfigDataSet db = ConfigDataSet.CreateEmpty();
            Add(db.Equipment, "system_name", Sys, "pk", "SYS_001", "id", (short)1, "ex_id", (short)10, "ex_type", "N-8000EX");
            Add(db.Equipment, "system_name", Sys, "pk", "SYS_002", "id", (short)2, "ex_id", (short)20, "ex_type", "N-8000DI");
            for (int line = 1; line <= 2; line++)
            {
                Add(db.Station, "system_name", Sys, "pk", "SYS_001_00" + line, "id", (short)1, "line_no", (byte)line,
                    "sta_no", 99 + line, "receipt_mode", false, "sp_talking", true, "sp_paging", true,
                    "gr_member1", "", "called_no1", "", "rec_id", "", "door_remote", "", "calling_no", "");
                Add(db.Transfer, "system_name", Sys, "pk", "SYS_001_00" + line, "id", (short)1, "line_no", (byte)line, "xfer_abs", "");
            }
            Add(db.AudioTrigger, "system_name", Sys, "pk", "SYS_001_001", "id", (short)1, "line_no", (byte)1,
                "trigger_mode", "CALL", "trigger_detect", (byte)0, "trigger_eout_id", "");
            return db;
        }

        private static StationSettingsBindSource StationSource(ConfigDataSet db, int line)
        {
            // Row index line - 1 works because the Station and Transfer rows were added in line
            // order.
            return new StationSettingsBindSource(db, db.Station.Rows[line - 1], db.Transfer.Rows[line - 1]);
        }

        [Fact]
        public void FSSettingsShowTheRowAndHandEveryEditBackByName()
        {
            ConfigDataSet db = ConfigDataSet.CreateEmpty();
            // Sampling destinations 1 to 16 have their own IP and port columns; only destination 5
            // gets an address.
            DataRow adjust = Add(db.SamplingAdjust, "system_name", Sys, "pk", "SYS_001", "id", (short)1,
                "syn_source", "192.168.1.9", "syn_multi", "", "syn5_dest_ip", "192.168.1.20", "syn5_dest_port", 5007);
            for (int i = 1; i <= 16; i++)
            {
                if (i != 5)
                {
                    adjust["syn" + i + "_dest_ip"] = "";
                    adjust["syn" + i + "_dest_port"] = 5007;
                }
            }

            FSSettingsBindSource source = new FSSettingsBindSource(adjust);
            // IP5 and Port5 read the syn5 columns, and RecvIP reads syn_source.
            Assert.Equal("192.168.1.20", source.IP5);
            Assert.Equal(5007, source.Port5);
            Assert.Equal("192.168.1.9", source.RecvIP);

            List<string> changed = new List<string>();
            List<string> shown = new List<string>();
            source.ChangeParameterEvent += changed.Add;
            source.PropertyChanged += (s, e) => shown.Add(e.PropertyName);
            source.Port5 = 6000;
            source.RecvMCastIP = "239.0.0.1";
            // Each setter raises ChangeParameterEvent and PropertyChanged with the property name,
            // in the order of the edits.
            Assert.Equal(new[] { "Port5", "RecvMCastIP" }, changed);
            Assert.Equal(changed, shown);
            Assert.Equal(6000, source.Port5);

            // Without a row, the source shows empty text instead of failing.
            Assert.Equal("", new FSSettingsBindSource(null).IP1);
        }

        [Fact]
        public void StationNumbersAreStoredAsIdAndLine()
        {
            ConfigDataSet db = NewSystem();
            StationSettingsBindSource source = StationSource(db, 1);

            source.GroupMember1 = "101";
            source.CalledNo1 = "100";
            source.XferAbs = "101";
            Assert.Equal("1:2", db.Station.Rows[0]["gr_member1"]);
            Assert.Equal("1:1", db.Station.Rows[0]["called_no1"]);
            Assert.Equal("1:2", db.Transfer.Rows[0]["xfer_abs"]);
            // A new source turns "1:2" back into station 101.
            Assert.Equal("101", StationSource(db, 1).GroupMember1);
            Assert.Equal("101", StationSource(db, 1).XferAbs);

            // A number no station has, or no number, clears the member.
            source.GroupMember1 = "555";
            Assert.Equal("", db.Station.Rows[0]["gr_member1"]);
            Assert.Equal("", source.GroupMember1);
            source.CalledNo1 = "";
            Assert.Equal("", db.Station.Rows[0]["called_no1"]);
        }

        [Fact]
        public void EquipmentContactsAreStoredWithTheEquipmentId()
        {
            ConfigDataSet db = NewSystem();
            StationSettingsBindSource source = StationSource(db, 1);

            // FunctionSettings2 hands "ex_id:ch" of its combos; the rows keep "id:ch".
            source.SetDoorRemoteSettings("20:5");
            source.SetContactOutSettings("20:32");
            source.SetTriggerEOutSettings("20:1");
            // The recorder setter takes only an equipment number and stores channel 1: 20 becomes
            // "2:1".
            source.SetStaRecSettings(20);
            Assert.Equal("2:5", db.Station.Rows[0]["door_remote"]);
            Assert.Equal("2:32", db.Station.Rows[0]["calling_no"]);
            Assert.Equal("2:1", db.AudioTrigger.Rows[0]["trigger_eout_id"]);
            Assert.Equal("2:1", db.Station.Rows[0]["rec_id"]);

            source.SetDoorRemoteSettings("");
            // Equipment No. 99 does not exist, so the column is cleared, as it is for "" and -1.
            source.SetContactOutSettings("99:1");
            source.SetStaRecSettings(-1);
            Assert.Equal("", db.Station.Rows[0]["door_remote"]);
            Assert.Equal("", db.Station.Rows[0]["calling_no"]);
            Assert.Equal("", db.Station.Rows[0]["rec_id"]);
        }

        [Fact]
        public void CallAndAudioTriggerModesGoToTheirColumns()
        {
            ConfigDataSet db = NewSystem();
            StationSettingsBindSource source = StationSource(db, 1);
            // The initial row values give AutoMode from receipt_mode false, ModeCall from "CALL",
            // and DetectLevel from a trigger_detect of 0.
            Assert.True(source.AutoMode);
            Assert.True(source.ModeCall);
            Assert.True(source.DetectLevel);

            source.ManualMode = true;
            source.ModeMonitor = true;
            source.DetectAudio = true;
            source.SpPagingInternal = false;
            // ManualMode stores receipt_mode true, ModeMonitor stores "MONITOR", DetectAudio
            // stores 1, and SpPagingInternal goes to sp_paging.
            Assert.Equal(true, db.Station.Rows[0]["receipt_mode"]);
            Assert.Equal("MONITOR", db.AudioTrigger.Rows[0]["trigger_mode"]);
            Assert.Equal((byte)1, db.AudioTrigger.Rows[0]["trigger_detect"]);
            Assert.Equal(false, db.Station.Rows[0]["sp_paging"]);
            source.AutoMode = true;
            Assert.Equal(false, db.Station.Rows[0]["receipt_mode"]);

            // Line 2 has no AudioTrigger row: the trigger shows its defaults and edits go nowhere.
            StationSettingsBindSource noTrigger = StationSource(db, 2);
            noTrigger.ModeRemoteContact = true;
            noTrigger.SetTriggerEOutSettings("20:1");
            Assert.False(noTrigger.ModeRemoteContact);
            Assert.True(noTrigger.DetectLevel);
        }

        [Fact]
        public void COSettingsReadAndWriteTheCORow()
        {
            ConfigDataSet db = NewSystem();
            DataRow co = Add(db.CO, "system_name", Sys, "pk", "SYS_001", "id", (short)1, "co_name", "LINE1",
                "is_enable_did", false, "dil_representative_sta", "", "dil_member_sta2", "");
            DataRow func = Add(db.Func, "system_name", Sys, "pk", "SYS_001", "id", (short)1, "is_pag_signal", true);

            COSettingsBindSource source = new COSettingsBindSource(db, co, func);
            string changed = null;
            ((INotifyPropertyChanged)source).PropertyChanged += (s, e) => changed = e.PropertyName;
            Assert.Equal("LINE1", source.COName);
            Assert.True(source.CallTone);

            source.RepSta = "100";
            Assert.Equal("RepSta", changed);
            source.MemberSta2 = "101";
            source.COName = "LINE2";
            source.DIDEnable = true;
            source.CallTone = false;
            // Station numbers on the CO screen use the same "id:line" form as station screens.
            Assert.Equal("1:1", co["dil_representative_sta"]);
            Assert.Equal("1:2", co["dil_member_sta2"]);
            Assert.Equal("LINE2", co["co_name"]);
            Assert.Equal(true, co["is_enable_did"]);
            Assert.Equal(false, func["is_pag_signal"]);
            // A source without a Func row still resolves "1:1" back to station 100.
            Assert.Equal("100", new COSettingsBindSource(db, co, null).RepSta);

            // A CO unit without a Func row: the call tone shows off and is not stored.
            COSettingsBindSource noFunc = new COSettingsBindSource(db, co, null);
            noFunc.CallTone = true;
            Assert.False(noFunc.CallTone);
        }

        [Fact]
        public void StationCheckBoxesReachTheUnitsCfg()
        {
            // DBConfig takes the system language from the current culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            ConfigDataSet db = ConfigDataSet.CreateEmpty();
            Assert.True(new DBConfig().MakeNewSystem(db, Sys));
            Assert.True(new DBDataConverter(db, Sys).AddData("N-8640DS", 1, 11));
            DataRow station = db.Station.Select("id = 1")[0];
            DataRow transfer = db.Transfer.Select("id = 1")[0];

            StationSettingsBindSource source = new StationSettingsBindSource(db, station, transfer);
            Assert.False(source.Restriction);
            source.Restriction = true;
            source.EnableTrigger = true;
            // Only the station-line text generated for equipment No. 11 is checked; the line of
            // station 1 is written as sta_id=11:1.
            string cfg = new DBDataConverter(db, Sys).GetConfigFileDataByString(11, null, null, null);
            Assert.Contains("is_restriction=ENABLE\r\n", cfg);
            Assert.Contains("sta_id=11:1\r\nis_enable_trigger=ENABLE\r\n", cfg);
            // A new source reads the stored value back, so the edit is kept in the row and not
            // only in the source.
            Assert.True(new StationSettingsBindSource(db, station, transfer).EnableTrigger);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using Xunit;

namespace ConfigurationSoft.Tests
{
    /// <summary>
    /// The System tab of 001: units registered, and the lists of the equipment, station and
    /// system function screens, which hand each edit to their screen by kind.
    /// </summary>
    public class SystemTabTests
    {
        [Fact]
        public void UnitIsRegisteredWithEveryDefaultRowOfItsType()
        {
            // DBConfig takes the system language from the current culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ja-JP");
            ConfigDataSet db = ConfigDataSet.CreateEmpty();
            Assert.True(new DBConfig().MakeNewSystem(db, "SYSA"));
            DBDataConverter converter = new DBDataConverter(db, "SYSA");

            // As EquipmentRegistration's Add: type, lowest free id, chosen equipment number.
            Assert.True(converter.AddData("N-8000EX", 1, 5));
            Assert.True(converter.AddData("N-8515MS", 2, 6));
            Assert.True(converter.AddData("N-8610RM", 3, 7));
            Assert.False(converter.AddData("N-9999XX", 4, 8));

            Assert.Equal(new[] { "1:5:N-8000EX:N-8000EX", "2:6:N-8500MS:N-8510/5MS", "3:7:N-8610RM:N-8610RM" },
                db.Equipment.Select("system_name = 'SYSA'", "id").Select(r => r["id"] + ":" + r["ex_id"] + ":" + r["ex_name"] + ":" + r["ex_type"]));
            Assert.Equal(Enumerable.Range(1, 16), db.Station.Select("id = 1", "line_no").Select(r => (int)(byte)r["line_no"]));
            Assert.All(db.Station.Select("id = 1"), r => Assert.Equal(-1, (int)r["sta_no"]));
            Assert.Equal(54, db.RMFuncKey.Select("id = 3").Length);
            Assert.Equal(6020, (int)db.Equipment.Select("id = 2")[0]["multicast_port"]);
            Assert.Empty(db.Station.Select("id = 4"));
        }

        [Fact]
        public void EquipmentListReportsNumberAndNameEditsButNotImportedSettings()
        {
            EquipmentRegistListSource list = new EquipmentRegistListSource();
            List<string> edits = new List<string>();
            list.ChangeParameterEvent += (kind, row) => edits.Add(kind + ":" + row.ID + ":" + row.EquipmentNo + ":" + row.Name);
            list.AddData(3, false, 7, "EX", "N-8000EX", "192.168.1.1", "80", "192.168.1.1", "80", "0.0.0.0", "255.255.255.0");

            // Dialog_ImportFromScan copies a scan result onto the row and writes it to DB itself.
            list.AddData("10.0.0.5", "255.0.0.0", "8080", "N-8000EX", "Hall", "10.0.0.1");
            EquipmentRegistListData scan = list[1];
            list[0].IPAddress = scan.IPAddress;
            list[0].WebPort = scan.WebPort;
            Assert.Empty(edits);

            list[0].EquipmentNo = 9;
            list[0].Name = "Lobby";
            Assert.Equal(new[] { "EquipmentNo:3:9:EX", "Name:3:9:Lobby" }, edits);
            Assert.Equal(new[] { 0, 0 }, new[] { scan.ID, scan.EquipmentNo });
        }

        [Fact]
        public void StationTableShowsNumbersInTheSystemDigitsAndReportsEachEdit()
        {
            StationTableSource table = new StationTableSource();
            List<string> edits = new List<string>();
            table.ChangeParameterEvent += (kind, data) => edits.Add(kind + ":" + data.ID + ":" + data.Link + ":" + data.GetStaNo());
            table.AddData(1, 5, "N-8000EX", "N-8000EX", 2, "N-8000MS", 7, "Office", 3);
            table.AddData(1, 5, "N-8000EX", "N-8000EX", 3, "", -1, "", 3);
            StationTableData row = table[0];

            Assert.Equal(new[] { "007", "" }, table.Select(r => r.StaNo));
            row.StaNo = "42";
            Assert.Equal("042", row.StaNo);
            row.StaNo = "4x";
            row.StaNo = "";
            row.StaName = "Desk";
            // The station type combo hands back its position's names of every family.
            row.StaType = "N-8010MS_RS-142_RS-450";
            Assert.Equal(new[] { "StaNo:1:2:42", "StaNo:1:2:42", "StaNo:1:2:-1", "StaName:1:2:-1", "StaType:1:2:-1" }, edits);
            Assert.Equal("", row.StaNo);
        }

        [Fact]
        public void SystemFunctionListReportsWhichRoleWasClicked()
        {
            SystemFunctionListSource list = new SystemFunctionListSource();
            List<string> clicks = new List<string>();
            list.ChangeParameterEvent += (kind, row) => clicks.Add(kind + ":" + row.ID + ":" + row.Type);
            list.AddData(true, false, 4, "AF", "N-8000AF", "192.168.1.4", false);
            list.AddData(false, false, 5, "RS", "N-8000RS", "192.168.1.5", false);

            Assert.Equal(new[] { true, false }, list.Select(r => r.IsMasterClock));
            list[1].IsMasterClock = true;
            list[0].IsTimeSignal = true;
            list[0].IsNTPClient = true;
            Assert.Equal(new[] { "MasterClock:5:N-8000RS", "TimeSignal:4:N-8000AF", "NTPclient:4:N-8000AF" }, clicks);

            list.ClearData();
            Assert.Empty(list);
        }
    }
}

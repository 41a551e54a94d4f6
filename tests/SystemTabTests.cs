using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using Xunit;

namespace ConfigurationSoft.Tests
{
    /// <summary>
    /// The System tab of 001: a unit registered as the equipment registration screen does it. The
    /// screens themselves are WPF types and do not run here.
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
    }
}

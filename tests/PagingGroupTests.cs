using System;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Threading;
using Xunit;

namespace ConfigurationSoft.Tests
{
    /// <summary>
    /// The blocking tables of the Groups tab: a row's change reaches the table's listener under
    /// the name of the column it stands for, so the listener can store it in the system's rows.
    /// The screens and items themselves are WPF types and do not run here.
    /// </summary>
    public class PagingGroupTests
    {
        public PagingGroupTests()
        {
            // DBConfig takes the system language from the current culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
        }

        [Fact]
        public void BlockingGroupNumberOfAStationReachesItsRow()
        {
            ConfigDataSet db = NewSystem();
            AddUnit(db, "N-8000EX", 1, 11);
            DataRow station = db.Station.Select("system_name = 'SYS1' and id = 1 and line_no = 2")[0];
            BlockingGroupTableSource table = new BlockingGroupTableSource();
            table.ChangeParameterEvent += (kind, data) => db.Station.Select("pk = '" + data.PK + "'")[0][kind] = (byte)data.BlockNo;
            table.AddData(db.Station.Select("system_name = 'SYS1' and id = 1 and line_no = 1")[0]["pk"].ToString(), 1, 11, "N-8000EX", "EX1", 1, 100, "Sta100", 2, 0);
            table.AddData(station["pk"].ToString(), 1, 11, "N-8000EX", "EX1", 2, 101, "Sta101", true, 2, 0);

            table[1].BlockNo = 5;

            Assert.Equal((byte)5, station["block_gr_no"]);
        }

        [Fact]
        public void BlockingToFlagReachesItsPagingRow()
        {
            ConfigDataSet db = NewSystem();
            BlockingToTableSource table = new BlockingToTableSource();
            table.ChangeParameterEvent += (kind, data) =>
                db.BlockingPaging.Select("system_name = 'SYS1' and pag_no = " + data.No)[0][kind] = data.BlockInfo[int.Parse(kind.Substring(3)) - 1];
            table.AddData("All", 0, new bool[31]);
            table.AddData("7", 7, true, new bool[31]);

            table[1].SetBlockInfo(31, true);

            Assert.True((bool)db.BlockingPaging.Select("system_name = 'SYS1' and pag_no = 7")[0]["grp31"]);
            Assert.False((bool)db.BlockingPaging.Select("system_name = 'SYS1' and pag_no = 0")[0]["grp31"]);
        }

        static ConfigDataSet NewSystem()
        {
            ConfigDataSet db = ConfigDataSet.CreateEmpty();
            Assert.True(new DBConfig().MakeNewSystem(db, "SYS1"));
            return db;
        }

        /// <summary>AddData is private: its caller is the equipment registration screen.</summary>
        static void AddUnit(ConfigDataSet db, string type, short id, short exNo)
        {
            MethodInfo addData = typeof(DBDataConverter).GetMethod("AddData", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.True((bool)addData.Invoke(new DBDataConverter(db, "SYS1"), new object[] { type, id, exNo }));
        }
    }
}

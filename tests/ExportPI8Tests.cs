extern alias ExportPI8;

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace ConfigurationSoft.Tests
{
    using ConfigDataSet = ExportPI8::ConfigurationSoft.ConfigDataSet;
    using DBDataConverter = ExportPI8::ConfigurationSoft.DBDataConverter;

    public class ExportPI8Tests
    {
        /// <summary>
        /// The tables as ConnectDB fills them with "select * from": the old database's schema is
        /// the entity classes of ExportPI8/src/ExportPI8 (built into 001), one column per
        /// [Column] property, less the four NTP columns 001 added to SystemInfo. ConnectDB needs
        /// SQL Server, so the tables go in through the private setters.
        /// </summary>
        static ConfigDataSet EmptyDataSet()
        {
            string[] addedFor001 = { "NTP_client_id", "svr_addr", "NTP_port", "NTP_start_time" };
            ConfigDataSet db = new ConfigDataSet();
            foreach (PropertyInfo property in typeof(ConfigDataSet).GetProperties().Where(p => p.PropertyType == typeof(DataTable)))
            {
                Type entity = typeof(global::ConfigurationSoft.DBConfig).Assembly.GetType("ExportPI8." + property.Name);
                if (entity == null)
                    continue; // ExtSysInfo, RMFuncKey and RMPattern are 001's; the old database has none
                DataTable table = db.DataSet.Tables.Add(entity.Name);
                property.SetValue(db, table);
                foreach (PropertyInfo p in entity.GetProperties())
                    if (p.GetCustomAttributes(false).Any(a => a.GetType().Name == "ColumnAttribute") && !addedFor001.Contains(p.Name))
                        table.Columns.Add(p.Name, p.PropertyType);
            }
            return db;
        }

        /// <summary>Adds one system: a SystemInfo row and two rows in every other table.</summary>
        static void AddSystem(ConfigDataSet db, string system, int seed)
        {
            foreach (DataTable table in db.DataSet.Tables)
            {
                for (int r = 0; r < (table == db.SystemInfo ? 1 : 2); r++)
                {
                    DataRow row = table.NewRow();
                    int n = seed + r * 50;
                    foreach (DataColumn c in table.Columns)
                    {
                        n++;
                        if (c.ColumnName == "system_name")
                            row[c] = system;
                        else if (c.ColumnName == "pk")
                            row[c] = system + "_" + r;
                        else if (c.DataType == typeof(string))
                            // The names the readers take as Shift_JIS carry Japanese text.
                            row[c] = (c.ColumnName == "pag_name" || c.ColumnName == "ex_name" || c.ColumnName == "sta_name" ? "受付" : c.ColumnName) + n;
                        else if (c.DataType == typeof(bool))
                            row[c] = n % 3 == 0;
                        else
                            row[c] = Convert.ChangeType(n % 250, c.DataType);
                    }
                    table.Rows.Add(row);
                }
            }
        }

        [Fact]
        public void Export_WritesOnePI8PerSystem_That001OpensWithTheSameRows()
        {
            ConfigDataSet db = EmptyDataSet();
            AddSystem(db, "SYS-A", 0);
            AddSystem(db, "SYS-B", 100);
            string folder = TestSupport.TempFolder();

            // As Window1.MainProc does it: one folder, one converter and one file per system.
            foreach (DataRow system in db.SystemInfo.Select(null, "system_name"))
            {
                string name = system["system_name"].ToString();
                Directory.CreateDirectory(Path.Combine(folder, name));
                Assert.True(new DBDataConverter(db, name).MakePI8File(Path.Combine(folder, name + @"\" + name + ".pi8")));
            }

            // As 001 opens them at its start: DBConfig.ReadSystems reads each system folder's
            // .pi8 into its own data set.
            global::ConfigurationSoft.ConfigDataSet read = global::ConfigurationSoft.ConfigDataSet.CreateEmpty();
            Assert.Equal(new[] { "SYS-A", "SYS-B" }, new global::ConfigurationSoft.DBConfig().ReadSystems(read, folder).OrderBy(n => n));
            foreach (string name in new[] { "SYS-A", "SYS-B" })
            foreach (DataTable table in db.DataSet.Tables)
            {
                DataRow[] expected = table.Select("system_name = '" + name + "'");
                DataTable readTable = read.DataSet.Tables[table.TableName];
                DataRow[] actual = readTable.Select("system_name = '" + name + "'");
                Assert.True(expected.Length == actual.Length, table.TableName);
                for (int i = 0; i < expected.Length; i++)
                    foreach (DataColumn c in table.Columns)
                    {
                        object value = Convert.ChangeType(expected[i][c], readTable.Columns[c.ColumnName].DataType);
                        Assert.True(Equals(value, actual[i][c.ColumnName]),
                            table.TableName + "." + c.ColumnName + ": " + value + " != " + actual[i][c.ColumnName]);
                    }
            }
            Assert.StartsWith("受付", read.Station.Rows[0]["sta_name"].ToString());
        }
    }
}

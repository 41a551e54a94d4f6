using System.Data.Linq;
using ExportPI8;

namespace ConfigurationSoft
{
    /// <summary>
    /// LINQ to SQL context over the tables of the old configuration database (N8000Config.mdf) that
    /// DBConfig.MakeNewSystem(string) fills; the entity classes are those of 002 ExportPI8.
    /// </summary>
    public class ConfigDataDataContext : DataContext
    {
        public ConfigDataDataContext(string connection)
            : base(connection)
        {
        }

        public Table<SystemInfo> SystemInfo { get { return GetTable<SystemInfo>(); } }
        public Table<Paging> Paging { get { return GetTable<Paging>(); } }
        public Table<BlockingGroup> BlockingGroup { get { return GetTable<BlockingGroup>(); } }
        public Table<BlockingPaging> BlockingPaging { get { return GetTable<BlockingPaging>(); } }
    }
}

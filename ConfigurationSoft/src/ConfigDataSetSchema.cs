using System.IO;

namespace ConfigurationSoft
{
    public partial class ConfigDataSet
    {
        /// <summary>
        /// Creates the set with its 21 tables empty, with their columns and primary keys, from
        /// ConfigDataSet.xsd; 001 keeps its data in .pi8 files and never opens the database.
        /// </summary>
        public static ConfigDataSet CreateEmpty()
        {
            ConfigDataSet db = new ConfigDataSet();
            using (Stream schema = typeof(ConfigDataSet).Assembly.GetManifestResourceStream("ConfigurationSoft.ConfigDataSet.xsd"))
            {
                db.DataSet.ReadXmlSchema(schema);
            }
            db.SetTables();
            return db;
        }
    }
}

/*
 * Builds a connection string to a SQL Server Express database file from a path stored in the
 * registry, then loads a fixed list of tables into one DataSet and exposes each through its own
 * property. A caller constructs the object and then calls ConnectDB, which fills the DataSet and,
 * at its end, calls SetTables so the table properties point at the loaded tables. Until ConnectDB
 * has run, every table property is null.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Microsoft.Win32;

namespace ConfigurationSoft
{
    public partial class ConfigDataSet
    {
        public ConfigDataSet()
        {
            DataSet = new DataSet();

            String strSubKey = @"Software\Microsoft\Windows\CurrentVersion\App Paths\N8000.exe";
            String strKeyName = "Path";

            try
            {
                // OpenSubKey returns null when the key is absent, so the next line throws
                // NullReferenceException, which the empty catch swallows, leaving
                // m_strConnectionString null.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(strSubKey);
                String strPsNetworkFolderPath = (String)key.GetValue(strKeyName);
                key.Close();
                // The folder path is joined straight to the file name, so the registry value must
                // end with a separator: "C:\App\" gives "C:\App\N8000Config.mdf", while "C:\App"
                // would give "C:\AppN8000Config.mdf".
                m_strConnectionString = "Data Source=.\\SQLEXPRESS;AttachDbFilename=\"" + strPsNetworkFolderPath
                + "N8000Config.mdf\";Integrated Security=TRUE;User Instance=TRUE;Connection Timeout=60";
            }catch(NullReferenceException)
            {

            } 
        }

        public void ConnectDB()
        {
            // DataSet has a public setter, so it can be null here; in that case nothing is loaded
            // and the table properties keep their old values.
            if (DataSet == null) return;

            using (SqlConnection conn = new SqlConnection(m_strConnectionString))
            {
            conn.Open();

            foreach(string strtableName in m_strTableName)
            {
            // Each query is "select * from " plus the name, so the whole table is read; the name
            // also becomes the DataTable name inside DataSet.
            SqlDataAdapter adapter = new SqlDataAdapter(m_strSelectHeader + strtableName, conn);
            // Fill creates the named DataTable the first time; on a later ConnectDB call it adds
            // rows to the table that already exists.
            adapter.Fill(DataSet, strtableName);
            }
            }

            // Runs after the connection is disposed; the filled tables stay in memory in DataSet.
            SetTables();
        }

        /// <summary>
        /// Points the table properties at the tables of DataSet.
        /// </summary>
        private void SetTables()
        {
            AF = DataSet.Tables["AF"];
            AFExternalCtrl = DataSet.Tables["AFExternalCtrl"];
            AudioMI = DataSet.Tables["AudioMI"];
            AudioTrigger = DataSet.Tables["AudioTrigger"];
            BlockingGroup = DataSet.Tables["BlockingGroup"];
            BlockingPaging = DataSet.Tables["BlockingPaging"];
            CO = DataSet.Tables["CO"];
            Contact = DataSet.Tables["Contact"];
            Equipment = DataSet.Tables["Equipment"];
            EquipmentPagSetting = DataSet.Tables["EquipmentPagSetting"];
            Func = DataSet.Tables["Func"];
            Paging = DataSet.Tables["Paging"];
            SamplingAdjust = DataSet.Tables["SamplingAdjust"];
            ScanMonitorGroup = DataSet.Tables["ScanMonitorGroup"];
            Station = DataSet.Tables["Station"];
            SystemInfo = DataSet.Tables["SystemInfo"];
            TimeEvent = DataSet.Tables["TimeEvent"];
            Transfer = DataSet.Tables["Transfer"];
            // Tables that only the .pi8 files hold; the database has none of them.
            ExtSysInfo = DataSet.Tables["ExtSysInfo"];
            // Tables looks up names case-insensitively and returns null for a missing name, so
            // these three properties stay null unless DataSet already held such tables.
            RMFuncKey = DataSet.Tables["RMFuncKey"];
            RMPattern = DataSet.Tables["RMPattern"];
        }
        /// <summary>
        /// Returns null when the registry lookup in the constructor failed.
        /// </summary>
        public string GetConnectionString()
        {
            return m_strConnectionString;
        }

        public DataSet DataSet
        {
            get;
            set;
        }

        public DataTable AF
        {
            get;
            private set;
        }

        public DataTable AFExternalCtrl
        {
            get;
            private set;
        }

        public DataTable AudioMI
        {
            get;
            private set;
        }

        public DataTable AudioTrigger
        {
            get;
            private set;
        }

        public DataTable BlockingGroup
        {
            get;
            private set;
        }

        public DataTable BlockingPaging
        {
            get;
            private set;
        }

        public DataTable CO
        {
            get;
            private set;
        }

        public DataTable Contact
        {
            get;
            private set;
        }

        public DataTable Equipment
        {
            get;
            private set;
        }

        public DataTable EquipmentPagSetting
        {
            get;
            private set;
        }

        public DataTable Func
        {
            get;
            private set;
        }

        public DataTable Paging
        {
            get;
            private set;
        }

        public DataTable SamplingAdjust
        {
            get;
            private set;
        }

        public DataTable ScanMonitorGroup
        {
            get;
            private set;
        }

        public DataTable Station
        {
            get;
            private set;
        }

        public DataTable SystemInfo
        {
            get;
            private set;
        }

        public DataTable TimeEvent
        {
            get;
            private set;
        }

        public DataTable Transfer
        {
            get;
            private set;
        }

        public DataTable ExtSysInfo
        {
            get;
            private set;
        }

        public DataTable RMFuncKey
        {
            get;
            private set;
        }

        public DataTable RMPattern
        {
            get;
            private set;
        }

        private string m_strConnectionString;
        /// <summary>
        /// Order sets the load order only; each name must match a string used in SetTables, or that
        /// property stays null.
        /// </summary>
        private string[] m_strTableName = { "AF", "AFExternalCtrl", "AudioMI", "AudioTrigger", "BlockingGroup",
            "BlockingPaging", "CO", "Contact", "Equipment", "EquipmentPagSetting", "Func", "Paging", "SamplingAdjust", "ScanMonitorGroup", "Station", "SystemInfo", "TimeEvent", "Transfer" };
        /// <summary>
        /// The trailing space separates the keyword from the table name appended in ConnectDB.
        /// </summary>
        private string m_strSelectHeader = "select * from ";
    }
}

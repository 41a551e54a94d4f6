/*
 * Keeps one row per equipment entry for a bound list. AddData builds a FileIOSelectBindData from
 * the given values and appends it, which the observable collection reports to bound controls, and
 * ClearData removes every row. Every row property except Check is fixed at construction; Check is
 * the only one with a public setter, so a bound check box can change it.
 */
using System.Collections.ObjectModel;

namespace N8000
{
    class FileIOSelectBindSource : ObservableCollection<FileIOSelectBindData>
    {
        public void AddData(short exNo, string ipAddress, string exType, string exName, bool check)
        {
            FileIOSelectBindData data = new FileIOSelectBindData(exNo, ipAddress, exType, exName, check);
            this.Add(data);
        }

        public void AddData(short exNo, string ipAddress, string subnetMask, string exType, string exName, bool check)
        {
            FileIOSelectBindData data = new FileIOSelectBindData(exNo, ipAddress, subnetMask, exType, exName, check);
            this.Add(data);
        }

        public void ClearData()
        {
            this.Clear();
        }
    }

    /// <summary>
    /// One row of FileIOSelectBindSource; the shorter constructor leaves SubnetMask null.
    /// </summary>
    class FileIOSelectBindData
    {
        public FileIOSelectBindData(short exNo, string ipAddress, string exType, string exName, bool check)
            : this(exNo, ipAddress, null, exType, exName, check)
        {
        }

        public FileIOSelectBindData(short exNo, string ipAddress, string subnetMask, string exType, string exName, bool check)
        {
            this.ExNo = exNo;
            this.IPAddress = ipAddress;
            this.SubnetMask = subnetMask;
            this.ExType = exType;
            this.ExName = exName;
            this.Check = check;
        }

        /// <summary>
        /// ExNo, IPAddress, SubnetMask, ExType and ExName have private setters, so these values can
        /// only change by replacing the whole row.
        /// </summary>
        public short ExNo { get; private set; }

        public string IPAddress { get; private set; }

        public string SubnetMask { get; private set; }

        public string ExType { get; private set; }

        public string ExName { get; private set; }

        public bool Check { get; set; }
    }
}

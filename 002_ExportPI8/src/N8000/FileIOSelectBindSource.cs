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
}

using System;
using System.Data;

namespace ConfigurationSoft
{
    /// <summary>
    /// The values NetworkSettings shows, read from one Equipment row. NetworkSettings checks each
    /// input and writes it into the row itself, then builds a new source (UpdateAll), so the
    /// properties only read. A null row shows empty boxes.
    /// </summary>
    public class NetworkSettingsBindSource
    {
        private DataRow m_equipment;

        public NetworkSettingsBindSource(DataRow equipment)
        {
            m_equipment = equipment;
        }

        public string IPAddress { get { return GetValue("ip_address"); } }
        public string SubnetMask { get { return GetValue("subnet"); } }
        public string DefaultGateway { get { return GetValue("gateway"); } }
        public string WebPort { get { return GetValue("webs_port"); } }
        public string TCPPort { get { return GetValue("tcp_port"); } }
        public string UDPPort { get { return GetValue("udp_port"); } }
        public string NetworkID { get { return GetValue("network_id"); } }
        public string WanIPAddress { get { return GetValue("wan_ip_addr"); } }
        public string WanWebPort { get { return GetValue("wan_webs_port"); } }
        public string WanTCPPort { get { return GetValue("wan_tcp_port"); } }
        public string WanUDPPort { get { return GetValue("wan_udp_port"); } }

        private string GetValue(string column)
        {
            return m_equipment == null ? "" : m_equipment[column].ToString();
        }
    }
}

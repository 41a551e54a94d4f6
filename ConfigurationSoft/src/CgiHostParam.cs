/*
 * Builds an HTTP base address from an IP address, a port and a path, all fixed at construction.
 * GetHost parses the address text to pick the form, and GetUrl appends the stored path to that
 * result.
 */
using System.Net;
using System.Net.Sockets;
using MELDARIA.CommonLib.Net.Interface;

namespace ConfigurationSoft
{
    public class CgiHostParam : ICgiHostInfo
    {
        public CgiHostParam(string ipAddress, int port, string url)
        {
            this.ipAddress = ipAddress;
            this.port = port;
            this.url = url;
        }

        public string GetHost()
        {
            var serverHostURL = string.Empty;
            IPAddress ipaddress;
            // Text that is not an IP literal skips the switch, so an empty string is returned and
            // GetUrl yields just the path. Null comes back only for a parsed address of another
            // family.
            if (IPAddress.TryParse(ipAddress, out ipaddress))
            {
                switch (ipaddress.AddressFamily)
                {
                    case AddressFamily.InterNetwork:
                        serverHostURL += "http://" + ipAddress + ":" + port.ToString() + "/";
                        break;
                    case AddressFamily.InterNetworkV6:
                        serverHostURL += "http://[" + ipAddress + "]:" + port.ToString() + "/";
                        break;
                    default:
                        return null;
                }
            }

            return serverHostURL;
        }

        public string ipAddress { get; private set; }

        public int port { get; private set; }

        private string url { get; set; }

        public string GetIPAddress()
        {
            return ipAddress;
        }

        public int GetPort()
        {
            return port;
        }

        public string GetUrl()
        {
            var serverhost = GetHost();
            if (serverhost != null)
            {
                serverhost += url;
                return serverhost;
            }
            return null;
        }
    }

}

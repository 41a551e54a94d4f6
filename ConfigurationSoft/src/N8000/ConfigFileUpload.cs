/*
 * Posts a configuration file over HTTP and, only if the reply is exactly "OK", switches to
 * reset.cgi and sends a GET with a timeout of 1000 to restart the device.
 */
using MySocket;

namespace N8000
{
    public class ConfigFileUpload : HTTPSocket
    {
        public ConfigFileUpload(string ipaddress, int port, string url) : base(ipaddress, port, url)
        {
        }

        public ConfigFileUpload(int id, string ipaddress, int port, string url) : base(id, ipaddress, port, url)
        {
        }

        /// <summary>
        /// ファイルアップロードの開始
        /// </summary>
        public void UploadStart()
        {
            this.Post();

            if(this.m_receiveString == "OK")
            {
                this.ChangeTargetURL("reset.cgi");
                this.SetTimeoutTime(1000);
                this.Get();
            }
        }
    }
}

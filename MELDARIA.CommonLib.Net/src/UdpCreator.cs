using MELDARIA.CommonLib.Net.Interface;

namespace MELDARIA.CommonLib.Net
{
    /// <summary>
    /// UDP 工人 建構者
    /// </summary>
    public class UdpCreator : IUdpCreator
    {
        /// <summary>
        /// 取得 UDP Client
        /// </summary>
        /// <returns>回應UDP Client物件</returns>
        public IUdpClientResponsibility GetUdpClient()
        {
            // Each call returns a separate worker with its own socket and callback list.
            return new UdpWorker();
        }

        /// <summary>
        /// 取得 UDP Server
        /// </summary>
        /// <returns>回應UDP Server物件</returns>
        public IUdpServerResponsibility GetUdpServer()
        {
            // The same class serves as server; the caller must call Bind to receive.
            return new UdpWorker();
        }


    }
}

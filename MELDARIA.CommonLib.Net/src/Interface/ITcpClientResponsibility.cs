/*
 * TCP client that connects to, sends to, times out and disconnects individual hosts, and lists the
 * hosts it knows.
 */
using System.Collections.ObjectModel;

namespace MELDARIA.CommonLib.Net.Interface
{
    public interface ITcpClientResponsibility : ISubject
    {
        void Connect(IHostInfo host);
        void Connect(IHostInfo host, int timeout);
        void Send(IHostInfo host, byte[] data);
        void SetTimeout(IHostInfo host, int timeout);
        void Disconnect(IHostInfo host);
        ObservableCollection<IHostInfo> GetHostInfo();
    }
}

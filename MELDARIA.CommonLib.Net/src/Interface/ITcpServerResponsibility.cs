/*
 * TCP server that listens on a port, talks to each connected host and can be closed as a whole.
 */
using System.Collections.ObjectModel;

namespace MELDARIA.CommonLib.Net.Interface
{
    public interface ITcpServerResponsibility : ISubject
    {
        void Listen(int port);
        void Send(IHostInfo host, byte[] data);
        void SetTimeout(IHostInfo host, int timeout);
        void Disconnect(IHostInfo host);
        void Close();
        ObservableCollection<IHostInfo> GetHostInfo();
    }
}

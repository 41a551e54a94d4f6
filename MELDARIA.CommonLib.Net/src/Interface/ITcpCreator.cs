/*
 * Factory for TCP clients, optionally sized by a worker count, and for TCP servers.
 */
namespace MELDARIA.CommonLib.Net.Interface
{
    public interface ITcpCreator
    {
        ITcpClientResponsibility GetTcpClient();
        ITcpClientResponsibility GetTcpClient(int workerSize);
        ITcpServerResponsibility GetTcpServer();
    }
}

/*
 * Factory that returns UDP clients and UDP servers.
 */
namespace MELDARIA.CommonLib.Net.Interface
{
    public interface IUdpCreator
    {
        IUdpClientResponsibility GetUdpClient();
        IUdpServerResponsibility GetUdpServer();
    }
}

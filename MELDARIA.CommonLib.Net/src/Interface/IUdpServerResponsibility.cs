/*
 * UDP role that adds binding to a local port and closing.
 */
namespace MELDARIA.CommonLib.Net.Interface
{
    public interface IUdpServerResponsibility : IUdpResponsibility
    {
        void Bind(int port);
        void Close();
    }
}

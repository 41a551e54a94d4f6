/*
 * Common UDP role: listener registration and sending bytes to a host.
 */
namespace MELDARIA.CommonLib.Net.Interface
{
    public interface IUdpResponsibility : ISubject
    {
        
        void Send(IHostInfo host, byte[] data);
    }
}

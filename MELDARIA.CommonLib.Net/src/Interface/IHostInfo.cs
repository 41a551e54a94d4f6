/*
 * Identifies a network endpoint by IP address string and port.
 */
namespace MELDARIA.CommonLib.Net.Interface
{
    public interface IHostInfo
    {
        string GetIPAddress();
        int GetPort();
    }
}

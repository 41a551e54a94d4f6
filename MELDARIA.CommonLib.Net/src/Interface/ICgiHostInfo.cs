/*
 * Host description for CGI requests that adds a URL to IHostInfo's address and port.
 */
namespace MELDARIA.CommonLib.Net.Interface
{
    public interface ICgiHostInfo : IHostInfo
    {
        string GetUrl();
    }
}

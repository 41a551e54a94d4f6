namespace MELDARIA.CommonLib.Net.Interface
{
    /// <summary>
    /// UDP endpoint that only sends.
    /// </summary>
    public interface IUdpClientResponsibility : IUdpResponsibility
    {
    }
}

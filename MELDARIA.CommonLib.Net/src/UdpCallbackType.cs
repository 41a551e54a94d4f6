/*
 * Kinds of UDP event passed to IUdpCallback.UdpNotifyEvent; Sent is 0 and the rest follow.
 */
namespace MELDARIA.CommonLib.Net
{
    public enum UdpCallbackType
    {
    	Sent = 0,
    	Received,
    	BindingResult,
    	ServerClosed
    }
}

/*
 * Kinds of TCP event passed to ITcpCallback.TcpNotifyEvent; Connected is 0 and the rest follow.
 */
namespace MELDARIA.CommonLib.Net
{
    public enum TcpCallbackType
    {
    	Connected = 0,
    	Disconnected,
    	Sent,
    	Received,
    	BindingResult,
    	ServerClosed
    }
}

/*
 * States a TCP worker can be in; Idle is 0 and the rest count up.
 */
namespace MELDARIA.CommonLib.Net
{
    public enum TcpWorkerState
    {
    	Idle = 0,
    	PreparingToWait,
    	Waiting,
    	PreparingToClose,
    	Connecting,
    	PreparingToConnect,
    	ReceivingSendCallback
    }
}

/*
 * Reads or writes a socket option on the connection to a given host. Each method returns a success
 * flag, and GetOption passes the value back through its ref parameter.
 */
using System.Net.Sockets;

namespace MELDARIA.CommonLib.Net.Interface
{
    public interface ISocketOption
    {
        bool GetOption(IHostInfo host,
                        SocketOptionLevel level,
                        SocketOptionName name,
                        ref object value);
                        
        bool SetOption(IHostInfo host,
                        SocketOptionLevel level,
                        SocketOptionName name,
                        object value);
    }
}

/*
 * Notifications from a TCP endpoint about a host: exceptions, and typed events with an untyped
 * payload.
 */
using System;

namespace MELDARIA.CommonLib.Net.Interface
{
    public interface ITcpCallback
    {
        void TcpException(IHostInfo host,
                            Exception e);

        void TcpNotifyEvent(IHostInfo host,
                                TcpCallbackType type,
                                object data);
    }
}

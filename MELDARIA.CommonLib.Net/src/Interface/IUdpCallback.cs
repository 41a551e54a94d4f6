/*
 * Notifications from a UDP endpoint: exceptions, and typed events with an untyped payload.
 */
using System;

namespace MELDARIA.CommonLib.Net.Interface
{
    public interface IUdpCallback
    {
        void UdpException(
                IHostInfo host,
                Exception e);

        void UdpNotifyEvent(
                IHostInfo host,
                UdpCallbackType type,
                object data);
    }
}

/*
 * Result notifications for one CGI request: a status, a status with a response body, or an
 * exception. CgiController both receives these from its workers and passes them on to its
 * listeners.
 */
using System;
using System.Net;

namespace MELDARIA.CommonLib.Net.Interface
{
    public interface ICgiCallback
    {
        void ReceiveCgiStatus(
                ICgiHostInfo host, 
                HttpStatusCode code,
                string description);

        void ReceiveCgiMessage(
                ICgiHostInfo host, 
                HttpStatusCode code,
                string description,
                string recvMessage);

        void CgiException(ICgiHostInfo host,
                Exception e);

        void CgiWebException(ICgiHostInfo host,
                WebException e);
    }
}

/*
 * Callback for CGI exchanges: completion with HTTP status, description and received text, failure
 * with its exception, and activity turning on or off.
 */
using System;
using MELDARIA.CommonLib.Net;
using MELDARIA.CommonLib.Net.Interface;
using System.Net;

namespace ConfigurationSoft
{
    public interface ICgiControllerCallback
    {
        void cgiCommunicationDone(ICgiHostInfo host, HttpStatusCode code, String description, String recvMessage);
        void cgiCommunicationError(ICgiHostInfo host, Exception e);
        void cgiCommunicationActiveness(Boolean state);
    }
}

using System;
using System.Diagnostics;

namespace MELDARIA.WPFHelper
{
    /// <summary>
    /// Error log of the helpers. Called from socket, timer and thread-pool threads, so it goes
    /// through the thread-safe Trace listeners and never throws.
    /// </summary>
    public static class LoggingHelper
    {
        public static void ErrorLog(Exception e)
        {
            try
            {
                Trace.TraceError("{0:yyyy/MM/dd HH:mm:ss} {1}", DateTime.Now, e);
            }
            catch
            {
            }
        }
    }
}

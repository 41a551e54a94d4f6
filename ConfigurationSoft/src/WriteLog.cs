using System;
using System.Diagnostics;

namespace ConfigurationSoft
{
    /// <summary>
    /// Logs an exception that the caller catches and goes on from (to the trace listeners).
    /// </summary>
    public class WriteLog
    {
        public WriteLog(Exception e)
        {
            Trace.TraceError(DateTime.Now.ToString() + " " + e.ToString());
        }
    }
}

using System;

using MELDARIA.CommonLib.Net.Interface;

namespace MELDARIA.CommonLib.Net
{
    /// <summary>
    /// Cgi Specifier
    /// </summary>
    public class CgiWorkerSpecifier
    {
        /// <summary>
        /// 建構
        /// </summary>
        /// <param name="specifier"></param>
        public CgiWorkerSpecifier(Object specifier, ICgiHostInfo host)
        {
            // The specifier is kept as it was passed, without checks; null is allowed.
            this.Specifier = specifier;
            this.CgiHostInfo = host;
        }

        /// <summary>
        /// specifier
        /// </summary>
        public Object Specifier { get; set; }

        /// <summary>
        /// Cgi 主機資訊
        /// </summary>
        public ICgiHostInfo CgiHostInfo { get; set; }
    }
}

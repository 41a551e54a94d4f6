using System;

namespace MELDARIA.NetworkConfig
{
    /// <summary>
    /// NotifyCommEventArgs
    /// </summary>
    public class NotifyCommEventArgs : EventArgs
    {
        /// <summary>
        /// NotifyCommEventArgs
        /// </summary>
        /// <param name="cm">cm</param>
        public NotifyCommEventArgs(INotifyCommManager cm)
        {
            // The manager is set once here; the private setter keeps handlers from replacing it.
            CommManager = cm;
        }

        /// <summary>
        /// CommManager
        /// </summary>
        public INotifyCommManager CommManager { get; private set; }
    }

    
}

/*
 * Builds a WPF view showing a caller-supplied message; errors while loading it are logged, not
 * thrown.
 */
using System;
using System.Windows;

namespace MELDARIA.NetworkConfig
{
    /// <summary>
    /// WaitForFinish.xaml 的交互逻辑
    /// </summary>
    public partial class WaitForFinish
    {
        public WaitForFinish(string sMessage)
        {
            try
            {                
                InitializeComponent();
                // Must follow InitializeComponent, which creates m_lblMessage from the markup.
                m_lblMessage.Text = sMessage;
            }
            catch (Exception ex)
            {
                WPFHelper.LoggingHelper.ErrorLog(ex);
            }
        } 
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using MELDARIA.WPFHelper;

namespace MELDARIA.NetworkConfig
{
    /// <summary>
    /// Gives the selected units consecutive addresses: the start address, the mask and how many
    /// of the selection to renumber. The caller steps past addresses that other units hold.
    /// </summary>
    public partial class IPCollectiveSettingDlg : System.Windows.Window
    {
        #region 変数／定数

        private TextBox[] m_aryHost;
        private TextBox[] m_arySubnet;
        private int m_nSelected;

        #endregion

        /// <summary>
        /// IPCollectiveSettingDlg
        /// </summary>
        /// <param name="lstSelected">the selected units, in the order they are numbered</param>
        /// <param name="lstSettings">all units</param>
        public IPCollectiveSettingDlg(List<TCPIPSettingInfo> lstSelected, TCPIPSettingCollection lstSettings)
        {
            try
            {
                InitializeComponent();
                m_aryHost = new TextBox[] { m_tbHost1, m_tbHost2, m_tbHost3, m_tbHost4 };
                m_arySubnet = new TextBox[] { m_tbSubnet1, m_tbSubnet2, m_tbSubnet3, m_tbSubnet4 };
                m_nSelected = lstSelected.Count;
                CollectiveSize = lstSelected.Count;
            }
            catch ( Exception ex )
            {
                LoggingHelper.ErrorLog( ex );
                throw ex;
            }
        }

        #region プロパティ

        /// <summary>
        /// HostAddress (the suggested start)
        /// </summary>
        public IPAddress HostAddress { get; set; }

        /// <summary>
        /// SubnetMask
        /// </summary>
        public IPAddress SubnetMask { get; set; }

        /// <summary>
        /// Host1..Host4: the start address chosen
        /// </summary>
        public ushort Host1 { get; private set; }
        public ushort Host2 { get; private set; }
        public ushort Host3 { get; private set; }
        public ushort Host4 { get; private set; }

        /// <summary>
        /// CollectiveSize: how many of the selection get new addresses
        /// </summary>
        public int CollectiveSize { get; private set; }

        #endregion

        private void Window_Loaded( object sender, RoutedEventArgs e )
        {
            try
            {
                if ( HostAddress != null )
                {
                    IPSettingDlg.InitEntries( m_aryHost, HostAddress.GetAddressBytes() );
                }
                if ( SubnetMask != null )
                {
                    IPSettingDlg.InitEntries( m_arySubnet, SubnetMask.GetAddressBytes() );
                }
                m_tbCount.Text = CollectiveSize.ToString();
                m_tbHost1.Focus();
            }
            catch ( Exception ex )
            {
                LoggingHelper.ErrorLog( ex );
            }
        }

        /// <summary>
        /// OK is enabled while the start address (first part 1-223, not 127), the mask parts and
        /// the number (1 to the selection's size) are all valid.
        /// </summary>
        private void ProcessTextChanged( object sender, TextChangedEventArgs e )
        {
            int result;
            bool bValid = IPSettingDlg.IsValidEntry( m_tbHost1.Text, 1, 223, out result ) && result != 127;
            bValid &= m_aryHost.Skip( 1 ).Concat( m_arySubnet ).All( tb => IPSettingDlg.IsValidEntry( tb.Text, out result ) );
            bValid &= IPSettingDlg.IsValidEntry( m_tbCount.Text, 1, m_nSelected, out result );
            m_btnOK.IsEnabled = bValid;
        }

        private void m_btnOK_Click( object sender, RoutedEventArgs e )
        {
            try
            {
                Host1 = ushort.Parse( m_tbHost1.Text );
                Host2 = ushort.Parse( m_tbHost2.Text );
                Host3 = ushort.Parse( m_tbHost3.Text );
                Host4 = ushort.Parse( m_tbHost4.Text );
                SubnetMask = IPAddress.Parse( String.Format( "{0}.{1}.{2}.{3}", m_tbSubnet1.Text, m_tbSubnet2.Text, m_tbSubnet3.Text, m_tbSubnet4.Text ) );
                CollectiveSize = int.Parse( m_tbCount.Text );
                this.DialogResult = true;
                this.Close();
            }
            catch ( Exception ex )
            {
                LoggingHelper.ErrorLog( ex );
            }
        }

        #region InitLanguage

        /// <summary>
        /// ・言語リソースの読込／反映
        /// </summary>
        /// <param name="lngData">言語データ</param>
        public void InitLanguage( Dictionary.LanguageData lngData )
        {
            if ( lngData != null )
            {
                foreach ( int Key in lngData.LngList.GetKeyList() )
                {
                    switch ( Key )
                    {
                    case 51:
                        m_btnOK.Content = lngData.LngList.GetByIndex( lngData.LngList.IndexOfKey( Key ) );
                        break;
                    case 52:
                        m_btnCancel.Content = lngData.LngList.GetByIndex( lngData.LngList.IndexOfKey( Key ) );
                        break;
                    case 40004:
                        m_tbIPAddress.Text = (String)lngData.LngList.GetByIndex( lngData.LngList.IndexOfKey( Key ) );
                        break;
                    case 40005:
                        m_tbSubnetMask.Text = (String)lngData.LngList.GetByIndex( lngData.LngList.IndexOfKey( Key ) );
                        break;
                    }
                }
            }
        }
        #endregion
    }
}

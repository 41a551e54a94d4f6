/*
 * Modal dialog for entering an IPv4 host address, subnet mask and default gateway, plus a web port
 * and unit name in the NX mode. One constructor edits an existing entry and limits host octets by
 * its NIC mask; the other hides the mask and gateway groups. Callers set the public address
 * properties before showing, and Window_Loaded copies them into the octet boxes and validates
 * them. Each text change is routed by ProcessTextChanged to the matching check. That check records
 * failing boxes in the shared m_lstInvalid list and enables OK only when the list is empty, and
 * CheckValidHost can then disable OK for a duplicate address. OK parses the boxes back into the
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MELDARIA.WPFHelper;
using System.Windows;
using System.Windows.Controls;
using System.Net;
using System.Windows.Input;
using Microsoft.VisualBasic;

namespace MELDARIA.NetworkConfig
{
    /// <summary>
    /// IPSettingDlg.xaml の相互作用ロジック
    /// </summary>
    public partial class IPSettingDlg : System.Windows.Window
    {
        #region 変数／定数

        /// <summary>
        /// 入力項目
        /// </summary>
        private TextBox[] m_aryHost;
        /// <summary>
        /// The subnet and gateway arrays stay null when the NX constructor is used, so code that
        /// reaches them outside that mode's paths must test for null, as ProcessTextChanged does.
        /// </summary>
        private TextBox[] m_arySubnet;
        private TextBox[] m_aryDG;

        /// <summary>
        /// エラー項目
        /// </summary>
        private List<object> m_lstInvalid = new List<object>();

        /// <summary>
        /// These are the default checkbox captions; InitLanguage replaces them when the language
        /// data carries the matching keys.
        /// </summary>
        private string m_enableSubnetMaskConfig = "Enable Subnet Mask Configuration";
        private string m_enableDefaultGatewayConfig = "Enable Default Gateway Configuration";

        #endregion

        /// <summary>
        /// IPSettingDlg
        /// </summary>
        /// <param name="lstSettings">lstSettings</param>
        public IPSettingDlg(TCPIPSettingInfo tsi, TCPIPSettingCollection lstSettings)
        {
            try
            {
                InitializeComponent();
                SelectedInfo = tsi;
                lstOthers = lstSettings;
                // The NIC mask decides in Window_Loaded which host octets may be edited.
                NICIPv4Mask = tsi.SubnetMask;

                // Boxes are listed in octet order, so index i in each array, and in a mask's byte
                // array, refers to the same octet.
                m_aryHost = new TextBox[] { m_tbHost1, m_tbHost2, m_tbHost3, m_tbHost4 };
                m_arySubnet = new TextBox[] { m_tbSubnet1, m_tbSubnet2, m_tbSubnet3, m_tbSubnet4 };
                m_aryDG = new TextBox[] { m_tbDG1, m_tbDG2, m_tbDG3, m_tbDG4 };
                // OK starts disabled and is enabled only after the entries pass validation.
                m_btnOK.IsEnabled = false;
            }
            catch ( Exception ex )
            {
                LoggingHelper.ErrorLog( ex );
                throw ex;
            }
        }

        /// <summary>
        /// NX IPSettingDlg
        /// </summary>
        /// <param name="lstSettings">lstSettings</param>
        public IPSettingDlg(TCPIPSettingCollection lstSettings)
        {
            try
            {
                InitializeComponent();
                lstOthers = lstSettings;
                // Hiding the mask and gateway groups leaves m_arySubnet, m_aryDG and NICIPv4Mask
                // unset, so Window_Loaded enables every host box.
                m_grdSubnet.Visibility = Visibility.Collapsed;
                m_grdDefaultGW.Visibility = Visibility.Collapsed;

                m_chkIsEditGWEnabled.Visibility = Visibility.Collapsed;

                m_aryHost = new TextBox[] { m_tbHost1, m_tbHost2, m_tbHost3, m_tbHost4 };

            }
            catch ( Exception ex )
            {
                LoggingHelper.ErrorLog( ex );
                throw ex;
            }
        }

        #region プロパティ

        /// <summary>
        /// HostAddress
        /// </summary>
        public IPAddress HostAddress
        {
            get;
            set;
        }

        /// <summary>
        /// SubnetMask
        /// </summary>
        public IPAddress SubnetMask
        {
            get;
            set;
        }

        /// <summary>
        /// DefaultGW
        /// </summary>
        public IPAddress DefaultGW
        {
            get;
            set;
        }

        /// <summary>
        /// NICIPv4Mask
        /// </summary>
        private IPAddress NICIPv4Mask
        {
            get;
            set;
        }

        /// <summary>
        /// SelectedInfo
        /// </summary>
        private TCPIPSettingInfo SelectedInfo
        {
            get;
            set;
        }

        /// <summary>
        /// lstOthers
        /// </summary>
        private TCPIPSettingCollection lstOthers
        {
            get;
            set;
        }

        /// <summary>
        /// WebPort(NXのみ)
        /// </summary>
        public UInt16 WebPort
        {
            get;
            set;
        }

        /// <summary>
        /// UnitName(NXのみ)
        /// </summary>
        public string UnitName
        {
            get;
            set;
        }

        /// <summary>
        /// Mode
        /// </summary>
        public string Mode
        {
            // The setter only switches visibility: "NX" shows the web port, name and subnet-edit
            // controls, and any other value, null included, collapses them.
            set
            {
                switch (value)
                {
                case "NX":
                    m_grdWebPort.Visibility = Visibility.Visible;
                    m_grdName.Visibility = Visibility.Visible;

                    m_chkIsEditSubnetEnabled.Visibility = Visibility.Visible;
                    break;
                default:
                    m_grdWebPort.Visibility = Visibility.Collapsed;
                    m_grdName.Visibility = Visibility.Collapsed;

                    m_chkIsEditSubnetEnabled.Visibility = Visibility.Collapsed;
                    break;
                }
            }
        }

        #endregion

        /// <summary>
        /// Window_Loaded
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void Window_Loaded( object sender, RoutedEventArgs e )
        {
            try
            {
                if ( HostAddress != null )
                {
                    // Each property fills its four boxes only if the caller set it; groups that
                    // were not set keep the text they already have.
                    InitEntries( m_aryHost, HostAddress.GetAddressBytes() );
                }
                if ( SubnetMask != null )
                {
                    InitEntries( m_arySubnet, SubnetMask.GetAddressBytes() );
                }
                if ( DefaultGW != null )
                {
                    InitEntries( m_aryDG, DefaultGW.GetAddressBytes() );
                }
                if ( NICIPv4Mask != null )
                {
                    byte[] mask = NICIPv4Mask.GetAddressBytes();
                    int i = 0;
                    // maskが0xFFになっていない部分のTextBoxを入力可能にします
                    foreach ( TextBox tb in m_aryHost )
                    {
                        if ( mask[i] != 0xFF )
                        {
                            tb.IsEnabled = true;
                        }
                        i++;
                    }
                }
                else
                {
                    // With no NIC mask, all four host octets are editable.
                    foreach ( TextBox tb in m_aryHost )
                    {
                        tb.IsEnabled = true;
                    }
                }

                // Focus goes to the first enabled host box.
                foreach ( TextBox tb in m_aryHost )
                {
                    if ( tb.IsEnabled )
                    {
                        tb.Focus();
                        break;
                    }
                }

                // WebPort is 0 unless the caller set it, so the box shows "0" by default.
                m_tbWP.Text = WebPort.ToString();
                if (UnitName != null)
                {
                    m_tbName.Text = UnitName;
                }

                // Validation runs once on the loaded values so OK reflects them before any typing,
                // and the duplicate check runs only if nothing is recorded invalid.
                CheckEntries( m_aryHost );
                if ( m_btnOK.IsEnabled == true )
                {
                    CheckValidHost();
                }
            }
            catch ( Exception ex )
            {
                LoggingHelper.ErrorLog( ex );
            }
        }


        /// <summary>
        /// m_btnOK_Click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void m_btnOK_Click( object sender, RoutedEventArgs e )
        {
            try
            {
                // A parse failure here goes to the catch, which logs it and leaves the dialog open
                // with DialogResult unset.
                string hostip = String.Format( "{0}.{1}.{2}.{3}", m_tbHost1.Text, m_tbHost2.Text, m_tbHost3.Text, m_tbHost4.Text );
                HostAddress = IPAddress.Parse( hostip );
                string subnet = String.Format( "{0}.{1}.{2}.{3}", m_tbSubnet1.Text, m_tbSubnet2.Text, m_tbSubnet3.Text, m_tbSubnet4.Text );
                SubnetMask = IPAddress.Parse( subnet );
                // The gateway is read only while its group is visible; otherwise DefaultGW keeps
                // its earlier value.
                if(m_grdDefaultGW.Visibility == Visibility.Visible)
                {
                    string dg = String.Format( "{0}.{1}.{2}.{3}", m_tbDG1.Text, m_tbDG2.Text, m_tbDG3.Text, m_tbDG4.Text );
                    DefaultGW = IPAddress.Parse( dg );
                }

                UInt16 wp = 0;
                // An unparsable port keeps the previous WebPort instead of writing 0.
                if( UInt16.TryParse(m_tbWP.Text, out wp))
                {
                    WebPort = wp;
                }

                UnitName = m_tbName.Text;
                this.DialogResult = true;
                this.Close();
            }
            catch ( Exception ex )
            {
                LoggingHelper.ErrorLog( ex );
            }
        }


        /// <summary>
        /// ProcessLostFocus
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void ProcessLostFocus( object sender, RoutedEventArgs e )
        {
            try
            {
                TextBox tb = e.OriginalSource as TextBox;

                // For the name box, the text is converted to half-width characters and then each
                // Hiragana or CJK ideograph character is dropped; for example, full-width "ＡＢ"
                // becomes "AB".
                if (m_tbName == tb)
                {
                    string strName = "";

                    string str = Strings.StrConv((sender as TextBox).Text, VbStrConv.Narrow, 0);
                    for (int i = 0; i < str.Length; i++)
                    {
                        if (System.Text.RegularExpressions.Regex.IsMatch(str.Substring(i, 1), @"^\p{IsHiragana}*$") ||
                            System.Text.RegularExpressions.Regex.IsMatch(str.Substring(i, 1), @"^\p{IsCJKUnifiedIdeographs}*$"))
                        {
                        }
                        else
                        {
                            strName += str.Substring(i, 1);
                        }
                    }

                    // If every character was removed, the fixed default name is put in rather than
                    // leaving the box empty.
                    if (strName == "")
                    {
                        strName = "N-8000";
                    }

                    (sender as TextBox).Text = strName;
                }


                if ( tb != null )
                {
                    tb.SelectAll();
                }
            }
            catch ( Exception ex )
            {
                LoggingHelper.ErrorLog( ex );
            }
        }

        /// <summary>
        /// Applies the same name filtering as ProcessLostFocus, but on the Return key.
        /// </summary>
        private void m_tbName_KeyDown( object sender, KeyEventArgs e )
        {
            if (e.Key == Key.Return)
            {
                string strName = "";

                string str = Strings.StrConv((sender as TextBox).Text, VbStrConv.Narrow, 0);
                for (int i = 0; i < str.Length; i++)
                {
                    if (System.Text.RegularExpressions.Regex.IsMatch(str.Substring(i, 1), @"^\p{IsHiragana}*$") ||
                        System.Text.RegularExpressions.Regex.IsMatch(str.Substring(i, 1), @"^\p{IsCJKUnifiedIdeographs}*$"))
                    {
                    }
                    else
                    {
                        strName += str.Substring(i, 1);
                    }
                }

                if (strName == "")
                {
                    strName = "N-8000";
                }

                (sender as TextBox).Text = strName;
            }
        }

        /// <summary>
        /// ProcessTextChanged
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void ProcessTextChanged( object sender, TextChangedEventArgs e )
        {
            try
            {
                TextBox tb = e.OriginalSource as TextBox;
                // A host change reruns the range checks, and only while OK is enabled (no box
                // recorded invalid) the duplicate check, because CheckValidHost parses the four
                // boxes as one address.
                if ( m_aryHost.Contains( tb ) )
                {
                    // ホストを示すエントリー欄の場合
                    CheckEntries( m_aryHost );
                    if ( m_btnOK.IsEnabled == true )
                    {
                        CheckValidHost();
                    }
                }
                else if ( m_arySubnet != null && m_arySubnet.Contains( tb ) )
                {
                    // ネットマスクエントリー欄の場合
                    CheckMaskEntries( m_arySubnet );
                }
                else if ( m_aryDG != null && m_aryDG.Contains( tb ) )
                {
                    // デフォルトゲートウエイエントリー欄
                    CheckEntries( m_aryDG );
                }
                else if ( m_tbWP == tb )
                {
                    CheckEntries( m_tbWP );
                }
                else if ( m_tbName == tb )
                {
                    // The name is converted to half-width in place; CheckEntries then just clears
                    // it from the invalid list, since it range-checks only the port box.
                    string strName;
                    strName = Strings.StrConv(m_tbName.Text, VbStrConv.Narrow, 0);
                    m_tbName.Text = strName;
                    CheckEntries(m_tbName);
                }
            }
            catch ( Exception ex )
            {
                LoggingHelper.ErrorLog( ex );
            }
        }


        /// <summary>
        /// m_chkIsEditSubnetEnabled_Checked
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void m_chkIsEditSubnetEnabled_Checked( object sender, RoutedEventArgs e )
        {
            try
            {
                CheckBox cb = e.OriginalSource as CheckBox;

                // Checking enables all four mask boxes and unchecking disables them; the handler
                // reads IsChecked, so one method can serve both events.
                if ( cb.IsChecked == true )
                {
                    foreach ( TextBox tb in m_arySubnet )
                    {
                        tb.IsEnabled = true;
                    }
                }
                else
                {
                    foreach ( TextBox tb in m_arySubnet )
                    {
                        tb.IsEnabled = false;
                    }
                }
            }
            catch ( Exception ex )
            {
                LoggingHelper.ErrorLog( ex );
            }
        }

        private void m_chkIsEditGWEnabled_Checked( object sender, RoutedEventArgs e )
        {
            try
            {
                CheckBox cb = e.OriginalSource as CheckBox;

                if ( cb.IsChecked == true )
                {
                    // Gateway octets are enabled where the NIC mask byte is not 0xFF, as for the
                    // host boxes; this relies on NICIPv4Mask having been set by the editing
                    // constructor.
                    byte[] mask = NICIPv4Mask.GetAddressBytes();
                    int i = 0;
                    // maskが0xFFになっていない部分のTextBoxを入力可能にします
                    foreach ( TextBox tb in m_aryDG )
                    {
                        if ( mask[i] != 0xFF )
                        {
                            tb.IsEnabled = true;
                        }
                        i++;
                    }
                }
                else
                {
                    foreach ( TextBox tb in m_aryDG )
                    {
                        tb.IsEnabled = false;
                    }
                }
                // Revalidating the mask also enables the host and gateway boxes at each position
                // whose mask octet parses in range, while this checkbox is checked or
                // indeterminate.
                CheckMaskEntries(m_arySubnet);
            }
            catch ( Exception ex )
            {
                LoggingHelper.ErrorLog( ex );
            }
        }

        private void ProcessPreviewTextInput( object sender, TextCompositionEventArgs e )
        {
            try
            {
                int value;
                if ( e.Text.Equals( "." ) )
                {
                    e.Handled = true;
                    UIElement ue = e.OriginalSource as UIElement;
                    if ( ue != null )
                    {
                        ue.MoveFocus( new TraversalRequest( FocusNavigationDirection.Next ) );
                    }
                }

                // 0-9のみ
                else if ( !IsValidEntry( e.Text, 0, 9, out value ) )
                {
                    // Any input that does not parse to a single value from 0 to 9 is rejected;
                    // multi-character input such as "12" fails the range too.
                    e.Handled = true;
                }
            }
            catch ( Exception ex )
            {
                LoggingHelper.ErrorLog( ex );
            }
        }

        /// <summary>
        /// Same digit filter, but a dot is simply rejected instead of moving focus.
        /// </summary>
        private void ProcessPreviewTextInput_Number( object sender, TextCompositionEventArgs e )
        {
            try
            {
                int value;

                // 0-9のみ
                if ( !IsValidEntry( e.Text, 0, 9, out value ) )
                {
                    e.Handled = true;
                }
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
                // Each key in the language list replaces one caption; keys with no case, and the
                // three keys in the empty case, change nothing.
                foreach ( int Key in lngData.LngList.GetKeyList() )
                {
                    switch ( Key )
                    {
                    case 51:
                        m_btnOK.Content = lngData.LngList.GetByIndex( lngData.LngList.IndexOfKey( Key ) );
                        break;
                    case 52:
                        m_btnCancel.Content = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(Key));
                        break;
                    case 11111:
                        m_enableSubnetMaskConfig = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(Key));
                        break;
                    case 11112:
                        m_enableDefaultGatewayConfig = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(Key));
                        break;
                    case 40002:
                        m_tbEquipmentName.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(Key));
                        break;
                    case 40004:
                        m_tbIPAddress.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(Key));
                        break;
                    case 40005:
                        m_tbSubnetMask.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(Key));
                        break;
                    case 40006:
                        m_tbDefaultGateway.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(Key));
                        break;
                    case 40009:
                        m_tbWebPort.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(Key));
                        break;
                    case 40003:
                    case 40007:
                    case 40008:
                        break;
                    }
                }
            }

            // 共有定義内にないて固定
            m_chkIsEditSubnetEnabled.Content = m_enableSubnetMaskConfig;
            // The checkbox captions are set after the loop even without language data, so they
            // show either the looked-up text or the English defaults.
            m_chkIsEditGWEnabled.Content = m_enableDefaultGatewayConfig;
        }
        #endregion

        /// <summary>
        /// GetValueOfIPAddress
        /// </summary>
        /// <param name="ipa">ipa</param>
        /// <returns></returns>
        public static long GetValueOfIPAddress( IPAddress ipa )
        {
            byte[] ary = ipa.GetAddressBytes();
            return (Int64)BitConverter.ToInt32( ary, 0 ) & 0xFFFFFFFF;
        }

        /// <summary>
        /// IsValidEntry
        /// </summary>
        /// <param name="sEntry"></param>
        /// <param name="nResult"></param>
        /// <returns></returns>
        public static bool IsValidEntry( string sEntry, out int nResult )
        {
            // The range defaults to 0-255, the range of one IPv4 octet.
            return IsValidEntry( sEntry, 0, 255, out nResult );
        }

        /// <summary>
        /// IsValidEntry
        /// </summary>
        /// <param name="sEntry"></param>
        /// <param name="nMin"></param>
        /// <param name="nMax"></param>
        /// <param name="nResult"></param>
        /// <returns></returns>
        public static bool IsValidEntry( string sEntry, int nMin, int nMax, out int nResult )
        {
            // TryParse rejects non-numeric text and the range test rejects values outside
            // nMin..nMax; nResult still holds the parsed number when only the range fails, for
            // example "300" returns false with nResult 300.
            if ( Int32.TryParse( sEntry, out nResult ) && nResult >= nMin && nResult <= nMax )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// InitEntries
        /// </summary>
        /// <param name="aryEntries"></param>
        /// <param name="bEntries"></param>
        public static void InitEntries( TextBox[] aryEntries, byte[] bEntries )
        {
            // bEntries must hold at least one byte per box; an IPv4 address supplies exactly four.
            int i = 0;
            foreach ( TextBox tb in aryEntries )
            {
                tb.Text = bEntries[i].ToString();
                tb.SelectAll();
                i++;
            }
        }

        public void CheckEntries( TextBox[] aryEntries )
        {
            bool bValid;
            int result;
            foreach ( TextBox tb in aryEntries )
            {
                bValid = true;

                // 入力が無い場合
                if ( tb.Text.Length < 1 )
                {
                    bValid = false;
                }

                // 上位エントリーの場合 127.0.0.1を除去
                else if ( tb == aryEntries[0] )
                {
                    if ( IsValidEntry( tb.Text, 1, 223, out result ) == false )
                    {
                        bValid = false;
                    }
                    else if ( result == 127 )
                    {
                        bValid = false;
                    }
                }

                // 常にチェック
                else if ( IsValidEntry( tb.Text, 0, 255, out result ) == false )
                {
                    bValid = false;
                }

                // エントリーエラーチェック
                if ( bValid == true )
                {
                    // Remove and the Contains guard keep each box in m_lstInvalid at most once, so
                    // the count is the number of distinct failing boxes across all groups.
                    m_lstInvalid.Remove( tb );
                }
                else if ( !m_lstInvalid.Contains( tb ) )
                {
                    m_lstInvalid.Add( tb );
                }
            }

            // OK depends on the whole shared list, so a bad mask or port box keeps OK disabled
            // even when all host boxes pass.
            if ( m_lstInvalid.Count == 0 )
            {
                m_btnOK.IsEnabled = true;
            }
            else
            {
                m_btnOK.IsEnabled = false;
            }
        }

        public void CheckEntries(TextBox Entries)
        {
            bool bValid;
            bValid = true;

            // Only the port box is checked (non-empty, 0-65535); any other box passed here, such
            // as the name box, counts as valid and is cleared from the invalid list.
            if (Entries.Name == "m_tbWP")
            {

                // 入力が無い場合
                if (Entries.Text.Length < 1)
                {
                    bValid = false;
                }
                else
                {
                    int result;
                    if (!IsValidEntry(Entries.Text, 0, 65535, out result))
                    {
                        bValid = false;
                    }
                }
            }

            // エントリーエラーチェック
            if (bValid == true)
            {
                m_lstInvalid.Remove(Entries);
            }
            else if (!m_lstInvalid.Contains(Entries))
            {
                m_lstInvalid.Add(Entries);
            }

            if (m_lstInvalid.Count == 0)
            {
                m_btnOK.IsEnabled = true;
            }
            else
            {
                m_btnOK.IsEnabled = false;
            }
        }

        /// <summary>
        /// CheckMaskEntries
        /// </summary>
        /// <param name="aryEntries">aryEntries</param>
        public void CheckMaskEntries(TextBox[] aryEntries)
        {
            // bExist1 becomes true once any 0 bit is seen, scanning from the top bit of the first
            // octet to the bottom bit of the last; a 1 bit after that makes the octet invalid, so
            // the mask must be all ones followed by all zeros.
            bool bExist1 = false;
            int nb = 0;
            foreach (TextBox tb in aryEntries)
            {
                bool isValid = true;

                // 入力が無い場合
                if (tb.Text.Length < 1)
                {
                    isValid = false;
                }

                // 常にチェック
                else
                {
                    int result;
                    if (IsValidEntry(tb.Text, 0, 255, out result) == false)
                    {
                        isValid = false;
                    }
                    else
                    {
                        // A parsable mask octet also enables the host box at the same position,
                        // and the gateway box while its checkbox is checked or indeterminate.
                        m_aryHost[nb].IsEnabled = true;

                        if (m_chkIsEditGWEnabled.IsChecked == true || m_chkIsEditGWEnabled.IsChecked == null)
                        {
                            m_aryDG[nb].IsEnabled = true;
                        }


                        for (int j = 0; j < 8; j++)
                        {
                            if (result >= 128)
                            {
                                if (bExist1 == true)
                                {
                                    isValid = false;
                                    break;
                                }
                            }
                            if (result < 128)
                            {
                                bExist1 = true;
                            }
                            result = result << 1;
                            // The shift moves the next bit into the 128 position, and masking to 8
                            // bits drops the bit shifted out so the next test does not see it
                            // again.
                            result = result & 0xFF; // 8ビット幅にマスク
                        }
                    }
                }

                // エントリーエラーチェック
                if (isValid == true)
                {
                    m_lstInvalid.Remove(tb);
                }
                else if (!m_lstInvalid.Contains(tb))
                {
                    m_lstInvalid.Add(tb);
                }
                // nb keeps the host and gateway boxes aligned with the mask octet being checked.
                ++nb;
            }

            if (m_lstInvalid.Count == 0)
            {
                m_btnOK.IsEnabled = true;
            }
            else
            {
                m_btnOK.IsEnabled = false;
            }
        }

        /// <summary>
        /// CheckValidHost
        /// </summary>
        private void CheckValidHost()
        {
            // This runs only while OK is enabled, so each host box holds a number from 0 to 255
            // and Parse accepts the joined text.
            string hostip = String.Format( "{0}.{1}.{2}.{3}", m_tbHost1.Text, m_tbHost2.Text, m_tbHost3.Text, m_tbHost4.Text );
            IPAddress ip = IPAddress.Parse( hostip );

            // すでに同じIPアドレスが設定されていないかどうかをチェックする
            // まず現在の設定リストと比較
            bool bSame = false;
            // Matching any other entry's host address, or the NIC address of the entry being
            // edited, marks the address as taken; OK is then disabled and no message is shown.
            foreach ( TCPIPSettingInfo t in lstOthers )
            {
                if ( t.HostAddress.Equals( ip ) )
                {
                    bSame = true;
                }
            }

            // 現在の設定済みのIP以外であることをチェックする
            if ( bSame == false )
            {
                // SelectedInfo is null when the NX constructor is used, so there only the other
                // entries are compared.
                if ( SelectedInfo != null )
                {
                    if ( ip.Equals( SelectedInfo.NICAddress ) )
                    {
                        bSame = true;
                    }
                }
            }

            if ( bSame == true )
            {
                m_btnOK.IsEnabled = false;
            }

        }
    }
}

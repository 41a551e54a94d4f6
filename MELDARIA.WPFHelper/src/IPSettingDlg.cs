/*
 * Lets the user edit an IPv4 host address as four octet text boxes and, in the full layout, a
 * subnet mask and default gateway as well. Each constructor fills and enables the boxes. The
 * keystroke, text-change and lost-focus handlers then filter input and revalidate it. Every box
 * that fails validation is kept in one shared list, and the OK button is enabled only while that
 * list is empty. On OK the box texts are parsed back into the public address properties and the
 * dialog result is set true. Two constructors hide the subnet and gateway groups and work only
 * with the host boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Net;

namespace MELDARIA.WPFHelper
{
    /// <summary>
    /// IPSettingDlg.xaml 的互動邏輯
    /// </summary>
    public partial class IPSettingDlg : Window
    {
        #region Fields
        /// <summary>
        /// Host boxes in octet order; box i pairs with byte i of an address or mask. This stays
        /// unassigned when the bool constructor gets false.
        /// </summary>
        TextBox[] m_aryHost;
        /// <summary>
        /// Subnet boxes in octet order; this and the gateway array are assigned only by the
        /// four-address constructor.
        /// </summary>
        TextBox[] m_arySubnet;
        TextBox[] m_aryDG;
        /// <summary>
        /// Text boxes whose content currently fails validation, shared by every group. A box
        /// appears at most once, and the OK button is enabled only when the list is empty.
        /// </summary>
        List<Object> m_lstInvalid = new List<object>();
        #endregion

        #region Constructors
        /// <summary>
        /// 獨立控制IPSettingDlg視窗建構函式
        /// </summary>
        /// <param name="ipHostAddress">IP位址</param>
        /// <param name="ipSubnetMask">子網路遮罩</param>
        /// <param name="ipDefaultGW">預設路由</param>
        /// <param name="ipNICIPv4Mask">網路介面卡IP遮罩</param>
        public IPSettingDlg(IPAddress ipHostAddress, IPAddress ipSubnetMask, IPAddress ipDefaultGW, IPAddress ipNICIPv4Mask)
        {
            try
            {
                InitializeComponent();
                this.HostAddress = ipHostAddress;
                this.SubnetMask = ipSubnetMask;
                this.DefaultGW = ipDefaultGW;
                this.NICIPv4Mask = ipNICIPv4Mask;

                m_aryHost = new TextBox[] { m_tbHost1, m_tbHost2, m_tbHost3, m_tbHost4 };
                m_arySubnet = new TextBox[] { m_tbSubnet1, m_tbSubnet2, m_tbSubnet3, m_tbSubnet4 };
                m_aryDG = new TextBox[] { m_tbDG1, m_tbDG2, m_tbDG3, m_tbDG4 };

                // Each address must yield at least four bytes, one per box. A null address throws
                // here, and the catch below logs and rethrows it.
                InitEntries(m_aryHost, HostAddress.GetAddressBytes());
                InitEntries(m_arySubnet, SubnetMask.GetAddressBytes());
                InitEntries(m_aryDG, DefaultGW.GetAddressBytes());

                byte[] bNICMask = ipNICIPv4Mask.GetAddressBytes();
                int nIndex = 0;
                foreach (TextBox tb in m_aryHost)
                {
                    if (bNICMask[nIndex] != 255)
                    {
                        tb.IsEnabled = true;
                    }
                    nIndex++;
                }
                foreach (TextBox tb in m_aryHost)
                {
                    if (tb.IsEnabled)
                    {
                        tb.Focus();
                        break;
                    }
                }
            }
            catch (Exception err)
            {
                // Every constructor logs a failure and then rethrows it, so the caller sees
                // construction fail.
                LoggingHelper.ErrorLog(err);
                throw err;
            }
        }
        /// <summary>
        /// 子物件呼叫IPSettingDlg視窗建構函式，僅讓使用者輸入主機IP
        /// </summary>
        /// <param name="bOnlyHostAddress">僅讓使用者輸入主機IP</param>
        public IPSettingDlg(bool bOnlyHostAddress)
        {
            try
            {
                InitializeComponent();
                // With false, only the window is initialized: the arrays stay unassigned and every
                // address property stays null.
                if (bOnlyHostAddress)
                {
                    m_grdSubnet.Visibility = Visibility.Collapsed;
                    m_grdDefaultGW.Visibility = Visibility.Collapsed;
                    m_chkIsEditGWEnabled.Visibility = Visibility.Collapsed;
                    m_aryHost = new TextBox[] { m_tbHost1, m_tbHost2, m_tbHost3, m_tbHost4 };
                    foreach (TextBox tb in m_aryHost)
                    {
                        tb.IsEnabled = true;
                    }
                    foreach (TextBox tb in m_aryHost)
                    {
                        if (tb.IsEnabled)
                        {
                            tb.Focus();
                            break;
                        }
                    }
                    // Validates whatever text the layout put in the boxes, so the OK button's
                    // state matches it from the start.
                    CheckEntries(m_aryHost);
                }
            }
            catch (Exception err)
            {
                LoggingHelper.ErrorLog(err);
                throw err;
            }

        }
        /// <summary>
        /// 子物件呼叫IPSettingDlg視窗建構函式，僅讓使用者輸入主機IP，並且顯示選擇過的IP位址在UI上
        /// </summary>
        /// <param name="ipHostAddress">主機IP</param>
        public IPSettingDlg(IPAddress ipHostAddress)
        {
            try
            {
                InitializeComponent();
                // Only the host group is shown. SubnetMask, DefaultGW and the adapter mask stay
                // null, so OK changes only HostAddress.
                m_grdSubnet.Visibility = Visibility.Collapsed;
                m_grdDefaultGW.Visibility = Visibility.Collapsed;
                m_chkIsEditGWEnabled.Visibility = Visibility.Collapsed;
                this.HostAddress = ipHostAddress;
                m_aryHost = new TextBox[] { m_tbHost1, m_tbHost2, m_tbHost3, m_tbHost4 };
                InitEntries(m_aryHost, HostAddress.GetAddressBytes());
                foreach (TextBox tb in m_aryHost)
                {
                    tb.IsEnabled = true;
                }
                foreach (TextBox tb in m_aryHost)
                {
                    if (tb.IsEnabled)
                    {
                        tb.Focus();
                        break;
                    }
                }
                CheckEntries(m_aryHost);
            }
            catch (Exception err)
            {
                LoggingHelper.ErrorLog(err);
                throw err;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// IP位址
        /// </summary>
        public IPAddress HostAddress
        {
            get;
            private set;
        }
        /// <summary>
        /// 子網路遮罩
        /// </summary>
        public IPAddress SubnetMask
        {
            // Replaced on OK only while the subnet group is visible; otherwise it keeps its
            // constructor value, which is null in the host-only constructors.
            get;
            private set;
        }
        /// <summary>
        /// 預設路由
        /// </summary>
        public IPAddress DefaultGW
        {
            get;
            private set;
        }
        /// <summary>
        /// 網路介面卡IP遮罩
        /// </summary>
        private IPAddress NICIPv4Mask { get; set; }
        #endregion

        #region Event handler
        /// <summary>
        /// 當[確認]按鈕被按下時
        /// </summary>
        /// <param name="sender">事件來源</param>
        /// <param name="e">事件參數</param>
        private void m_btnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Box text is joined as dotted decimal and parsed. If Parse rejects the text, for
                // example because a box is empty, the exception is logged and the dialog stays
                // open. Any property already assigned earlier in this method keeps its new value.
                string sHost = String.Format("{0}.{1}.{2}.{3}", m_tbHost1.Text, m_tbHost2.Text, m_tbHost3.Text, m_tbHost4.Text);
                this.HostAddress = IPAddress.Parse(sHost);
                if (m_grdSubnet.Visibility == System.Windows.Visibility.Visible)
                {
                    string sSubnet = String.Format("{0}.{1}.{2}.{3}", m_tbSubnet1.Text, m_tbSubnet2.Text, m_tbSubnet3.Text, m_tbSubnet4.Text);
                    this.SubnetMask = IPAddress.Parse(sSubnet);
                }
                if (m_grdDefaultGW.Visibility == System.Windows.Visibility.Visible)
                {
                    string sDG = String.Format("{0}.{1}.{2}.{3}", m_tbDG1.Text, m_tbDG2.Text, m_tbDG3.Text, m_tbDG4.Text);
                    this.DefaultGW = IPAddress.Parse(sDG);
                }
                this.DialogResult = true;
                this.Close();
            }
            catch (Exception err)
            {
                LoggingHelper.ErrorLog(err);
            }
        }
        /// <summary>
        /// [IP位址1]、[預設路由1]等... 放棄聚焦時產生的事件
        /// </summary>
        /// <param name="sender">事件來源</param>
        /// <param name="e">事件參數</param>
        private void ProcessLostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                // Sources that are not a TextBox are ignored; a TextBox that lost focus gets its
                // whole text selected.
                TextBox tb = e.OriginalSource as TextBox;
                if (tb != null)
                {
                    tb.SelectAll();
                }
            }
            catch (Exception err)
            {
                LoggingHelper.ErrorLog(err);
            }
        }
        /// <summary>
        /// 主機IP或預設路由文字變動時產生的事件
        /// </summary>
        /// <param name="sender">事件來源</param>
        /// <param name="e">事件參數</param>
        private void ProcessTextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Revalidates the whole group the changed box belongs to, so the first-octet rule
                // in CheckEntries applies. Changes in subnet boxes match neither array and are not
                // validated here.
                TextBox tb = e.OriginalSource as TextBox;
                if (m_aryHost.Contains(tb))
                {
                    CheckEntries(m_aryHost);
                }
                else if (m_aryDG.Contains(tb))
                {
                    CheckEntries(m_aryDG);
                }
            }
            catch (Exception err)
            {
                LoggingHelper.ErrorLog(err);
            }
        }
        /// <summary>
        /// 預設路由文字變動時產生的事件
        /// </summary>
        /// <param name="sender">事件來源</param>
        /// <param name="e">事件參數</param>
        private void m_tbDG_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Validates only the changed box, not its group. Only the first host box gets the
                // 1–223, not-127 range. Every other box, including the first gateway box, must
                // parse to 0–255, and empty text fails parsing.
                TextBox tb = e.OriginalSource as TextBox;
                int nValue;
                bool bIsValid = true;
                if (tb == m_tbHost1)
                {
                    if (IsValidEntry(tb.Text, 1, 223, out nValue) == false)
                    {
                        bIsValid = false;
                    }
                    else
                    {
                        if (nValue == 127)
                        {
                            bIsValid = false;
                        }
                    }
                }
                else
                {
                    if (IsValidEntry(tb.Text, 0, 255, out nValue) == false)
                    {
                        bIsValid = false;
                    }
                }
                // Unlike CheckEntries, this changes the button only at transitions: it is
                // re-enabled when the last invalid box leaves the list, and disabled when a box
                // first joins it.
                if (bIsValid)
                {
                    m_lstInvalid.Remove(tb);
                    if (m_lstInvalid.Count == 0)
                    {
                        m_btnOK.IsEnabled = true;
                    }
                }
                else
                {
                    if (!m_lstInvalid.Contains(tb))
                    {
                        m_lstInvalid.Add(tb);
                        m_btnOK.IsEnabled = false;
                    }
                }
            }
            catch (Exception err)
            {
                LoggingHelper.ErrorLog(err);
            }
        }
        /// <summary>
        /// 當[閘道器位址]核取方塊的核取狀態改變時產生的事件
        /// </summary>
        /// <param name="sender">事件來源</param>
        /// <param name="e">事件參數</param>
        private void m_chkIsEditGWEnabled_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // IsChecked is nullable, so only an explicit true counts as checked. Both false
                // and the indeterminate state disable every gateway box.
                CheckBox chk = e.OriginalSource as CheckBox;
                if (chk.IsChecked == true)
                {
                    // Same rule as for the host boxes in the four-address constructor: a gateway
                    // octet is editable only where the adapter mask byte is not 255. NICIPv4Mask
                    // is set only by that constructor.
                    byte[] bNICMask = NICIPv4Mask.GetAddressBytes();
                    int nIndex = 0;
                    foreach (TextBox tb in m_aryDG)
                    {
                        if (bNICMask[nIndex] != 255)
                        {
                            tb.IsEnabled = true;
                        }
                        nIndex++;
                    }
                }
                else
                {
                    foreach (TextBox tb in m_aryDG)
                    {
                        tb.IsEnabled = false;
                    }
                }
            }
            catch (Exception err)
            {
                LoggingHelper.ErrorLog(err);
            }
        }
        /// <summary>
        /// 當[IP位址]輸入字元時產生的事件
        /// </summary>
        /// <param name="sender">事件來源</param>
        /// <param name="e">事件參數</param>
        private void ProcessPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            try
            {
                int nResult;
                // A typed dot is swallowed and moves focus to the next element in tab order, so
                // the user can type 192.168 straight across the boxes.
                if (e.Text.Equals("."))
                {
                    e.Handled = true;
                    UIElement fe = e.OriginalSource as UIElement;
                    if (fe != null)
                    {
                        fe.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }
                }
                else
                {
                    // Any other input passes only if it parses as an integer from 0 to 9. The
                    // range check on the whole octet happens in the text-change handlers.
                    if (IsValidEntry(e.Text, 0, 9, out nResult) == false)
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception err)
            {
                LoggingHelper.ErrorLog(err);
            }
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// 取得值-从IP位址
        /// </summary>
        /// <param name="ipa"></param>
        /// <returns></returns>
        public static Int64 GetValueOfIPAddress(IPAddress ipa)
        {
            byte[] bAddress = ipa.GetAddressBytes();
            return BitConverter.ToInt32(bAddress, 0) & 0xffffffff;
        }
        /// <summary>
        /// 檢查輸入的字串是否合法(0-255)
        /// </summary>
        /// <param name="sEntry">輸入字串</param>
        /// <param name="nResult">轉換成數字</param>
        /// <returns></returns>
        public static bool IsValidEntry(string sEntry, out int nResult)
        {
            return IsValidEntry(sEntry, 0, 255, out nResult);
        }
        /// <summary>
        /// 檢查輸入的字串是否合法(nMin-nMax)
        /// </summary>
        /// <param name="sEntry">輸入字串</param>
        /// <param name="nMin">輸入字串的最小值</param>
        /// <param name="nMax">輸入字串的最大值</param>
        /// <param name="nResult">轉換成數字</param>
        /// <returns></returns>
        public static bool IsValidEntry(string sEntry, int nMin, int nMax, out int nResult)
        {
            // Bounds are inclusive. nResult keeps the parsed number even when it is out of range,
            // and is 0 when parsing fails. With 0–255, "255" passes, while "300" fails with
            // nResult 300.
            if (Int32.TryParse(sEntry, out nResult))
            {
                if ((nResult >= nMin) && (nResult <= nMax))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Writes byte i as decimal text into box i and selects it. The byte array needs at least
        /// as many entries as there are boxes; extra bytes are ignored.
        /// </summary>
        public static void InitEntries(TextBox[] aryEntries, byte[] bEntries)
        {
            int nIndex = 0;
            foreach (TextBox tb in aryEntries)
            {
                tb.Text = bEntries[nIndex].ToString();
                tb.SelectAll();
                nIndex++;
            }
        }
        /// <summary>
        /// 檢查所有的輸入的字串是否合法
        /// </summary>
        /// <param name="aryEntries">所有的輸入字串</param>
        public void CheckEntries(TextBox[] aryEntries)
        {
            foreach (TextBox tb in aryEntries)
            {
                bool bIsValid = true;
                if (tb.Text.Length < 1)
                {
                    bIsValid = false;
                }
                else
                {
                    int nValue;
                    // The first box of whichever array is passed gets the 1–223, not-127 rule, so
                    // a gateway group's first octet is held to it too. The other boxes must be
                    // 0–255, and empty text always fails.
                    if (tb == aryEntries[0])
                    {
                        if (IsValidEntry(tb.Text, 1, 223, out nValue) == false)
                        {
                            bIsValid = false;
                        }
                        else
                        {
                            if (nValue == 127)
                            {
                                bIsValid = false;
                            }
                        }
                    }
                    else
                    {
                        if (IsValidEntry(tb.Text, 0, 255, out nValue) == false)
                        {
                            bIsValid = false;
                        }
                    }
                }
                if (bIsValid)
                {
                    m_lstInvalid.Remove(tb);
                }
                else
                {
                    if (!m_lstInvalid.Contains(tb))
                    {
                        m_lstInvalid.Add(tb);
                    }
                }
            }
            // The button follows the whole shared list, so invalid boxes in another group keep it
            // disabled even when this group is valid. Host boxes 10, 0, 0 and an empty fourth box
            // leave one entry, so the button stays disabled.
            if (m_lstInvalid.Count == 0)
            {
                m_btnOK.IsEnabled = true;
            }
            else
            {
                m_btnOK.IsEnabled = false;
            }
        }
        #endregion
    }
}

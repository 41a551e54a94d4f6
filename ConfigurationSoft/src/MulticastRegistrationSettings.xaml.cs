using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Dictionary;
using N8000;

namespace ConfigurationSoft
{
    /// <summary>
    /// MulticastRegistrationSettings.xaml の相互作用ロジック
    /// </summary>
    /// <remarks>
    /// Edits the system's multicast base address (SystemInfo.multicast_addr) and, through
    /// NetworkComPanel in RECV_MCAST mode, each unit's Equipment.is_receive_multicast list: a row
    /// is the receiving unit (Rx), its buttons the sending units (Tx), as the print view shows it.
    /// </remarks>
    public partial class MulticastRegistrationSettings : UserControl
    {
        private string m_rx = "Rx";
        private string m_tx = "Tx";

        public MulticastRegistrationSettings()
        {
            InitializeComponent();
        }

        // DB
        public ConfigDataSet DB { get; set; }

        // システム名
        public string SystemName { get; set; }

        /// <summary>
        /// 言語切り替え
        /// </summary>
        public void InitLanguage(LanguageData lngData)
        {
            if (lngData == null) return;

            foreach (int key in lngData.LngList.GetKeyList())
            {
                switch (key)
                {
                    case 20141:
                        tbMulticastAddr.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 20143:
                        m_rx = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case 20144:
                        m_tx = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                }
            }
            tbRxTx.Text = "(Vert. : " + m_rx + " , Hor. : " + m_tx + ")";
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Initialization();
        }

        /// <summary>
        /// 設定値初期化。DB と SystemName が設定されていなければ何もしない。
        /// </summary>
        public void Initialization()
        {
            if (DB == null || SystemName == null) return;

            DataRow[] system_dr = DB.SystemInfo.Select("system_name = '" + SystemName.Replace("'", "''") + "'");
            if (system_dr.Count() != 0)
            {
                tbMulticastAddrValue.Text = system_dr.ElementAt(0)["multicast_addr"].ToString();
            }

            NetworkComPanelCtrl.DB = DB;
            NetworkComPanelCtrl.SystemName = SystemName;
            NetworkComPanelCtrl.BothOrNot = true;
            NetworkComPanelCtrl.Initialization(NetworkComPanel.Mode.RECV_MCAST);
        }

        private void MulticastAddr_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                SetMulticastAddr((TextBox)sender);
            }
        }

        private void MulticastAddr_LostFocus(object sender, RoutedEventArgs e)
        {
            SetMulticastAddr((TextBox)sender);
        }

        /// <summary>
        /// Stores the entry when it is an IPv4 multicast address, as the FS settings check theirs;
        /// anything else shows the stored address again.
        /// </summary>
        private void SetMulticastAddr(TextBox address)
        {
            DataRow[] system_dr = DB.SystemInfo.Select("system_name = '" + SystemName.Replace("'", "''") + "'");
            if (system_dr.Count() == 0) return;

            CommonFunctions func = new CommonFunctions();
            if (func.CheckIPAddress(address.Text, "255.0.0.0") == KindOfIPAddr.IPv4MultiCast)
            {
                system_dr.ElementAt(0)["multicast_addr"] = address.Text;
            }
            else
            {
                address.Text = system_dr.ElementAt(0)["multicast_addr"].ToString();
            }
        }
    }
}

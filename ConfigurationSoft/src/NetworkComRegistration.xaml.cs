using System;
using System.Windows;
using System.Windows.Controls;

namespace ConfigurationSoft
{
    /// <summary>
    /// NetworkComRegistration.xaml の相互作用ロジック
    /// </summary>
    /// <remarks>
    /// Hosts NetworkComPanel in CONNECTABLE mode: each button pairs two units, and a click writes
    /// both units' Equipment.is_connectable lists. The captions of this tab are set by
    /// Mode_Configuration (keys 20131, 20132).
    /// </remarks>
    public partial class NetworkComRegistration : UserControl
    {
        public NetworkComRegistration()
        {
            InitializeComponent();
        }

        // DB
        public ConfigDataSet DB { get; set; }

        // システム名
        public string SystemName { get; set; }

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

            NetworkComPanelCtrl.DB = DB;
            NetworkComPanelCtrl.SystemName = SystemName;
            NetworkComPanelCtrl.BothOrNot = false;
            NetworkComPanelCtrl.Initialization(NetworkComPanel.Mode.CONNECTABLE);
        }
    }
}

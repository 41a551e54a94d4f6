using System;
using System.Windows;
using System.Windows.Controls;

namespace ConfigurationSoft
{
    /// <summary>
    /// Response group tab: the response group (remote) number of each master station, through
    /// BlockingGroupPanel.
    /// </summary>
    public partial class ResponseGroupRegistration : UserControl
    {
        public ResponseGroupRegistration()
        {
            InitializeComponent();
            BlockingGroupPanelCtrl.Type = BlockingGroupItem.ItemType.ResponseGroup;
        }

        public ConfigDataSet DB { get; set; }

        public String SystemName { get; set; }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Initialization();
        }

        /// <summary>
        /// Rebuilds the panel from DB for the current system.
        /// </summary>
        public void Initialization()
        {
            BlockingGroupPanelCtrl.DB = DB;
            BlockingGroupPanelCtrl.SystemName = SystemName;
            BlockingGroupPanelCtrl.Initialization();
        }
    }
}

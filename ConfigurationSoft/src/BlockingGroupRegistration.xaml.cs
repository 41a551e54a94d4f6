using System;
using System.Windows;
using System.Windows.Controls;

namespace ConfigurationSoft
{
    /// <summary>
    /// Blocking group tab: the blocking group number of each station, audio line and contact,
    /// through BlockingGroupPanel.
    /// </summary>
    public partial class BlockingGroupRegistration : UserControl
    {
        public BlockingGroupRegistration()
        {
            InitializeComponent();
            BlockingGroupPanelCtrl.Type = BlockingGroupItem.ItemType.BlockingGroup;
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

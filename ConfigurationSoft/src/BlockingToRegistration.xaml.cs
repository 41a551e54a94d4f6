using System;
using System.Windows;
using System.Windows.Controls;
using Dictionary;

namespace ConfigurationSoft
{
    /// <summary>
    /// Blocking-to tab: which blocking groups refuse each group call and paging number, through
    /// BlockingToPanel.
    /// </summary>
    public partial class BlockingToRegistration : UserControl
    {
        public BlockingToRegistration()
        {
            InitializeComponent();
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
            BlockingToPanelCtrl.DB = DB;
            BlockingToPanelCtrl.SystemName = SystemName;
            BlockingToPanelCtrl.Initialization();
        }

        public void InitLanguage(LanguageData lngData)
        {
            BlockingToPanelCtrl.InitLanguage(lngData);
        }
    }
}

using System;
using System.Windows;
using System.Windows.Controls;
using Dictionary;

namespace ConfigurationSoft
{
    /// <summary>
    /// Paging tab: names of the paging zones and the outputs of each zone, through PagingPanel.
    /// </summary>
    public partial class PagingRegistration : UserControl
    {
        public PagingRegistration()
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
            PagingPanelCtrl.DB = DB;
            PagingPanelCtrl.SystemName = SystemName;
            PagingPanelCtrl.Initialization();
        }

        /// <summary>
        /// PagingPanel builds its texts from DB, so there is no caption to translate here.
        /// </summary>
        public void InitLanguage(LanguageData lngData)
        {
        }
    }
}

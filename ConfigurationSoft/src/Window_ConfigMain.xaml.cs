using System;
using System.IO;
using System.Windows;

namespace ConfigurationSoft
{
    /// <summary>
    /// The start window (StartupUri of App.xaml). It loads the language and the saved systems,
    /// has a system opened or named, and shows the settings window for it; the program ends when
    /// that window closes.
    /// </summary>
    public partial class Window_ConfigMain : Window
    {
        private ConfigDataSet DB;
        private Dictionary.LanguageData LngData;

        public Window_ConfigMain()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Runs once the window is drawn, so the splash screen has closed before the first dialog
        /// opens.
        /// </summary>
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            LanguageConfig languageConfig = new LanguageConfig();
            languageConfig.InitLanguage();
            this.LngData = languageConfig.LngData;

            // Every system saved by Save, Save As or Exit is read from its folder
            // <CommonApplicationData>\MELDARIA\N-8000\<name>\<name>.pi8.
            this.DB = ConfigDataSet.CreateEmpty();
            DBConfig dbConfig = new DBConfig();
            dbConfig.ReadSystems(this.DB, Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"MELDARIA\N-8000"));

            // With systems saved, one of them is opened as File - Open does; with none, the first
            // one is named as File - New does.
            Dialog_SystemSelection dlgSystemSelection = new Dialog_SystemSelection(this.DB);
            dlgSystemSelection.Owner = this;
            dlgSystemSelection.InitLanguage(this.LngData);
            dlgSystemSelection.SetDispMode(this.DB.SystemInfo.Rows.Count > 0 ? Dialog_SystemSelection.DispMode.EXIST : Dialog_SystemSelection.DispMode.NEW);

            if (dlgSystemSelection.ShowDialog() != false)
            {
                this.tbSystemName.Text = dlgSystemSelection.GetSystemName();

                // The settings window ends itself through DialogResult, so it is shown modal.
                Dialog_ConfigurationMode dlgConfigurationMode = new Dialog_ConfigurationMode();
                dlgConfigurationMode.Owner = this;
                dlgConfigurationMode.InitLanguage(this.LngData);
                dlgConfigurationMode.InitConfigMode(this.DB, dlgSystemSelection.GetSystemName());
                dlgConfigurationMode.EmergMessageEnable = Visibility.Visible;
                dlgConfigurationMode.m_dlgSendMessage += new Action<string, object>(OnReceiveMessage);
                dlgConfigurationMode.ShowDialog();
            }

            // The processing dialog of the menu is only ever hidden, so closing this window alone
            // would not end the program.
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Messages of the menu and the system settings, passed on by the settings window.
        /// </summary>
        private void OnReceiveMessage(string kind, object data)
        {
            switch (kind.ToUpper())
            {
                case "CHANGESYSTEM_SYSTEMNAME":
                    this.tbSystemName.Text = (string)data;
                    break;
            }
        }
    }
}

using System.Windows;
using System.Windows.Controls;

namespace ConfigurationSoft
{
    /// <summary>
    /// Dialog_InputInstanceName.xaml の相互作用ロジック
    /// </summary>
    public partial class Dialog_InputInstanceName : Window
    {
        public Dialog_InputInstanceName()
        {
            InitializeComponent();

            InstanceName = string.Empty;
            // The dialog binds its text box to its own InstanceName, so it serves as the
            // DataContext.
            this.DataContext = this;
        }

        /// <summary>Gets or sets the instance name.</summary>
        /// <value>The instance name.</value>
        public string InstanceName { get; set; }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the window and makes ShowDialog return true.
            this.DialogResult = true;
        }
    }
}

/*
 * WPF window that displays caller-supplied text in its tbContents element.
 */
#region

using System.Windows;
using System.Windows.Controls;

#endregion

namespace ConfigurationSoft
{
    public partial class Dialog_UpdateDB : Window
    {
        public Dialog_UpdateDB()
        {
            InitializeComponent();
        }

        public void SetContents(string contentsString)
        {
            // Replaces earlier text; tbContents exists only once the constructor's
            // InitializeComponent has run.
            tbContents.Text = contentsString;
        }
    }
}

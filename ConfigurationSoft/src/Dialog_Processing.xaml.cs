using System.Windows;

namespace ConfigurationSoft
{
    /// <summary>
    /// Shown without closing while the menu saves, prints or talks to the equipment. Its users
    /// hide it again rather than close it, so the one instance is shown many times.
    /// </summary>
    public partial class Dialog_Processing : Window
    {
        public Dialog_Processing()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Set to true by its users while the dialog is shown for a job, and false when it is
        /// hidden. Window.IsActive only tells whether the window has the focus and cannot be set.
        /// </summary>
        public new bool IsActive { get; set; }
    }
}

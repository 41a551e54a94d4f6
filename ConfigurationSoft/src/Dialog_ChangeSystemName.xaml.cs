using System.Windows;

namespace ConfigurationSoft
{
    /// <summary>
    /// Asks for the name that Save As copies the current system to.
    /// </summary>
    public partial class Dialog_ChangeSystemName : Window
    {
        public Dialog_ChangeSystemName()
        {
            this.InitializeComponent();
            this.SystemName = string.Empty;
            // The text box binds to SystemName of the dialog itself.
            this.DataContext = this;
        }

        public string SystemName { get; set; }

        public void InitLanguage(Dictionary.LanguageData lngData)
        {
            if (lngData != null)
            {
                foreach (int key in lngData.LngList.GetKeyList())
                {
                    switch (key)
                    {
                        case (int)LNG_CODE.cmnOK:
                            this.btnOK.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 52:
                            this.btnCancel.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case (int)LNG_CODE.cmnSystemName:
                            this.tbSystemName.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 5104:
                            this.Title = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                    }
                }
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // An empty name is not taken; a name already in use is refused by the copy itself.
            if (!string.IsNullOrEmpty(this.SystemName))
            {
                this.DialogResult = true;
            }
        }
    }
}

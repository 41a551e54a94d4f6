/*
 * Fills an about box from the running assembly's metadata. When language data is given, it
 * replaces the OK caption and the window title; otherwise the XAML text stays.
 */
using System.Reflection;
using System.Windows;

namespace ConfigurationSoft
{
    /// <summary>
    /// Shows the name and version of this program.
    /// </summary>
    public partial class Dialog_About : Window
    {
        public Dialog_About()
        {
            this.InitializeComponent();

            // GetExecutingAssembly is the assembly that holds this class, so the name and version
            // shown are those of the program that contains the dialog.
            AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();
            this.tbProduct.Text = assemblyName.Name;
            this.tbVersion.Text = "Version " + assemblyName.Version.ToString();
        }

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
                        case 5301:
                            // Title is a string, so the entry is cast; Content takes any object.
                            this.Title = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                    }
                }
            }
        }
    }
}

/*
 * A modal window that asks for a system name and a password, and also shows the target IP address
 * and an explanation text. The window is its own data context, so the caller sets SystemName and
 * IPAddress before showing it and can call InitLanguage to replace the captions. After OK closes
 * it, the caller reads GetSystemName and GetPassword. CgiAuthItem is a separate, immutable holder
 * for such a name and password pair.
 */
#region Using
using System;
using System.Windows;
#endregion

namespace ConfigurationSoft
{
    public partial class Dialog_ConnectionUnauthorized : Window
    {
        public Dialog_ConnectionUnauthorized()
        {
            InitializeComponent();
            // Empty strings rather than null, so GetSystemName returns an empty string if the
            // caller never assigns a name.
            this.SystemName = "";
            this.IPAddress = "";
            // The window binds to itself, so the markup can read SystemName and IPAddress. These
            // are plain properties with no change notification.
            this.DataContext = this;
        }

        public string SystemName { get; set; }
        public string IPAddress { get; set; }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog and makes that call
            // return true. Closing it any other way does not set true.
            this.DialogResult = true;
        }

        /// <summary>
        /// Walks every key in the language list and copies only the keys this dialog knows into
        /// captions; keys for other screens are ignored. A null argument leaves the default
        /// captions. Each value is fetched by turning the key back into a position with IndexOfKey
        /// and reading it with GetByIndex.
        /// </summary>
        public void InitLanguage(Dictionary.LanguageData lngData)
        {
            if (lngData != null)
            {
                var lngList = lngData.LngList;
                foreach (int index in lngList.GetKeyList())
                {
                    switch (index)
                    {
                        case (int)LNG_CODE.cmnSystemName:
                            this.tbSystemName.Text = (string)lngList.GetByIndex(lngList.IndexOfKey(index));
                            break;
                        case (int)LNG_CODE.cmnPassword:
                            this.tbPassword.Text = (string)lngList.GetByIndex(lngList.IndexOfKey(index));
                            break;
                        case (int)LNG_CODE.cmnOK:
                            // Content accepts any object, so this value is not cast to string like
                            // the others.
                            this.btnOK.Content = lngList.GetByIndex(lngList.IndexOfKey(index));
                            break;
                        case (int)LNG_CODE.cmnCommIPAddress:
                            this.tbIPAddress.Text = (string)lngList.GetByIndex(lngList.IndexOfKey(index));
                            break;
                        case (int)LNG_CODE.dlgConnectionUnauthorizedTitle:
                            this.Title = (string)lngList.GetByIndex(lngList.IndexOfKey(index));
                            break;
                        case (int)LNG_CODE.dlgConnectionUnauthorizedExplanation:
                            this.tbExplanation.Text = (string)lngList.GetByIndex(lngList.IndexOfKey(index));
                            break;
                    }
                }
            }
        }

        public string GetSystemName() {
            return this.SystemName;
        }

        /// <summary>
        /// Read straight from the password box when asked. The password is not a property, so it
        /// cannot reach the data context.
        /// </summary>
        public string GetPassword()
        {
            return this.pwdPassword.Password;
        }
    }

    /// <summary>
    /// Pairs a system name with a password. Both are fixed in the constructor because the setters
    /// are private.
    /// </summary>
    public class CgiAuthItem
    {
        public CgiAuthItem(String systemName, String password)
        {
            SystemName = systemName;
            Password = password;
        }

        public String SystemName { get; private set; }
        public String Password { get; private set; }
    }
}

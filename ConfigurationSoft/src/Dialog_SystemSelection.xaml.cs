/*
 * Chooses or names a system against the SystemInfo table. The constructor lists the existing
 * names, selects the first and starts in EXIST. SetDispMode switches the visible controls and the
 * title. On OK, NEW rejects a name already in SystemInfo. EXIST compares the typed password with
 * the stored one decoded by PasswordDecorder. A failed check shows a message and leaves the dialog
 * open; callers then read GetSystemName and GetPassword.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;

namespace ConfigurationSoft
{
    /// <summary>
    /// Names a new system (NEW) or chooses one of the systems in DB (EXIST). A new name must not
    /// be in DB yet; a chosen system opens only with its password.
    /// </summary>
    public partial class Dialog_SystemSelection : Window
    {
        /// <summary>
        /// The mode decides both which controls show and which check btnOK_Click applies.
        /// </summary>
        public enum DispMode
        {
            NEW,
            EXIST,
        }

        private ConfigDataSet DB { get; set; }
        private DispMode m_dispMode;
        /// <summary>
        /// These texts start in English, and InitLanguage can replace them with values from the
        /// language data.
        /// </summary>
        private string m_sTitleNew = "New";
        private string m_sTitleExist = "Open";
        private string m_sMessage1 = "The system name has already been used!";
        private string m_sMessage2 = "The password is incorrect.";

        public Dialog_SystemSelection(ConfigDataSet db)
        {
            this.InitializeComponent();

            this.DB = db;
            // A null filter makes Select return every row, here in system_name order, so the combo
            // lists systems sorted by name.
            foreach (DataRow row in db.SystemInfo.Select(null, "system_name"))
            {
                this.comboSystemName.Items.Add(row["system_name"].ToString());
            }
            if (this.comboSystemName.Items.Count > 0)
            {
                this.comboSystemName.SelectedIndex = 0;
            }
            // EXIST is the starting mode; a caller that wants NEW calls SetDispMode after
            // construction.
            this.SetDispMode(DispMode.EXIST);
        }

        /// <summary>
        /// NEW shows a box for the name, EXIST the list of systems and the password box.
        /// </summary>
        public void SetDispMode(DispMode mode)
        {
            this.m_dispMode = mode;
            this.txtSystemName.Visibility = (mode == DispMode.NEW) ? Visibility.Visible : Visibility.Collapsed;
            this.comboSystemName.Visibility = (mode == DispMode.EXIST) ? Visibility.Visible : Visibility.Collapsed;
            this.tbPassword.Visibility = (mode == DispMode.EXIST) ? Visibility.Visible : Visibility.Collapsed;
            this.pwdPassword.Visibility = (mode == DispMode.EXIST) ? Visibility.Visible : Visibility.Collapsed;
            this.Title = (mode == DispMode.NEW) ? this.m_sTitleNew : this.m_sTitleExist;
        }

        public string GetSystemName()
        {
            if (this.m_dispMode == DispMode.NEW)
            {
                return this.txtSystemName.Text;
            }
            // With no systems in SystemInfo nothing is selected and the name is empty, which
            // btnOK_Click treats as nothing to confirm.
            return (this.comboSystemName.SelectedItem == null) ? string.Empty : this.comboSystemName.SelectedItem.ToString();
        }

        public string GetPassword()
        {
            // A PasswordBox cannot be bound, so the password is read from the box.
            return this.pwdPassword.Password;
        }

        public void InitLanguage(Dictionary.LanguageData lngData)
        {
            if (lngData != null)
            {
                foreach (int key in lngData.LngList.GetKeyList())
                {
                    switch (key)
                    {
                        // Each matching key overwrites one caption or one stored text; keys with
                        // no case are ignored.
                        case (int)LNG_CODE.cmnOK:
                            this.btnOK.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 52:
                            this.btnCancel.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case (int)LNG_CODE.cmnSystemName:
                            this.tbSystemName.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case (int)LNG_CODE.cmnPassword:
                            this.tbPassword.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 5101:
                            this.m_sTitleNew = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 5102:
                            this.m_sTitleExist = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 91015:
                            this.m_sMessage1 = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                    }
                }
            }
            // Reapplies the current mode so that a title loaded above reaches Title; without this,
            // the window keeps the English title until the mode is set again.
            this.SetDispMode(this.m_dispMode);
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            string systemName = this.GetSystemName();
            // An empty name (nothing typed in NEW, or no systems in EXIST) leaves the dialog open
            // without a message.
            if (systemName.Length == 0)
            {
                return;
            }

            // Single quotes in the name are doubled so the filter reads them as literal text, e.g.
            // Hall A's becomes 'Hall A''s'.
            DataRow[] rows = this.DB.SystemInfo.Select("system_name = '" + EscapeFilterValue(systemName) + "'");
            if (this.m_dispMode == DispMode.NEW)
            {
                // In NEW, any existing row with this name is a clash.
                if (rows.Count() != 0)
                {
                    MessageBox.Show(this.m_sMessage1);
                    return;
                }
            }
            else
            {
                // The stored password is encoded with the system name, as SystemFunctionSettings
                // writes it.
                N8000.CommonFunctions commonFunctions = new N8000.CommonFunctions();
                // A missing row counts as a wrong password. Otherwise only the first matching row
                // is checked, and the decoded password must equal the typed one exactly.
                if (rows.Count() == 0 || commonFunctions.PasswordDecorder(rows.ElementAt(0)["passwd"].ToString(), systemName) != this.GetPassword())
                {
                    MessageBox.Show(this.m_sMessage2);
                    return;
                }
            }
            // Reached only after the check for the current mode passes, so a true result always
            // carries a usable name.
            this.DialogResult = true;
        }

        /// <summary>
        /// Doubling each single quote is how a quoted string is escaped in a DataTable filter; null
        /// is passed through unchanged.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}

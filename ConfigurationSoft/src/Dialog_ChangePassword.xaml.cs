/*
 * Reads a new password twice and returns it through Password only when OK accepts it. Before
 * showing the dialog, the caller may set InputMode and call SetLimitLength. Both boxes get the
 * same maximum length, and InputMode chooses the character set that the OK check applies. Language
 * data, if any, renames the buttons and the title.
 */
using System;
using System.Windows;
using N8000;

namespace ConfigurationSoft
{
    /// <summary>
    /// Dialog_ChangePassword.xaml の相互作用ロジック
    /// </summary>
    public partial class Dialog_ChangePassword : Window
    {
        public Dialog_ChangePassword()
        {
            InitializeComponent();
            InputMode = CommonFunctions.Mode.STRING;
            Password = String.Empty;
        }

        /// <summary>入力できる文字の種類</summary>
        public CommonFunctions.Mode InputMode { get; set; }

        /// <summary>確定したパスワード(OK で閉じたときだけ設定される)</summary>
        public string Password { get; private set; }

        /// <summary>
        /// 入力できる最大文字数
        /// </summary>
        public void SetLimitLength(int length)
        {
            // Both boxes share the limit, so the two entries can't differ only because one box cut
            // its text shorter.
            pbNewPassword.MaxLength = length;
            pbConfirmPassword.MaxLength = length;
        }

        /// <summary>
        /// 言語切り替え。null のときは XAML の既定の表示のまま。
        /// </summary>
        public void InitLanguage(Dictionary.LanguageData lngData)
        {
            if (lngData == null) return;

            foreach (int key in lngData.LngList.GetKeyList())
            {
                switch (key)
                {
                    case (int)N8000.TagID.OK:
                        btnOK.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case (int)N8000.TagID.Cancel:
                        btnCancel.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                    case (int)LanguageList.EquipmentFunctionSettings.EfGrPass:
                        this.Title = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                }
            }
        }

        /// <summary>
        /// The two entries must match and hold only characters CheckCharacters accepts for
        /// InputMode; otherwise both boxes are cleared and the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            CommonFunctions func = new CommonFunctions();
            string password = pbNewPassword.Password;

            // The mismatch test runs first, so CheckCharacters is called only for equal entries.
            // The password is then accepted only if CheckCharacters returns it unchanged; any
            // difference in its result counts as a rejection.
            if (password != pbConfirmPassword.Password || func.CheckCharacters(password, InputMode) != password)
            {
                pbNewPassword.Clear();
                pbConfirmPassword.Clear();
                pbNewPassword.Focus();
                return;
            }

            // Password is set only on this path, so after Cancel it keeps the empty string from
            // the constructor.
            Password = password;
            this.DialogResult = true;
        }
    }
}

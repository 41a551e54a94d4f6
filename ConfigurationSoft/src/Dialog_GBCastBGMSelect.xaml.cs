/*
 * Lets the user pick one contact. InitSettings fills the list box with each contact's Content in
 * the given order and keeps that list. On OK, the selected index maps back to the same object,
 * which is exposed through Contact. If InitSettings is never called, the list stays empty and OK
 * yields a null Contact.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using ConfigurationSoft.Systems.SX2000;

namespace ConfigurationSoft
{
    /// <summary>
    /// Dialog_GBCastBGMSelect.xaml の相互作用ロジック
    /// </summary>
    public partial class Dialog_GBCastBGMSelect : Window
    {
        /// <summary>
        /// Holds the contacts in the same order as listContact.Items, so an index into one is an
        /// index into the other.
        /// </summary>
        private List<CtrlFunction> _contacts = new List<CtrlFunction>();

        /// <summary>選択された接点。未選択は null</summary>
        public CtrlFunction Contact { get; private set; }

        public Dialog_GBCastBGMSelect()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 選択肢の接点を設定する
        /// </summary>
        /// <param name="contacts">接点</param>
        public void InitSettings(List<CtrlFunction> contacts)
        {
            // The caller's list is kept by reference, so adding to or removing from it after this
            // call makes indexes disagree with the shown items.
            _contacts = contacts;
            listContact.Items.Clear();
            foreach (CtrlFunction contact in _contacts)
            {
                listContact.Items.Add(contact.Content);
            }
            // Selects the first contact when there are any, e.g. three contacts give index 0; an
            // empty list gives -1, which OK turns into a null Contact.
            listContact.SelectedIndex = (listContact.Items.Count > 0) ? 0 : -1;
        }

        /// <summary>
        /// 言語データ初期化
        /// </summary>
        /// <param name="lngData">言語データ</param>
        public void InitLanguage(Dictionary.LanguageData lngData)
        {
            // The text under key 51 becomes the OK caption and the text under key 52 the Cancel
            // caption; other keys are ignored, and a null lngData keeps the XAML captions.
            if (lngData != null)
            {
                foreach (int key in lngData.LngList.GetKeyList())
                {
                    switch (key)
                    {
                        case 51: btnOK.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                        case 52: btnCancel.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    }
                }
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (sender == btnOK)
            {
                // The list holds the contacts in the order given, so the index picks the object.
                Contact = (listContact.SelectedIndex >= 0) ? _contacts[listContact.SelectedIndex] : null;
                // Setting DialogResult closes the modal dialog and makes ShowDialog return this
                // value.
                this.DialogResult = true;
            }
            else if (sender == btnCancel)
            {
                this.DialogResult = false;
            }
        }
    }
}

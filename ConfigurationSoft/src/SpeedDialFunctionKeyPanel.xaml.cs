/*
 * Edits the pattern number of a speed-dial key through a single text box. SetParameter binds a
 * KeySetting and fills the box. After that, each user edit is checked and stored in the key event
 * when valid, the box is rewritten to the stored number, and the KeySetting is told to update.
 */
using System.Windows;
using System.Windows.Controls;
using Dictionary;
using ConfigurationSoft.Systems.N8000;

namespace ConfigurationSoft
{
    /// <summary>
    /// SpeedDialFunctionKeyPanel.xaml の相互作用ロジック
    /// </summary>
    public partial class SpeedDialFunctionKeyPanel : UserControl
    {
        public SpeedDialFunctionKeyPanel()
        {
            InitializeComponent();
        }
        /// <summary>
        /// This also runs for programmatic text changes, so the flag set by InitPanel keeps the
        /// initial fill from writing back or calling Update.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (sender == tbNumber && !_updateFlag)
            {
                if (_keySetting != null && _keySetting.KeyEventObject != null && _keySetting.KeyEventObject is KeyEventSpeedDial)
                {
                    int carret = tbNumber.CaretIndex;

                    int value;
                    // Only whole numbers from 1 to 54 are stored; anything else leaves the stored
                    // number unchanged, so the rewrite below puts the old value back.
                    if (int.TryParse(tbNumber.Text, out value) && 0 < value && value <= 54)
                    {
                        (_keySetting.KeyEventObject as KeyEventSpeedDial).SetParameter(value);
                    }
                    // Keeps the caret where the user was: with 5 stored, typing 7 gives "57",
                    // which is rejected; its length 2 exceeds 1, so the caret moves from 2 to 1
                    // and sits after the restored 5.
                    if (tbNumber.Text.Length > (_keySetting.KeyEventObject as KeyEventSpeedDial).PatternNumber.ToString().Length)
                    {
                        carret--;
                    }
                    else if (tbNumber.Text.Length == 0)
                    {
                        // An emptied box is refilled with the stored number, and the caret is put
                        // at 1.
                        carret = 1;
                    }
                    tbNumber.Text = (_keySetting.KeyEventObject as KeyEventSpeedDial).PatternNumber.ToString();
                    tbNumber.CaretIndex = carret;
                }
                // Update is called on every user edit while a KeySetting is bound, even when its
                // key event is not a speed dial.
                if (_keySetting != null)
                {
                    _keySetting.Update();
                }
            }
        }

        public void SetParameter(KeySetting keySetting)
        {
            _keySetting = keySetting;
            InitPanel();
        }

        public void InitLanguage(LanguageData lngData)
        {
            if (lngData != null)
            {
                foreach (int id in lngData.LngList.GetKeyList())
                {
                    switch (id)
                    {
                        case 55701:
                            tbDialPattern.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id));
                            break;
                    }
                }
            }
        }

        private void InitPanel()
        {
            _updateFlag = true;
            if (_keySetting != null && _keySetting.KeyEventObject != null && _keySetting.KeyEventObject is KeyEventSpeedDial)
            {
                tbNumber.Text = (_keySetting.KeyEventObject as KeyEventSpeedDial).PatternNumber.ToString();
            }
            _updateFlag = false;
        }
        private KeySetting _keySetting;
        private bool _updateFlag;
    }
}

/*
 * Lets the user pick which dial key a function-key setting sends, with one radio button for each
 * dial value. SetParameter stores the KeySetting and calls InitPanel. InitPanel checks the button
 * that matches the current KeyEventDial.DialType while _updateFlag is raised, so the Checked
 * events raised by those assignments are not written back to the setting. Later user clicks reach
 * RadioButton_Checked, which maps the sending button to a DialDefinition value, stores it through
 * KeyEventDial.SetParameter and then calls KeySetting.Update. InitLanguage does not touch the
 * setting and only replaces button captions from a language table.
 */
using System.Windows;
using System.Windows.Controls;
using ConfigurationSoft.Systems;
using ConfigurationSoft.Systems.N8000;
using Dictionary;

namespace ConfigurationSoft
{
    /// <summary>
    /// FunctionKeyとして設定されたKTSボタンの編集処理を行います。
    /// </summary>
    public partial class DialFunctionKeyPanel : UserControl
    {
        /// <summary>
        /// Setting being edited. It is null until SetParameter is called, and while it is null
        /// RadioButton_Checked does nothing.
        /// </summary>
        private KeySetting _keySetting;
        /// <summary>
        /// True only while InitPanel is assigning IsChecked, so checks made by code are not treated
        /// as user edits.
        /// </summary>
        private bool _updateFlag;

        /// <summary>
        /// Only builds the XAML controls. The panel ignores clicks until SetParameter supplies a
        /// setting.
        /// </summary>
        public DialFunctionKeyPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ダイアルボタンのチェック状態を更新します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            // 更新フラグがTrueでないならば設定オブジェクトが存在するか?
            if ((_keySetting != null) && (_updateFlag == false))
            {
                // キーイベントオブジェクトが存在するか?
                if (_keySetting.KeyEventObject != null)
                {
                    // キーイベントオブジェクトがダイアル設定ならば
                    if (_keySetting.KeyEventObject is KeyEventDial)
                    {
                        // クリックされたRadioButtonに応じてキーイベントオブジェクトのパラメタを設定
                        KeyEventDial ke = _keySetting.KeyEventObject as KeyEventDial;
                        // Each branch pairs one named radio button with one DialDefinition value,
                        // the reverse of the switch in InitPanel. A sender that matches no branch
                        // leaves the stored parameter unchanged.
                        if (sender == this.chk0)
                        {
                            // Clicking chk0 stores DialDefinition.NUM0, and InitPanel maps that
                            // same value back to chk0. When a button is added, both tables must be
                            // changed together or the panel will not show the saved value.
                            ke.SetParameter(DialDefinition.NUM0);
                        }
                        else if (sender == this.chk1)
                        {
                            ke.SetParameter(DialDefinition.NUM1);
                        }
                        else if (sender == this.chk2)
                        {
                            ke.SetParameter(DialDefinition.NUM2);
                        }
                        else if (sender == this.chk3)
                        {
                            ke.SetParameter(DialDefinition.NUM3);
                        }
                        else if (sender == this.chk4)
                        {
                            ke.SetParameter(DialDefinition.NUM4);
                        }
                        else if (sender == this.chk5)
                        {
                            ke.SetParameter(DialDefinition.NUM5);
                        }
                        else if (sender == this.chk6)
                        {
                            ke.SetParameter(DialDefinition.NUM6);
                        }
                        else if (sender == this.chk7)
                        {
                            ke.SetParameter(DialDefinition.NUM7);
                        }
                        else if (sender == this.chk8)
                        {
                            ke.SetParameter(DialDefinition.NUM8);
                        }
                        else if (sender == this.chk9)
                        {
                            ke.SetParameter(DialDefinition.NUM9);
                        }
                        else if (sender == this.chkAsterisk)
                        {
                            ke.SetParameter(DialDefinition.ASTERISK);
                        }
                        else if (sender == this.chkSharp)
                        {
                            ke.SetParameter(DialDefinition.SHARP);
                        }
                        else if (sender == this.chkC)
                        {
                            ke.SetParameter(DialDefinition.C);
                        }
                        else if (sender == this.chkPC)
                        {
                            // chkPC and chkPR map to P_TRANSMIT and P_RESPONSE, so their names do
                            // not follow the constant names.
                            ke.SetParameter(DialDefinition.P_TRANSMIT);
                        }
                        else if (sender == this.chkPR)
                        {
                            ke.SetParameter(DialDefinition.P_RESPONSE);
                        }
                        else if (sender == this.chkHold)
                        {
                            ke.SetParameter(DialDefinition.HOLD);
                        }
                        else if (sender == this.chkFunc)
                        {
                            ke.SetParameter(DialDefinition.FUNCTION);
                        }
                        else if (sender == this.chkTransfer)
                        {
                            ke.SetParameter(DialDefinition.TRANSFER);
                        }
                        else if (sender == this.chkRedial)
                        {
                            ke.SetParameter(DialDefinition.REDIAL);
                        }
                    }
                }
                // Runs whenever a setting exists and no initialization is in progress. It also
                // runs when KeyEventObject is null, is not a KeyEventDial, or the sender matched
                // no button, so a call to Update does not by itself mean the parameter changed.
                _keySetting.Update();
            }
        }
       
        /// <summary>
        /// Must be called before clicks have any effect, because it replaces the edited setting and
        /// resyncs the buttons. Passing null clears the setting so later clicks are ignored, but
        /// the current checks stay visible because InitPanel then assigns nothing.
        /// </summary>
        public void SetParameter(KeySetting keySetting)
        {
            // Stored before InitPanel runs, because InitPanel reads _keySetting to choose the
            // checked button.
            _keySetting = keySetting;
            InitPanel();
        }

        /// <summary>
        /// A null lngData leaves every caption unchanged.
        /// </summary>
        public void InitLanguage(LanguageData lngData)
        {
            if (lngData != null)
            {
                // Walks every key in the table and looks each value up again through IndexOfKey
                // and GetByIndex. Keys not listed below are skipped, and a button whose key is
                // absent keeps its current caption.
                foreach (int key in lngData.LngList.GetKeyList())
                {
                    switch (key)
                    {
                        // Keys 55201 to 55209 label chk1 to chk9 in order, and 55210 labels chk0.
                        // For example, key 55203 sets chk3.Content and key 55210 sets
                        // chk0.Content.
                        case 55201:
                            chk1.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 55202:
                            chk2.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 55203:
                            chk3.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 55204:
                            chk4.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 55205:
                            chk5.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 55206:
                            chk6.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 55207:
                            chk7.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 55208:
                            chk8.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 55209:
                            chk9.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 55210:
                            chk0.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 55211:
                            // From 55211 the keys continue through the other buttons in this
                            // order: asterisk, sharp, C, PC, PR, hold, function, transfer, redial.
                            chkAsterisk.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 55212:
                            chkSharp.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 55213:
                            chkC.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 55214:
                            chkPC.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 55215:
                            chkPR.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 55216:
                            chkHold.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 55217:
                            chkFunc.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 55218:
                            chkTransfer.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 55219:
                            chkRedial.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// ダイアルボタンの状態を初期化します。
        /// </summary>
        private void InitPanel()
        {
            // Raised before any IsChecked assignment because setting IsChecked to true raises the
            // Checked routed event at once. Without the flag, RadioButton_Checked would call
            // SetParameter and Update with a value that was just read from the same setting.
            _updateFlag = true;
            if (_keySetting != null)
            {
                if ((_keySetting.KeyEventObject != null)
                    &&(_keySetting.KeyEventObject is KeyEventDial))
                {
                    // For example, a DialType of DialDefinition.HOLD checks chkHold. A DialType
                    // that matches no case assigns nothing, so every button keeps its current
                    // state and a button checked for an earlier setting can stay checked.
                    switch ((_keySetting.KeyEventObject as KeyEventDial).DialType)
                    {
                        case DialDefinition.NUM0:
                            this.chk0.IsChecked = true;
                            break;
                        case DialDefinition.NUM1:
                            this.chk1.IsChecked = true;
                            break;
                        case DialDefinition.NUM2:
                            this.chk2.IsChecked = true;
                            break;
                        case DialDefinition.NUM3:
                            this.chk3.IsChecked = true;
                            break;
                        case DialDefinition.NUM4:
                            this.chk4.IsChecked = true;
                            break;
                        case DialDefinition.NUM5:
                            this.chk5.IsChecked = true;
                            break;
                        case DialDefinition.NUM6:
                            this.chk6.IsChecked = true;
                            break;
                        case DialDefinition.NUM7:
                            this.chk7.IsChecked = true;
                            break;
                        case DialDefinition.NUM8:
                            this.chk8.IsChecked = true;
                            break;
                        case DialDefinition.NUM9:
                            this.chk9.IsChecked = true;
                            break;
                        case DialDefinition.ASTERISK:
                            this.chkAsterisk.IsChecked = true;
                            break;
                        case DialDefinition.SHARP:
                            this.chkSharp.IsChecked = true;
                            break;
                        case DialDefinition.C:
                            this.chkC.IsChecked = true;
                            break;
                        case DialDefinition.P_TRANSMIT:
                            this.chkPC.IsChecked = true;
                            break;
                        case DialDefinition.P_RESPONSE:
                            this.chkPR.IsChecked = true;
                            break;
                        case DialDefinition.HOLD:
                            this.chkHold.IsChecked = true;
                            break;
                        case DialDefinition.FUNCTION:
                            this.chkFunc.IsChecked = true;
                            break;
                        case DialDefinition.TRANSFER:
                            this.chkTransfer.IsChecked = true;
                            break;
                        case DialDefinition.REDIAL:
                            this.chkRedial.IsChecked = true;
                            break;
                    }
                }
            }
            // Cleared only after all assignments are done, so user clicks from this point on are
            // written back to the setting.
            _updateFlag = false;
        }
    }
}

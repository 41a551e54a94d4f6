/*
 * Shows radio buttons for choosing the function a function key performs and writes the choice back
 * into a KeySetting. SetParameter stores the setting, turns an unset function into volume up and
 * calls InitPanel, which checks the matching button with _updateFlag raised so the Checked handler
 * does not rewrite the function. When the user checks a button, RadioButton_Checked writes the
 * matching function, calls Update on the setting and reports to the registered INotifyUpdate.
 * InitLanguage replaces the button captions and can be called on its own.
 */
using System;

// WPFのライブラリ
using System.Windows;
using System.Windows.Controls;

using Dictionary;

using ConfigurationSoft.Systems.N8000;

namespace ConfigurationSoft
{
    /// <summary>
    /// FuncFunctionKeyPanel.xaml の相互作用ロジック
    /// </summary>
    public partial class FuncFunctionKeyPanel : UserControl
    {
        /// <summary>
        /// True only while InitPanel sets the buttons from the stored setting, so
        /// RadioButton_Checked skips writing a function back during that time.
        /// </summary>
        private Boolean _updateFlag;

        /// <summary>
        /// Stays null until RegisterInterface receives an INotifyUpdate; while it is null, no
        /// notification is sent.
        /// </summary>
        private INotifyUpdate _iNotifyUpdate = null;

        /// <summary>
        /// While null, the Checked handler does nothing and InitPanel leaves every button
        /// unchecked.
        /// </summary>
        private KeySetting _keySetting = null;

        public FuncFunctionKeyPanel()
        {
            InitializeComponent();

            _updateFlag = false;
            _iNotifyUpdate = null;
        }

        /// <summary>
        /// ラジオボタンが押された場合
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (_keySetting != null)
            {
                // マスターの設定変更の場合はスキップ
                if (!_updateFlag)
                {
                    // Only function-type key events are written; for any other event type the
                    // setting is still updated and the listener notified below.
                    if (_keySetting.KeyEventObject is KeyEventFunction)
                    {
                        KeyEventFunction kef = (_keySetting.KeyEventObject as KeyEventFunction);

                        if (sender == this.chkVolInc)
                        { kef.SetParameter(FunctionKeyEventDefinition.VOL_INC); }
                        else if (sender == this.chkVolDec)
                        { kef.SetParameter(FunctionKeyEventDefinition.VOL_DEC); }
                        else if (sender == this.chkPTT)
                        { kef.SetParameter(FunctionKeyEventDefinition.PTT); }
                        else if (sender == this.chkShift)
                        {
                            kef.SetParameter(FunctionKeyEventDefinition.SHIFT);

                            // シフトが選択された場合は、同時押しは【なし】にする。
                            _keySetting.keyEventWithShift.SetParameter(FunctionKeyEventDefinition.NONE);
                        }
                        else if(sender == this.chkLvMonitor)
                        { kef.SetParameter(FunctionKeyEventDefinition.LEVEL_MONITOR); }
                        else if(sender == this.chkPrivacy)
                        { kef.SetParameter(FunctionKeyEventDefinition.PRIVACY); }
                        else if (sender == this.chkZoneClearN8K)
                        { kef.SetParameter(FunctionKeyEventDefinition.ZONECLEAR_N8K); }
                        else if (sender == this.chkZoneClearSX)
                        { kef.SetParameter(FunctionKeyEventDefinition.ZONECLEAR_SX); }
                    }
                }

                // Runs even while _updateFlag is set, so a check made by InitPanel also calls
                // Update and notifies the listener.
                _keySetting.Update();

                if (_iNotifyUpdate != null)
                {
                    // The as cast hands the listener null when the key event is not a
                    // KeyEventFunction.
                    _iNotifyUpdate.Update(this, (_keySetting.KeyEventObject as KeyEventFunction));
                }
            }
        }

        /// <summary>
        /// インターフェースの登録
        /// </summary>
        /// <param name="imple"></param>
        public void RegisterInterface(Object imple)
        {
            // Objects that do not implement INotifyUpdate are ignored, and any earlier
            // registration is kept.
            if (imple is INotifyUpdate)
            {
                _iNotifyUpdate = (imple as INotifyUpdate);
            }
        }

        /// <summary>
        /// パラメータの設定
        /// </summary>
        /// <param name="keySetting"></param>
        public void SetParameter(KeySetting keySetting)
        {
            // A null setting is accepted; InitPanel then only clears the buttons.
            this._keySetting = keySetting;

            if (_keySetting != null)
            {
                if (_keySetting.KeyEventObject is KeyEventFunction)
                {
                    // 未設定状態ならば、INCREMENTにする
                    if ((_keySetting.KeyEventObject as KeyEventFunction).FunctionType == FunctionKeyEventDefinition.NONE)
                    {
                        (_keySetting.KeyEventObject as KeyEventFunction).SetParameter(FunctionKeyEventDefinition.VOL_INC);
                    }
                }
            }

            // Runs after the default is applied, so a previously unset key shows volume up as
            // checked.
            this.InitPanel();
        }

        /// <summary>
        /// 言語設定の変更
        /// </summary>
        /// <param name="lngData"></param>
        public void InitLanguage(LanguageData lngData)
        {
            // Null language data leaves the captions unchanged.
            if (lngData != null)
            {
                // A matching key id sets one button's caption to the text at that key's index; ids
                // with no case below are skipped.
                foreach (Int32 id in lngData.LngList.GetKeyList())
                {
                    switch (id)
                    {
                        case 55301: this.chkVolInc.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id)); break;
                        case 55302: this.chkVolDec.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id)); break;
                        case 55303: this.chkPTT.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id)); break;
                        case 55304: this.chkShift.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id)); break;
                        case 55305: this.chkLvMonitor.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id)); break;
                        case 55306: this.chkPrivacy.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id)); break;
                        case 55307: this.chkZoneClearN8K.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id)); break;
                        case 55308: this.chkZoneClearSX.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(id)); break;
                    }
                }
            }
        }

        /// <summary>
        /// パネル表示
        /// </summary>
        private void InitPanel()
        {
            // Raised before any IsChecked change, so the Checked events this method fires do not
            // write a function back into the setting.
            this._updateFlag = true;

            // Every button is cleared first, so none stays checked from an earlier setting when
            // the stored function is NONE or the event is not a function event.
            this.chkVolInc.IsChecked = false;
            this.chkVolDec.IsChecked = false;
            this.chkPTT.IsChecked = false;
            this.chkShift.IsChecked = false;
            this.chkLvMonitor.IsChecked = false;
            this.chkPrivacy.IsChecked = false;
            this.chkZoneClearN8K.IsChecked = false;
            this.chkZoneClearSX.IsChecked = false;

            if (_keySetting != null)
            {
                if (_keySetting.KeyEventObject != null)
                {
                    if (_keySetting.KeyEventObject is KeyEventFunction)
                    {
                        // At most one button is checked here, the one whose function equals the
                        // stored FunctionType; for example, a stored PTT checks only chkPTT.
                        switch ((_keySetting.KeyEventObject as KeyEventFunction).FunctionType)
                        {
                            case FunctionKeyEventDefinition.NONE:
                                break;

                            case FunctionKeyEventDefinition.VOL_INC:
                                this.chkVolInc.IsChecked = true;
                                break;

                            case FunctionKeyEventDefinition.VOL_DEC:
                                this.chkVolDec.IsChecked = true;
                                break;

                            case FunctionKeyEventDefinition.PTT:
                                this.chkPTT.IsChecked = true;
                                break;

                            case FunctionKeyEventDefinition.SHIFT:
                                this.chkShift.IsChecked = true;
                                break;

                            case FunctionKeyEventDefinition.LEVEL_MONITOR:
                                this.chkLvMonitor.IsChecked = true;
                                break;

                            case FunctionKeyEventDefinition.PRIVACY:
                                this.chkPrivacy.IsChecked = true;
                                break;

                            case FunctionKeyEventDefinition.ZONECLEAR_N8K:
                                this.chkZoneClearN8K.IsChecked = true;
                                break;

                            case FunctionKeyEventDefinition.ZONECLEAR_SX:
                                this.chkZoneClearSX.IsChecked = true;
                                break;
                        }
                    }
                }
            }

            // Lowered afterwards so that later user clicks write their choice back again.
            this._updateFlag = false;
        }
    }
}

/*
 * Edits a zone-type key event. The panel lists the zone, pattern and control-output entries of a
 * KeySetting whose KeyEventObject is a KeyEventZone, and lets the user add or remove them.
 * SetParameter stores the setting and InitPanel builds the list from it. Every add, removal and
 * system-type switch changes the KeyEventZone first and then calls InitPanel again, so the screen
 * is always rebuilt from the data rather than patched. Additions go through a modal selection
 * dialog, while removals arrive from child ZoneFunctionKeyItem rows through EventNotifyFrom. The
 * _updateFlag field, shared by InitPanel and the radio-button handler, stops radio checks made
 * during a rebuild from clearing the data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using ConfigurationSoft.Systems.N8000;

namespace ConfigurationSoft
{
    /// <summary>
    /// ZoneFunctionKeyPanel.xaml の相互作用ロジック
    /// </summary>
    public partial class ZoneFunctionKeyPanel : UserControl, INotifyEvent
    {
        /// <summary>キー設定データ</summary>
        private KeySetting _keySetting;
        /// <summary>UI更新フラグ</summary>
        /// <remarks>UIの更新中のClickイベント処理で、キー設定データが更新されるのを防ぐため</remarks>
        private bool _updateFlag;
        /// <summary>言語データ</summary>
        private Dictionary.LanguageData _lngData;

        /// <summary>
        /// Window passed as Owner to each dialog opened by the add methods. The getter is private,
        /// so only this panel reads it.
        /// </summary>
        public System.Windows.Window Owner { private get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ZoneFunctionKeyPanel()
        {
            InitializeComponent();

            // Starts cleared so the first user radio click is handled. InitPanel raises the flag
            // only while a rebuild is running.
            _updateFlag = false;
        }

        /// <summary>
        /// ラジオボタンCheckedイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            //---
            // Systemの情報としてN8Kの設定か、SXの設定かを切り替えたことに伴い
            // 従前認識している移報先を一旦クリアする
            //---
            if (sender == modeN8K)
            {
                // Skipped while InitPanel is running. InitPanel sets modeN8K.IsChecked to mirror
                // the stored SystemType, which raises this event. Without the flag, that
                // programmatic check would wipe the entries that were just loaded.
                if (!_updateFlag)
                {
                    // A user switch to N8K discards all zone and control-output entries, because
                    // SX entries carry a SystemID. SetSystemType(0) then records the new series.
                    if (_keySetting != null)
                    {
                        (_keySetting.KeyEventObject as KeyEventZone).ZoneParameters.Clear();
                        (_keySetting.KeyEventObject as KeyEventZone).COutParameters.Clear();
                        (_keySetting.KeyEventObject as KeyEventZone).SetSystemType(0);
                    }

                    // Called even when no setting is loaded, so the list and the add buttons are
                    // reset either way.
                    InitPanel();
                }
            }
            else if (sender == modeSX)
            {
                // Same guard as the N8K branch. Here a user switch to SX clears both lists and
                // sets SystemType 1.
                if (!_updateFlag)
                {
                    if (_keySetting != null)
                    {
                        (_keySetting.KeyEventObject as KeyEventZone).ZoneParameters.Clear();
                        (_keySetting.KeyEventObject as KeyEventZone).COutParameters.Clear();
                        (_keySetting.KeyEventObject as KeyEventZone).SetSystemType(1);
                    }

                    InitPanel();
                }
            }
        }

        /// <summary>
        /// ボタンClickイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The three checks are separate ifs, but sender matches at most one button, so at most
            // one add method runs per click.
            if (sender == btnZone)
            {
                AddZone();
            }
            if (sender == btnZonePattern)
            {
                AddPattern();
            }
            if (sender == btnCOUTPattern)
            {
                AddControlOut();
            }
        }

        /// <summary>
        /// 設定情報をパネルに展開する
        /// </summary>
        /// <param name="keySetting"></param>
        public void SetParameter(KeySetting keySetting)
        {
            // The add and remove handlers later change the KeyEventZone reached through this
            // field.
            _keySetting = keySetting;

            // Rebuilds at once. A null setting gives an empty list with all add buttons disabled.
            InitPanel();
        }

        /// <summary>
        /// 言語データ初期化
        /// </summary>
        /// <param name="lngData"></param>
        public void InitLanguage(Dictionary.LanguageData lngData)
        {
            // A null argument leaves both the button captions and the stored language data
            // unchanged.
            if (lngData != null)
            {
                // Walks every key in the language list and acts only on the three message numbers
                // used for the add-button captions; all other keys are ignored.
                foreach (int lMsgNo in lngData.LngList.GetKeyList())
                {
                    switch (lMsgNo)
                    {
                        case 55101:
                            // The text is found by turning the key into its index and then reading
                            // the value at that index.
                            btnZone.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(lMsgNo));
                            break;
                        case 55102:
                            btnZonePattern.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(lMsgNo));
                            break;
                        case 55103:
                            btnCOUTPattern.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(lMsgNo));
                            break;
                        default:
                            break;
                    }
                }

                // Kept for the rows and dialogs created later. Rows built before this call keep
                // whatever language data they were given.
                _lngData = lngData;
            }
        }

        /// <summary>
        /// 設定内容に従いパネルを初期化する
        /// </summary>
        private void InitPanel()
        {
            // Raised before anything below sets a radio button, so RadioButton_Checked skips its
            // clearing logic for the whole rebuild.
            _updateFlag = true;

            // Old rows are dropped and the add buttons start disabled. They are enabled again
            // below only when the setting holds a KeyEventZone and its count limits allow.
            panel.Children.Clear();

            btnZone.IsEnabled = false;
            btnZonePattern.IsEnabled = false;
            btnCOUTPattern.IsEnabled = false;

            if (_keySetting != null)
            {
                if (_keySetting.KeyEventObject != null)
                {
                    if (_keySetting.KeyEventObject is KeyEventZone)
                    {
                        // One row counter shared by both loops. It is used only to give the very
                        // first row a larger top margin.
                        int i = 0;

                        //---
                        // SystemTypeの設定状態によってRadioButtonの初期状態を設定する
                        //  未実装や操作しない場合はN8Kのラジオボタンチェック
                        //---
                        switch ((_keySetting.KeyEventObject as KeyEventZone).SystemType)
                        {
                            case 1:                                     // SXシリーズ
                                modeSX.IsChecked = true;
                                break;

                            // Any SystemType other than 1 falls through to case 0 and checks N8K.
                            // The stored value itself is not changed here.
                            default:
                            case 0:                                     // N8Kシリーズ
                                modeN8K.IsChecked = true;
                                break;
                        }

                        // Creates one row per zone or pattern entry, in list order. Each row gets
                        // the current SystemType and registers this panel, so its removal request
                        // comes back through EventNotifyFrom.
                        foreach (ZoneIdentifier lZoneIdentifier in (_keySetting.KeyEventObject as KeyEventZone).ZoneParameters)
                        {
                            var lFuncKeyItem = new ZoneFunctionKeyItem();

                            lFuncKeyItem.InitLanguage(_lngData);

                            // Only the first row overall gets a top margin of 11, and every later
                            // row gets 7. For example, two zones and one contact give margins of
                            // 11, 7 and 7.
                            if (i == 0)
                            {
                                lFuncKeyItem.Margin = new System.Windows.Thickness(0, 11, 0, 0);
                            }
                            else
                            {
                                lFuncKeyItem.Margin = new System.Windows.Thickness(0, 7, 0, 0);
                            }

                            lFuncKeyItem.SystemType = (_keySetting.KeyEventObject as KeyEventZone).SystemType;

                            lFuncKeyItem.ZoneIdentifier = lZoneIdentifier;

                            lFuncKeyItem.RegisterInterface(this);

                            panel.Children.Add(lFuncKeyItem);

                            i++;
                        }

                        // Control-output rows follow the zone rows. Because i keeps counting, a
                        // contact row gets the 11 margin only when there are no zone rows.
                        foreach (ContactIdentifier lContactIdentifier in (_keySetting.KeyEventObject as KeyEventZone).COutParameters)
                        {
                            var lFuncKeyItem = new ZoneFunctionKeyItem();

                            lFuncKeyItem.InitLanguage(_lngData);

                            if (i == 0)
                            {
                                lFuncKeyItem.Margin = new System.Windows.Thickness(0, 11, 0, 0);
                            }
                            else
                            {
                                lFuncKeyItem.Margin = new System.Windows.Thickness(0, 7, 0, 0);
                            }

                            lFuncKeyItem.SystemType = (_keySetting.KeyEventObject as KeyEventZone).SystemType;

                            lFuncKeyItem.ContactIdentifier = lContactIdentifier;

                            lFuncKeyItem.RegisterInterface(this);

                            panel.Children.Add(lFuncKeyItem);

                            i++;
                        }

                        // Zone and pattern entries share one list, so both buttons are limited by
                        // their combined count. At 7 entries the buttons stay enabled and an
                        // eighth can be added; at 8 both are disabled.
                        if ((_keySetting.KeyEventObject as KeyEventZone).ZoneParameters.Count < 8)
                        {
                            btnZone.IsEnabled = true;

                            btnZonePattern.IsEnabled = true;
                        }

                        // Adding a control output needs at least one zone entry, fewer than 8
                        // existing outputs and SystemType 1. For N8K this button always stays
                        // disabled.
                        if ((_keySetting.KeyEventObject as KeyEventZone).ZoneParameters.Count > 0 && (_keySetting.KeyEventObject as KeyEventZone).COutParameters.Count < 8 && (_keySetting.KeyEventObject as KeyEventZone).SystemType == 1)
                        {
                            btnCOUTPattern.IsEnabled = true;
                        }
                    }
                }
            }

            if (_keySetting != null)
            {
                // Runs after every rebuild, including rebuilds caused only by a system switch or a
                // cancelled dialog.
                _keySetting.Update();
            }

            // Cleared last, so user radio clicks are handled again once the rebuild is done.
            _updateFlag = false;
        }

        /// <summary>
        /// ゾーン追加
        /// </summary>
        private void AddZone()
        {
            if (_keySetting != null)
            {
                if (_keySetting.KeyEventObject is KeyEventZone)
                {
                    // A new dialog is created for each add and given this panel's language data
                    // and owner.
                    var lDialog_ZoneSelect = new Dialog_ZoneSelect();

                    lDialog_ZoneSelect.InitLanguage(_lngData);

                    //---
                    // Windowオーナーを設定する
                    //---
                    lDialog_ZoneSelect.Owner = this.Owner;

                    //---
                    // ダイアログで選択させるSystemTypeをセットする
                    //---
                    if (modeSX.IsChecked == true)
                    {
                        // The dialog follows the radio buttons, which InitPanel keeps in step with
                        // the stored SystemType.
                        lDialog_ZoneSelect.SetSystemType(1);                    // SXシリーズ
                    }
                    else if (modeN8K.IsChecked == true)
                    {
                        lDialog_ZoneSelect.SetSystemType(0);                    // N8Kシリーズ
                    }

                    // Cancelling the dialog skips every data change, but InitPanel still runs
                    // below.
                    if (lDialog_ZoneSelect.ShowDialog() == true)
                    {
                        // 従前認識している移報先ゾーンと同値となる場合は
                        // 設定を行わない（重複して登録させない）
                        bool lCheckFlag = false;
                        KeyEventZone lKeyEvnetZone = (_keySetting.KeyEventObject as KeyEventZone);

                        // A plain zone entry has PatternType 0. For N8K, a match on zone number
                        // alone counts as a duplicate. For SX the SystemID must also match, so
                        // zone 3 on system 1 and zone 3 on system 2 can both be kept.
                        foreach (ZoneIdentifier lItem in lKeyEvnetZone.ZoneParameters)
                        {
                            // PatternType = 0, Zone = X の同値が既存しないか
                            if (lItem.PatternType == 0 && lItem.Zone == lDialog_ZoneSelect.ZoneNumber)
                            {
                                // N8Kの場合
                                if (lKeyEvnetZone.SystemType == 0)
                                {
                                    lCheckFlag = true;

                                    break;
                                }
                                // SXの場合
                                else if (lKeyEvnetZone.SystemType == 1)
                                {
                                    // SystemID = Y
                                    if (lItem.SystemID == lDialog_ZoneSelect.SystemID)
                                    {
                                        lCheckFlag = true;

                                        break;
                                    }
                                }
                            }
                        }

                        if (!lCheckFlag)
                        {
                            // SXの場合
                            if (lKeyEvnetZone.SystemType == 1)
                            {
                                // SX entries store the chosen SystemID, pattern 0 and the zone
                                // number.
                                lKeyEvnetZone.AddZoneParameter(lDialog_ZoneSelect.SystemID, 0, lDialog_ZoneSelect.ZoneNumber);
                            }
                            // N8Kの場合
                            else
                            {
                                // N8K entries store SystemID 0, pattern 0 and the zone number.
                                lKeyEvnetZone.AddZoneParameter(0, 0, lDialog_ZoneSelect.ZoneNumber);
                            }
                        }
                    }

                    // Redraws even when nothing was added, so the button states always reflect the
                    // current counts.
                    InitPanel();
                }
            }
        }

        /// <summary>
        /// パターン追加
        /// </summary>
        private void AddPattern()
        {
            if (_keySetting != null)
            {
                if (_keySetting.KeyEventObject is KeyEventZone)
                {
                    var lDialog_PatternSelect = new Dialog_PatternSelect() { Owner = this.Owner };

                    lDialog_PatternSelect.InitLanguage(_lngData);

                    // The same dialog class serves both patterns and control outputs; Mode selects
                    // the ZONE variant here.
                    lDialog_PatternSelect.Mode = Dialog_PatternSelect.OperationType.ZONE;

                    if (modeSX.IsChecked == true)
                    {
                        lDialog_PatternSelect.SetSystemType(1);
                    }
                    else if (modeN8K.IsChecked == true)
                    {
                        lDialog_PatternSelect.SetSystemType(0);
                    }

                    if (lDialog_PatternSelect.ShowDialog() == true)
                    {
                        bool lCheckFlag = false;
                        KeyEventZone lKeyEvnetZone = (_keySetting.KeyEventObject as KeyEventZone);

                        // A pattern duplicate is found by PatternType alone. For N8K, any existing
                        // entry with the same number blocks the add; for SX the SystemID must also
                        // match.
                        foreach (ZoneIdentifier lItem in lKeyEvnetZone.ZoneParameters)
                        {
                            // PatternType = X の同値が既存しないか
                            if (lItem.PatternType == lDialog_PatternSelect.PatternNumber)
                            {
                                // N8Kの場合
                                if (lKeyEvnetZone.SystemType == 0)
                                {
                                    lCheckFlag = true;

                                    break;
                                }
                                // SXの場合
                                else if (lKeyEvnetZone.SystemType == 1)
                                {
                                    // SystemID = Y
                                    if (lItem.SystemID == lDialog_PatternSelect.SystemID)
                                    {
                                        lCheckFlag = true;

                                        break;
                                    }
                                }
                            }
                        }

                        if (!lCheckFlag)
                        {
                            // SXの場合
                            if (lKeyEvnetZone.SystemType == 1)
                            {
                                // Pattern entries store zone number 0, the reverse of AddZone,
                                // which stores pattern 0.
                                lKeyEvnetZone.AddZoneParameter(lDialog_PatternSelect.SystemID, lDialog_PatternSelect.PatternNumber, 0);
                            }
                            // N8Kの場合
                            else
                            {
                                lKeyEvnetZone.AddZoneParameter(0, lDialog_PatternSelect.PatternNumber, 0);
                            }
                        }
                    }

                    InitPanel();
                }
            }
        }

        /// <summary>
        /// コントロール出力追加
        /// </summary>
        private void AddControlOut()
        {
            if (_keySetting != null)
            {
                // This guard mirrors the button rule: control outputs are offered only once at
                // least one zone entry exists.
                if (_keySetting.KeyEventObject is KeyEventZone && (_keySetting.KeyEventObject as KeyEventZone).ZoneParameters.Count > 0)
                {
                    var lDialog_PatternSelect = new Dialog_PatternSelect() { Owner = this.Owner };

                    lDialog_PatternSelect.InitLanguage(_lngData);

                    // COUT mode makes the dialog offer control-output patterns instead of zone
                    // patterns.
                    lDialog_PatternSelect.Mode = Dialog_PatternSelect.OperationType.COUT;

                    if (modeSX.IsChecked == true)
                    {
                        lDialog_PatternSelect.SetSystemType(1);
                    }
                    else if (modeN8K.IsChecked == true)
                    {
                        lDialog_PatternSelect.SetSystemType(0);
                    }

                    if (lDialog_PatternSelect.ShowDialog() == true)
                    {
                        bool lCheckFlag = false;
                        KeyEventZone lKeyEvnetZone = (_keySetting.KeyEventObject as KeyEventZone);

                        // Checks COutParameters for duplicates with the same PatternType and
                        // SystemID rule that AddPattern uses.
                        foreach (ContactIdentifier lItem in lKeyEvnetZone.COutParameters)
                        {
                            // PatternType = X の同値が既存しないか
                            if (lItem.PatternType == lDialog_PatternSelect.PatternNumber)
                            {
                                // N8Kの場合
                                if (lKeyEvnetZone.SystemType == 0)
                                {
                                    lCheckFlag = true;

                                    break;
                                }
                                // SXの場合
                                else if (lKeyEvnetZone.SystemType == 1)
                                {
                                    // SystemID = Y
                                    if (lItem.SystemID == lDialog_PatternSelect.SystemID)
                                    {
                                        lCheckFlag = true;

                                        break;
                                    }
                                }
                            }
                        }

                        // Only SystemType 1 adds an entry, which matches the rule InitPanel uses
                        // to enable btnCOUTPattern.
                        if (!lCheckFlag)
                        {
                            // SXの場合
                            if (lKeyEvnetZone.SystemType == 1)
                            {
                                lKeyEvnetZone.AddCOutParameter(lDialog_PatternSelect.SystemID, lDialog_PatternSelect.PatternNumber);
                            }
                        }
                    }

                    InitPanel();
                }
            }
        }

        #region INotifyEvent メンバ

        /// <summary>
        /// Receives removal requests from rows. The type of param decides which list loses the
        /// entry, and notifications from any other sender are ignored.
        /// </summary>
        public void EventNotifyFrom(object sender, object param)
        {
            if (sender is ZoneFunctionKeyItem)
            {
                if (param is ZoneIdentifier)
                {
                    if (_keySetting != null)
                    {
                        if (_keySetting.KeyEventObject is KeyEventZone)
                        {
                            (_keySetting.KeyEventObject as KeyEventZone).ZoneParameters.Remove(param as ZoneIdentifier);

                            // Removing the last zone or pattern entry also clears all control
                            // outputs. This keeps the rule that outputs exist only alongside at
                            // least one zone entry.
                            if ((_keySetting.KeyEventObject as KeyEventZone).ZoneParameters.Count == 0)
                            {
                                (_keySetting.KeyEventObject as KeyEventZone).COutParameters.Clear();
                            }
                        }
                    }
                }
                else if (param is ContactIdentifier)
                {
                    if (_keySetting != null)
                    {
                        if (_keySetting.KeyEventObject is KeyEventZone)
                        {
                            (_keySetting.KeyEventObject as KeyEventZone).COutParameters.Remove(param as ContactIdentifier);
                        }
                    }
                }

                // Runs after any notification from a row, even one whose param is neither
                // identifier type.
                InitPanel();
            }
        }

        #endregion
    }
}

/*
 * Lets the user choose how a set of SX2000 control contacts is defined. The choices are none, a
 * BGM or GB-Cast contact input, a control-output pattern imported from a system, or manual
 * per-channel relay bits. The constructor copies the passed manager into a new CtrlSelection, and
 * Initialization then picks the starting mode radio from its contents. Mode radios fill
 * comboSystemId, its selection fills comboPattern, and a comboPattern selection copies the chosen
 * pattern or input into CtrlSelection. The model radios and comboNumber choose which unit
 * SelectedCtrlPattern points at, and the generated channel check boxes write straight into that
 * unit. _updateFlag is raised during Initialization so the handlers that check it leave the loaded
 * data alone.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace ConfigurationSoft
{
    /// <summary>
    /// Dialog_SXContactPattern.xaml の相互作用ロジック
    /// </summary>
    public partial class Dialog_SXContactPattern : Window
    {
        #region Field
        /// <summary>更新中フラグ</summary>
        private bool _updateFlag;

        #endregion

        #region Properties

        /// <summary>Gets or sets the control manager.</summary>
        /// <value>The control manager.</value>
        public Systems.SX2000.CtrlPatternManager CtrlSelection { get; private set; }

        /// <summary>Gets or sets the selected control pattern.</summary>
        /// <value>The selected control pattern.</value>
        public Systems.SX2000.CtrlPattern SelectedCtrlPattern { get; private set; }

        /// <summary>Gets or sets the SX2000情報.</summary>
        /// <value>SX2000情報</value>
        private SortedList<int, SXInterface> SXInfo { get; set; }

        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="Dialog_SXContactPattern"/> class.
        /// </summary>
        /// <param name="ctrlPatternManager">The control pattern manager.</param>
        /// <param name="sxInfo">The sx info.</param>
        public Dialog_SXContactPattern(Systems.SX2000.CtrlPatternManager ctrlPatternManager, SortedList<int, SXInterface> sxInfo)
        {
            InitializeComponent();

            _updateFlag = false;
            // A new manager is always created here, so results are read from CtrlSelection rather
            // than from the object the caller passed in.
            CtrlSelection = new Systems.SX2000.CtrlPatternManager();
            SXInfo = sxInfo;

            // With a null manager nothing is copied and the new default manager is shown as it is.
            if (ctrlPatternManager != null)
            {
                CopyPattern(ctrlPatternManager, CtrlSelection);
            }

            // Must run after SXInfo is assigned, because it enables the mode radios from SXInfo
            // and chooses the starting mode from CtrlSelection.
            Initialization();
        }
        #endregion

        #region Method

        /// <summary>ラジオボタンを別のボタンにチェック</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // A radio click passes through both if-chains below, the mode group first and then the
            // model group. Because the sender is a single control, it matches at most one branch
            // overall.
            if (sender is RadioButton)
            {
                var changePattern = false;
                if (sender == chkNone)
                {
                    panelPatternSelection.IsEnabled = false;

                    // None discards all settings by replacing CtrlSelection, so any copied
                    // pattern, input or channel bits are dropped. SM unit 0 of the fresh manager
                    // is then shown.
                    CtrlSelection = new Systems.SX2000.CtrlPatternManager();
                    SelectedCtrlPattern = CtrlSelection.GetObject(Systems.SX2000.MODEL.SM, 0);
                    InitializeContactChCheckBox();

                    comboSystemId.SelectedIndex = 0;
                }
                else if (sender == chkBGM)
                {
                    InitialBGMPattern();
                    changePattern = true;
                }
                else if (sender == chkGBCast)
                {
                    InitialGBCastPattern();
                    changePattern = true;
                }
                else if (sender == chkManual)
                {
                    panelPatternSelection.IsEnabled = false;

                    // Manual keeps the current channel bits but clears the system and pattern
                    // identity, so the result is no longer tied to an imported pattern.
                    CtrlSelection.SystemID = 0;
                    CtrlSelection.PatternID = 0;
                    CtrlSelection.PatternName = string.Empty;
                }
                else if (sender == chkImport)
                {
                    // Only outside Initialization is the selection reset through Set(-1, null).
                    // While _updateFlag is set, the IDs already held in CtrlSelection are kept.
                    if (!_updateFlag)
                    {
                        // アップロード等でこのメソッド⇒ComboBox_SelectionChangedに渡すと、
                        //   装置から取得した制御設定接点のIDとは異なるIDで制御設定接点を別タブに取り込んでしまい、
                        //   それを保存しても、装置には反映されませんでした。
                        CtrlSelection.Set(-1, null);
                    }

                    InitialCOutPattern();
                    changePattern = true;
                }

                // Model radios rebuild comboNumber for that model. SM has no case in
                // InitializeNumberComboBox, so its list stays empty and disabled.
                if (sender == chkSM)
                {
                    InitializeNumberComboBox(Systems.SX2000.MODEL.SM);
                }
                else if (sender == chkAI)
                {
                    InitializeNumberComboBox(Systems.SX2000.MODEL.AI);
                }
                else if (sender == chkAO)
                {
                    InitializeNumberComboBox(Systems.SX2000.MODEL.AO);
                }
                else if (sender == chkCICO)
                {
                    InitializeNumberComboBox(Systems.SX2000.MODEL.CICO);
                }

                // After BGM, GB-Cast or Import has rebuilt comboSystemId, the item named "system"
                // plus SystemID is reselected; for example, SystemID 3 matches the item system3.
                // That selection drives the comboSystemId branch of ComboBox_SelectionChanged,
                // which fills comboPattern. If no item matches, this loop selects nothing.
                if (changePattern)
                {
                    foreach (var item in comboSystemId.Items)
                    {
                        if ((item as ComboBoxItem).Name ==
                           "system" + CtrlSelection.SystemID.ToString())
                        {
                            comboSystemId.SelectedItem = item;
                            break;
                        }
                    }
                }
            }
            else if (sender is Button)
            {
                // OK and Cancel only set DialogResult; the chosen settings stay in CtrlSelection
                // and SelectedCtrlPattern for the caller.
                if (sender == btnOK)
                {
                    this.DialogResult = true;
                }
                else if (sender == btnCancel)
                {
                    this.DialogResult = false;
                }
            }
        }

        /// <summary>SX2000指定を読込</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // comboNumber decides which unit of the checked model SelectedCtrlPattern edits. SM
            // always maps to unit 0, while other models use the number shown in the item; for
            // example, item "2" with AI checked gives GetObject(AI, 2).
            if (sender == comboNumber)
            {
                // An IsChecked value of null is treated the same as checked throughout this class.
                if (chkSM.IsChecked == true || chkSM.IsChecked == null)
                {
                    SelectedCtrlPattern = CtrlSelection.GetObject(Systems.SX2000.MODEL.SM, 0);
                }
                else if (comboNumber.SelectedItem != null)
                {
                    var index = 0;
                    if (int.TryParse((comboNumber.SelectedItem as ComboBoxItem).Content.ToString(), out index))
                    {
                        if (chkAI.IsChecked == true || chkAI.IsChecked == null)
                        {
                            SelectedCtrlPattern = CtrlSelection.GetObject(Systems.SX2000.MODEL.AI, index);
                        }
                        else if (chkAO.IsChecked == true || chkAO.IsChecked == null)
                        {
                            SelectedCtrlPattern = CtrlSelection.GetObject(Systems.SX2000.MODEL.AO, index);
                        }
                        else if (chkCICO.IsChecked == true || chkCICO.IsChecked == null)
                        {
                            SelectedCtrlPattern = CtrlSelection.GetObject(Systems.SX2000.MODEL.CICO, index);
                        }
                    }
                }

                // The grid is rebuilt even when parsing fails, so it always reflects whatever
                // SelectedCtrlPattern currently is.
                InitializeContactChCheckBox();
            }
            else if (sender == comboSystemId)
            {
                // The pattern list is rebuilt from scratch for the newly chosen system and stays
                // disabled when that system has nothing for the current mode.
                comboPattern.IsEnabled = false;
                comboPattern.Items.Clear();

                var index = 0;
                // The system ID is read back from the item name by dropping the six-letter
                // "system" prefix; for example, system12 gives 12. An ID that is not a key of
                // SXInfo leaves the pattern list empty.
                if (comboSystemId.SelectedItem != null &&
                   int.TryParse((comboSystemId.SelectedItem as ComboBoxItem).Name.Substring(6), out index) &&
                   SXInfo.Keys.Contains(index))
                {
                    // Import lists the system's control-output patterns as "id: name" items named
                    // "pattern" plus id. It then selects the item whose ID equals
                    // CtrlSelection.PatternID, where Substring(7) drops "pattern", and returns
                    // early, skipping the select-first fallback below.
                    if (chkImport.IsChecked == true || chkImport.IsChecked == null)
                    {
                        foreach (var id in SXInfo[index].CtrlOutPatterns.Keys)
                        {
                            var item = new ComboBoxItem();
                            item.Name = "pattern" + id.ToString();
                            item.Content = id.ToString() + ": " + SXInfo[index].CtrlOutPatterns[id].PatternName;
                            comboPattern.Items.Add(item);
                            comboPattern.IsEnabled = true;
                        }

                        foreach (var item in comboPattern.Items)
                        {
                            if ((item as ComboBoxItem).Name.Substring(7) == CtrlSelection.PatternID.ToString())
                                {
                                    comboPattern.SelectedItem = item;
                                    return;
                                }
                        }
                    }
                    else if (chkBGM.IsChecked == true || chkBGM.IsChecked == null)
                    {
                        // BGM lists the system's BGM inputs in list order and names each item by
                        // its position. It preselects the entry that compares equal (==) to
                        // CtrlSelection.CtrlInputInfo.
                        ComboBoxItem selectedItem = null;
                        for (var i = 0; i < SXInfo[index].CInBGM.Count; ++i)
                        {
                            var cin = SXInfo[index].CInBGM[i];
                            var item = new ComboBoxItem();
                            item.Name = "bgm" + i.ToString();
                            item.Content = cin.Name;
                            comboPattern.Items.Add(item);
                            comboPattern.IsEnabled = true;

                            if (CtrlSelection != null &&
                                CtrlSelection.CtrlInputInfo == cin)
                            {
                                selectedItem = item;
                            }
                        }

                        if (selectedItem != null)
                        {
                            comboPattern.SelectedItem = selectedItem;
                        }
                    }
                    else if (chkGBCast.IsChecked == true || chkGBCast.IsChecked == null)
                    {
                        // Works the same way as the BGM branch, but over the GB-Cast inputs, with
                        // items named "gbcast" plus the list position.
                        ComboBoxItem selectedItem = null;
                        for (var i = 0; i < SXInfo[index].CInGBCast.Count; ++i)
                        {
                            var cin = SXInfo[index].CInGBCast[i];
                            var item = new ComboBoxItem();
                            item.Name = "gbcast" + i.ToString();
                            item.Content = cin.Name;
                            comboPattern.Items.Add(item);
                            comboPattern.IsEnabled = true;

                            if (CtrlSelection != null &&
                                CtrlSelection.CtrlInputInfo == cin)
                            {
                                selectedItem = item;
                            }
                        }

                        if (selectedItem != null)
                        {
                            comboPattern.SelectedItem = selectedItem;
                        }
                    }
                    else
                    {
                        // When none of Import, BGM or GB-Cast is checked, None is forced and the
                        // pattern list is left empty.
                        chkNone.IsChecked = true;
                        return;
                    }

                    // When nothing matched, the first entry is selected, which copies that entry
                    // into CtrlSelection through the comboPattern branch.
                    if (comboPattern.Items.Count > 0 &&
                       comboPattern.SelectedIndex < 0)
                    {
                        comboPattern.SelectedIndex = 0;
                    }
                }
            }
            else if (sender == comboPattern)
            {
                // Ignored while _updateFlag is set, so the data loaded by Initialization is not
                // overwritten by whichever list entry is selected.
                if (comboPattern.SelectedIndex >= 0 &&
                   !_updateFlag)
                {
                    var id1 = 0;
                    // The system ID again comes from the selected comboSystemId item. The prefix
                    // of the pattern item's name chooses the source: "pattern" copies a whole
                    // control-output pattern by ID, while "bgm" and "gbcast" bind a contact input
                    // by list position.
                    if (int.TryParse((comboSystemId.SelectedItem as ComboBoxItem).Name.Substring(6), out id1))
                    {
                        var item = comboPattern.SelectedItem as ComboBoxItem;
                        if (item == null)
                        {
                            return;
                        }

                        if (item.Name.StartsWith("pattern"))
                        {
                            var id2 = 0;
                            if (int.TryParse(item.Name.Substring(7), out id2))
                            {
                                // For example, item pattern5 under system2 copies
                                // SXInfo[2].CtrlOutPatterns[5] into CtrlSelection.
                                CopyPattern(SXInfo[id1].CtrlOutPatterns[id2], CtrlSelection);
                            }
                        }
                        else if (item.Name.StartsWith("bgm"))
                        {
                            var index = 0;
                            if (int.TryParse(item.Name.Substring(3), out index))
                            {
                                // For example, item bgm0 binds the first BGM input of the selected
                                // system.
                                CtrlSelection.Set(id1, SXInfo[id1].CInBGM[index]);
                            }
                        }
                        else if (item.Name.StartsWith("gbcast"))
                        {
                            var index = 0;
                            if (int.TryParse(item.Name.Substring(6), out index))
                            {
                                CtrlSelection.Set(id1, SXInfo[id1].CInGBCast[index]);
                            }
                        }
                        else
                        {
                            return;
                        }

                        // After a new pattern is applied the view returns to SM unit 0, and the
                        // model radio and number list are reset to match.
                        chkSM.IsChecked = true;
                        InitializeNumberComboBox(Systems.SX2000.MODEL.SM);
                        SelectedCtrlPattern = CtrlSelection.GetObject(Systems.SX2000.MODEL.SM, 0);
                        InitializeContactChCheckBox();
                    }
                }
            }
        }

        /// <summary>RelayチェックをTrueに</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (sender is CheckBox &&
                SelectedCtrlPattern != null)
            {
                var ch = 0;
                // The channel number is the check box text, which InitializeContactChCheckBox sets
                // to the 1-based channel; for example, box "4" sets channel 4 of
                // SelectedCtrlPattern.
                if (int.TryParse((sender as CheckBox).Content.ToString(), out ch))
                {
                    SelectedCtrlPattern.Set(ch, true);
                }
            }
        }

        /// <summary>RelayチェックをFalseに</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            if (sender is CheckBox &&
                SelectedCtrlPattern != null)
            {
                var ch = 0;
                // Works like CheckBox_Checked but clears the channel instead of setting it.
                if (int.TryParse((sender as CheckBox).Content.ToString(), out ch))
                {
                    SelectedCtrlPattern.Set(ch, false);
                }
            }
        }

        /// <summary>制御指定初期化</summary>
        private void Initialization()
        {
            // Raised first so that the handlers that test _updateFlag leave CtrlSelection as it
            // was loaded; it is lowered again only at the end.
            _updateFlag = true;

            // A mode radio is enabled when any system has entries of that kind. This loop only
            // enables radios and never disables them.
            foreach (var sx in SXInfo.Values)
            {
                if (sx.CInBGM.Count > 0)
                {
                    chkBGM.IsEnabled = true;
                }

                if (sx.CInGBCast.Count > 0)
                {
                    chkGBCast.IsEnabled = true;
                }

                if (sx.CtrlOutPatterns.Count > 0)
                {
                    chkImport.IsEnabled = true;
                }
            }

            // The manager is turned into a bit string to test whether any channel is set. For
            // example, "0000" trims to nothing and selects None, while "0100" goes on to the
            // checks below.
            var convert = new SXCtrlPatternConverter();
            var sxpBits = convert.ConvertCtrlPatternManagerToBinaryString(CtrlSelection);

            if (sxpBits.Trim(new char[] { '0' }).Length == 0)
            {
                chkNone.IsChecked = true;
            }
            else if (CtrlSelection.CtrlInputInfo != null)
            {
                var result = false;
                foreach (var id in SXInfo.Keys)
                {
                    foreach (var cin in SXInfo[id].CInBGM)
                    {
                        if (CtrlSelection.CtrlInputInfo == cin)
                        {
                            chkBGM.IsChecked = true;
                            result = true;
                            break;
                        }
                    }

                    foreach (var cin in SXInfo[id].CInGBCast)
                    {
                        if (CtrlSelection.CtrlInputInfo == cin)
                        {
                            chkGBCast.IsChecked = true;
                            result = true;
                            break;
                        }
                    }

                    if (result)
                    {
                        break;
                    }
                }

                if (!result)
                {
                    chkNone.IsChecked = true;
                }
            }
            else if (CtrlSelection.PatternID > 0)
            {
                chkImport.IsChecked = true;
            }
            else
            {
                chkManual.IsChecked = true;
            }

            // Whatever mode was chosen, editing starts on SM unit 0.
            chkSM.IsChecked = true;
            SelectedCtrlPattern = CtrlSelection.GetObject(Systems.SX2000.MODEL.SM, 0);
            InitializeContactChCheckBox();

            _updateFlag = false;
        }

        /// <summary>ウィンドウの言語化</summary>
        /// <param name="lngData">言語データ</param>
        public void InitLanguage(Dictionary.LanguageData lngData)
        {
            // Each key in the language list sets one control's text, keys without a case are
            // ignored, and a null lngData leaves every text unchanged.
            if (lngData != null)
            {
                foreach (int key in lngData.LngList.GetKeyList())
                {
                    switch (key)
                    {
                        case 51: //OK
                            btnOK.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 52: //Cancel
                            btnCancel.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 56201:
                            // Title and TextBlock.Text take a string, hence the cast; Content and
                            // Header accept the stored object as it is.
                            this.Title = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 56202:
                            chkNone.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 56203:
                            chkBGM.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 56204:
                            chkGBCast.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 56205:
                            chkImport.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 56206:
                            tbSystemId.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 56207:
                            tbPattern.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 56208:
                            chkManual.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 56209:
                            grpContact.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 56210:
                            grpEquipment.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 56211:
                            tbModel.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 56212:
                            tbEquipmentID.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 56213:
                            chkSM.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 56214:
                            chkAI.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 56215:
                            chkAO.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                        case 56216:
                            chkCICO.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                    }
                }
            }
        }

        /// <summary>番号ComboBoxを初期化</summary>
        /// <param name="model">The model.</param>
        private void InitializeNumberComboBox(Systems.SX2000.MODEL model)
        {
            // The list is cleared and disabled first, so SM, or a model with no units, leaves it
            // empty. Otherwise every unit number is listed in key order and the first is selected,
            // which triggers ComboBox_SelectionChanged to update SelectedCtrlPattern.
            comboNumber.Items.Clear();
            comboNumber.IsEnabled = false;

            SortedList<int, Systems.SX2000.CtrlPattern> ctrls = null;
            switch (model)
            {
                case Systems.SX2000.MODEL.AI:
                    ctrls = CtrlSelection.AI;
                    break;
                case Systems.SX2000.MODEL.AO:
                    ctrls = CtrlSelection.AO;
                    break;
                case Systems.SX2000.MODEL.CICO:
                    ctrls = CtrlSelection.CICO;
                    break;
            }

            if (ctrls != null &&
                ctrls.Keys.Count > 0)
            {
                foreach (var key in ctrls.Keys)
                {
                    var item = new System.Windows.Controls.ComboBoxItem();
                    item.Content = key.ToString();
                    comboNumber.Items.Add(item);
                }

                comboNumber.SelectedIndex = 0;
                comboNumber.IsEnabled = true;
            }
        }

        /// <summary>Relay CheckBoxを初期化</summary>
        private void InitializeContactChCheckBox()
        {
            // Rebuilds one check box per channel of SelectedCtrlPattern, labelled 1 to ChSize. The
            // label doubles as the channel number that the Checked and Unchecked handlers parse.
            gridContactCh.Children.Clear();
            if (SelectedCtrlPattern != null)
            {
                for (var i = 0; i < SelectedCtrlPattern.ChSize; ++i)
                {
                    var item = new System.Windows.Controls.CheckBox();
                    item.Content = (i + 1).ToString();
                    // IsChecked is set before the handlers are attached, so loading the current
                    // state does not write back into the pattern.
                    if (SelectedCtrlPattern.Get(i + 1))
                    {
                        item.IsChecked = true;
                    }

                    item.Checked += new RoutedEventHandler(CheckBox_Checked);
                    item.Unchecked += new RoutedEventHandler(CheckBox_Unchecked);

                    gridContactCh.Children.Add(item);
                }
            }
        }

        /// <summary>CtrlPatternManagerを複製</summary>
        /// <param name="copyFrom">コピー元</param>
        /// <param name="copyTo">コピー先</param>
        private void CopyPattern(Systems.SX2000.CtrlPatternManager copyFrom,
                Systems.SX2000.CtrlPatternManager copyTo)
        {
            // Nothing happens if either manager is null. Otherwise the channel data is written
            // into copyTo value by value through its own Set methods, not by assigning copyFrom's
            // pattern objects.
            if (copyFrom != null && copyTo != null)
            {
                // A manager without a contact input carries per-channel bits, so SM unit 0 and
                // every AI, AO and CICO unit are copied by key, with channels numbered from 1.
                if (copyFrom.CtrlInputInfo == null)
                {
                    for (var i = 0; i < copyFrom.SM.ChSize; ++i)
                    {
                        copyTo.Set(Systems.SX2000.MODEL.SM, 0, i + 1,
                            copyFrom.Get(Systems.SX2000.MODEL.SM, 0, i + 1));
                    }

                    foreach (var key in copyFrom.AI.Keys)
                    {
                        for (var i = 0; i < copyFrom.AI[key].ChSize; ++i)
                        {

                            copyTo.Set(Systems.SX2000.MODEL.AI, key, i + 1,
                                copyFrom.AI[key].Get(i + 1));
                        }
                    }

                    foreach (var key in copyFrom.AO.Keys)
                    {
                        for (var i = 0; i < copyFrom.AO[key].ChSize; ++i)
                        {
                            copyTo.Set(Systems.SX2000.MODEL.AO, key, i + 1,
                                copyFrom.AO[key].Get(i + 1));
                        }
                    }

                    foreach (var key in copyFrom.CICO.Keys)
                    {
                        for (var i = 0; i < copyFrom.CICO[key].ChSize; ++i)
                        {
                            copyTo.Set(Systems.SX2000.MODEL.CICO, key, i + 1,
                                copyFrom.CICO[key].Get(i + 1));
                        }
                    }
                }
                else
                {
                    // With a contact input, only the input and its system ID are handed over
                    // through Set, instead of channel bits.
                    copyTo.Set(copyFrom.SystemID, copyFrom.CtrlInputInfo);
                }

                // The identity fields are copied in both cases, after the channel data.
                copyTo.SystemID = copyFrom.SystemID;
                copyTo.PatternName = copyFrom.PatternName;
                copyTo.PatternID = copyFrom.PatternID;
            }
        }

        /// <summary>SX2000のBGMパターンを初期化</summary>
        private void InitialBGMPattern()
        {
            // Lists only systems that have BGM inputs, naming each item "system" plus its ID so
            // that the selection handlers can parse the ID back. The panel stays disabled when no
            // system qualifies.
            panelPatternSelection.IsEnabled = false;
            comboSystemId.IsEnabled = false;
            comboSystemId.Items.Clear();
            foreach (var sx in SXInfo.Keys)
            {
                if (SXInfo[sx].CInBGM.Count > 0)
                {
                    var item = new System.Windows.Controls.ComboBoxItem();
                    item.Content = sx.ToString();
                    item.Name = "system" + sx.ToString();
                    comboSystemId.Items.Add(item);
                    comboSystemId.IsEnabled = true;

                    panelPatternSelection.IsEnabled = true;
                }
            }
        }

        /// <summary>SX2000のGB-Castパターンを初期化</summary>
        private void InitialGBCastPattern()
        {
            // Same as InitialBGMPattern, but it keeps only systems that have GB-Cast inputs.
            panelPatternSelection.IsEnabled = false;
            comboSystemId.IsEnabled = false;
            comboSystemId.Items.Clear();
            foreach (var sx in SXInfo.Keys)
            {
                if (SXInfo[sx].CInGBCast.Count > 0)
                {
                    var item = new System.Windows.Controls.ComboBoxItem();
                    item.Content = sx.ToString();
                    item.Name = "system" + sx.ToString();
                    comboSystemId.Items.Add(item);
                    comboSystemId.IsEnabled = true;

                    panelPatternSelection.IsEnabled = true;
                }
            }
        }

        /// <summary>SX2000制御接点パターンを初期化</summary>
        private void InitialCOutPattern()
        {
            // Same as InitialBGMPattern, but it keeps only systems that have control-output
            // patterns.
            panelPatternSelection.IsEnabled = false;
            comboSystemId.IsEnabled = false;
            comboSystemId.Items.Clear();
            foreach (var sx in SXInfo.Keys)
            {
                if (SXInfo[sx].CtrlOutPatterns.Count > 0)
                {
                    var item = new System.Windows.Controls.ComboBoxItem();
                    item.Content = sx.ToString();
                    item.Name = "system" + sx.ToString();
                    comboSystemId.Items.Add(item);
                    comboSystemId.IsEnabled = true;

                    panelPatternSelection.IsEnabled = true;
                }
            }
        }

        #endregion
    }
}

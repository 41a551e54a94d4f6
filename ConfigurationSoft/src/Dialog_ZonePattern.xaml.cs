/*
 * Runs a modal dialog that edits one zone pattern, either imported from per-system SX-ZONE pattern
 * lists or set by hand across 32 zone items. Initialization fills the system combo box and settles
 * Pattern and the radio state. The constructor then builds the items from that Pattern, and the
 * later selection and click handlers swap Pattern and call Refresh to push it to every item.
 * _updateFlag is held true while Initialization makes its own selections, so the handlers skip the
 * steps that would pick or clear _sxZonePattern. Combo items carry their ids in Name, as "system"
 * or "pattern" followed by the number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using ConfigurationSoft.Systems.N8000;
using ConfigurationSoft.Systems.SX2000;

namespace ConfigurationSoft
{
    /// <summary>
    /// Dialog_ZonePattern.xaml の相互作用ロジック
    /// </summary>
    public partial class Dialog_ZonePattern : Window
    {
        #region プロパティ

        /// <summary>
        /// True only while Initialization runs; the handlers test it to keep _sxZonePattern as
        /// Initialization set it and to skip picking a default pattern.
        /// </summary>
        private bool _updateFlag = false;
        /// <summary>
        /// The imported pattern currently selected, or null when the pattern is manual; chkManual
        /// turns it into a plain ZonePattern copy.
        /// </summary>
        private SXZonePattern _sxZonePattern = null;


        /// <summary> 編集対象のゾーンパターン </summary>
        public IZonePattern Pattern { get; private set; }

        /// <summary> SXZONEフリー設定データ </summary>
        private SortedList<int, SXInterface> SXInfo { get; set; }
        
        #endregion


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Dialog_ZonePattern(IZonePattern pattern, SortedList<int, SXInterface> sxInfo)
        {
            // コンポーネントの初期化
            InitializeComponent();
            
            // 初期設定
            this.Pattern = pattern;
            this.SXInfo = sxInfo;
            this._updateFlag = false;

            // Runs before the items below are built: it replaces a null or unmatched Pattern with
            // an empty ZonePattern, and each item is given the Pattern that results.
            this.Initialization();

            //ゾーンパターン表示部作成
            for (int i = 0; i < 32; i++)
            {
                // Zones are numbered from 1, so the items get 1 to 32 for i from 0 to 31.
                AOZonePatternItem patternItem = new AOZonePatternItem(i + 1, this.Pattern);
                patternItem.Refresh();
                this.panelPattern.Children.Add(patternItem);
            }
        }

        #region イベントハンドラ
        /// <summary>
        /// ボタンクリックイベント
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // OK and Cancel only set DialogResult, which closes the window when it was shown with
            // ShowDialog.
            if (sender == this.btnOK)
            {
                this.DialogResult = true;
            }
            else if (sender == this.btnCancel)
            {
                this.DialogResult = false;
            }
            else if (sender == this.chkImport)
            {
                // チェックボックス［システムからインポート］が押された
                if (this._updateFlag == false)
                {
                    // Selecting the blank first entry, named "system0", lets the selection handler
                    // rebuild the pattern list; with no entries at all, only the imported pattern
                    // is dropped.
                    if (this.comboSystemId.Items.Count > 0)
                    {
                        this.comboSystemId.SelectedIndex = 0;
                        return;
                    }
                    else
                    {
                        this._sxZonePattern = null;
                    }
                }
            }
            else if (sender == this.chkManual)
            {
                // チェックボックス［手動で設定する］が押された
                if (this._sxZonePattern != null)
                {
                    // Copies the zones of the imported pattern into a new ZonePattern, so Pattern
                    // stops referring to the object held in SXInfo.
                    this.Pattern = new ZonePattern();
                    foreach (int i in this._sxZonePattern.SelectedZone) (this.Pattern as ZonePattern).AddZone(i);
                    this._sxZonePattern = null;
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// コンボボックス項目変更イベント
        /// </summary>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (sender == this.comboSystemId)
            {
                // ［SX-ZONE ID］が選択された
                this.comboPattern.Items.Clear();
                this.comboPattern.IsEnabled = false;
                int systemId;
                // Substring(6) strips the "system" prefix from the item name, e.g. "system3" gives
                // 3; the blank entry gives 0.
                if (Int32.TryParse((this.comboSystemId.SelectedItem as ComboBoxItem).Name.Substring(6), out systemId) == true)
                {
                    // Outside Initialization the previous import is dropped, so the first pattern
                    // of the newly chosen system is taken below.
                    if (this._updateFlag == false)
                    {
                        this._sxZonePattern = null;
                    }
                    if (this.SXInfo.Keys.Contains(systemId) == true)
                    {
                        foreach (int i in this.SXInfo[systemId].SXZonePattern.Keys)
                        {
                            // SX-ZONE パターン選択コンボボックス作成
                            ComboBoxItem item = new ComboBoxItem();
                            item.Name = "pattern" + this.SXInfo[systemId].SXZonePattern[i].PatternId;
                            item.Content = this.SXInfo[systemId].SXZonePattern[i].PatternId + ": " + this.SXInfo[systemId].SXZonePattern[i].PatternName;
                            this.comboPattern.Items.Add(item);
                            this.comboPattern.IsEnabled = true;
                            // Only the first pattern in the list is kept, giving a default
                            // selection for the new system.
                            if ((this._sxZonePattern == null) && (this._updateFlag == false))
                            {
                                this._sxZonePattern = this.SXInfo[systemId].SXZonePattern[i];
                            }
                        }
                        if (this._updateFlag == false)
                        {
                            // Marks the default pattern item as selected in comboPattern; the
                            // pattern branch of this handler is what assigns Pattern from a
                            // selection.
                            this.SelectSXZonePatternItem();
                        }
                    }
                    else
                    {
                        // A system id with no entry in SXInfo, such as 0 from the blank entry when
                        // SXInfo has no key 0, leaves an empty manual pattern.
                        this.Pattern = new ZonePattern();
                        this.comboPattern.Items.Clear();
                    }
                }
                // Runs for every system selection, so the zone items always show the current
                // Pattern.
                this.Refresh();
            }
            else if (sender == this.comboPattern)
            {
                // ［SX-ZONE パターン］が選択された
                if ((this._updateFlag == false) && (this.comboPattern.SelectedItem != null))
                {
                    int systemId;
                    int patternId;
                    // Both ids come from the item names: "system" is 6 characters and "pattern" is
                    // 7, e.g. "pattern12" gives 12.
                    if ((Int32.TryParse((this.comboSystemId.SelectedItem as ComboBoxItem).Name.Substring(6), out systemId) == true) &&
                        (Int32.TryParse((this.comboPattern.SelectedItem as ComboBoxItem).Name.Substring(7), out patternId) == true))
                    {
                        this._sxZonePattern = this.SXInfo[systemId].SXZonePattern[patternId];
                        // Pattern now refers to the same SXZonePattern object stored in SXInfo.
                        this.Pattern = this._sxZonePattern;
                        this.Refresh();
                    }
                }
            }
        }
        #endregion
        #region 関数

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialization()
        {
            // Raised first, so every selection made here is ignored by the handlers'
            // default-picking steps, and lowered at the end.
            this._updateFlag = true;

            this._sxZonePattern = null;

            // SX-ZONE ID 選択コンボボックス作成
            ComboBoxItem item = new ComboBoxItem();
            // Blank first entry, always at index 0; only systems with at least one pattern follow
            // it.
            item.Name = "system" + 0;
            item.Content = string.Empty;
            this.comboSystemId.Items.Add(item);
            foreach (int i in SXInfo.Keys)
            {
                if (this.SXInfo[i].SXZonePattern.Count > 0)
                {
                    item = new ComboBoxItem();
                    item.Name = "system" + i;
                    item.Content = i.ToString();
                    this.comboSystemId.Items.Add(item);
                }
            }

            // ゾーンパターンのラジオボタン選択状態初期化
            if (this.Pattern == null) this.Pattern = new ZonePattern();
            // A stored SX pattern is kept only if SXInfo still lists both its system id and its
            // pattern id; otherwise the dialog falls back to an empty manual pattern.
            if (this.Pattern is SXZonePattern)
            {
                // SX-ZONEパターン
                int systemId = (this.Pattern as SXZonePattern).SystemId;
                int patternId = (this.Pattern as SXZonePattern).PatternId;
                if ((this.SXInfo.Keys.Contains(systemId) == true) && (this.SXInfo[systemId].SXZonePattern.Keys.Contains(patternId) == true))
                {
                    this.chkImport.IsChecked = true;
                    this._sxZonePattern = this.Pattern as SXZonePattern;
                    // Selects the system and pattern items that match the stored pattern.
                    this.SelectSXZonePatternItem();
                }
                else
                {
                    // 選択したSX-ZONEパターンがシステムから読み込んだリストに存在しない場合は手動で設定と書くのラジオボタン選択状態にする
                    this.Pattern = new ZonePattern();
                    this.chkManual.IsChecked = true;
                }
            }
            else if (this.Pattern is ZonePattern)
            {
                // 手動設定
                this.chkManual.IsChecked = true;
            }

            this._updateFlag = false;
        }

        /// <summary>
        /// 言語リソースでの初期化
        /// </summary>
        /// <param name="lngData">言語データ</param>
        public void InitLanguage(Dictionary.LanguageData lngData)
        {
            // A null lngData leaves all texts as they are; keys not listed below are ignored.
            if (lngData != null)
            {
                foreach (int key in lngData.LngList.GetKeyList())
                {
                    switch (key)
                    {
                        case 51: this.btnOK.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                        case 52: this.btnCancel.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                        // Title and Text are strings, so those values are cast; Content and Header
                        // take any object.
                        case 56101: this.Title = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                        case 56102: this.chkImport.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                        case 56103: this.tbSystemId.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                        case 56104: this.tbPattern.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                        case 56105: this.chkManual.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                        case 56106: this.grpZone.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                        // Sets the same label on the chkAll box of every zone item in
                        // panelPattern.
                        case 56107: foreach (UIElement element in this.panelPattern.Children) if (element is AOZonePatternItem) (element as AOZonePatternItem).chkAll.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    }
                }
            }
        }
        #endregion
        #region プライベート関数

        /// <summary>
        ///  選択されたSX-ZONEパターンのコンボボックスを選択状態にする
        /// </summary>
        private void SelectSXZonePatternItem()
        {
            // With no imported pattern, nothing is selected.
            if (this._sxZonePattern != null)
            {
                foreach (object item in this.comboSystemId.Items)
                {
                    // Matches by the id part of each item name, the same way
                    // ComboBox_SelectionChanged parses it.
                    if ((item as ComboBoxItem).Name.Substring(6) == this._sxZonePattern.SystemId.ToString())
                    {
                        this.comboSystemId.SelectedItem = item;
                        // Searches comboPattern only after the system item is selected, since the
                        // system selection handler is what refills comboPattern.
                        foreach (object patternItem in this.comboPattern.Items)
                        {
                            if ((patternItem as ComboBoxItem).Name.Substring(7) == this._sxZonePattern.PatternId.ToString())
                            {
                                this.comboPattern.SelectedItem = patternItem;
                                break;
                            }
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// ゾーンパターン出力を更新する
        /// </summary>
        private void Refresh()
        {
            //ゾーンパターン表示部更新
            foreach (UIElement element in this.panelPattern.Children)
            {
                // Every child that is a zone item receives the current Pattern; other children are
                // skipped.
                if (element is AOZonePatternItem)
                {
                    (element as AOZonePatternItem).SetZonePattern(this.Pattern);
                }
            }
        }
        #endregion
    }
}

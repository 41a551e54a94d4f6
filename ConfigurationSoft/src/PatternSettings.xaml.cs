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
    /// PatternSettings.xaml の相互作用ロジック
    /// </summary>
    public partial class PatternSettings : UserControl
    {
        #region ===== メンバー変数 =====

        private Boolean m_flagUpdate;
        /// <summary>編集中の装置 (N8600MSInfo[ID])</summary>
        private N8600MS m_ms;
        private Dictionary.LanguageData m_lngData;
        /// <summary>
        /// Labels for a contact pattern set by hand and for a zone pattern without zones (the zone
        /// clear pattern); the first is replaced by InitLanguage.
        /// </summary>
        private string m_strManual = "Manual";
        private string m_strClear = "Clear";

        #endregion

        #region ===== コンストラクタ =====

        public PatternSettings()
        {
            InitializeComponent();

            ID = -1;
            m_ms = null;
        }

        #endregion

        #region ===== プロパティ =====

        public Int32 ID { private get; set; }

        /// <summary>Owner of the pattern dialogs.</summary>
        public Window Owner { private get; set; }

        /// <summary>装置IDごとのN-8600MS設定 (Dialog_ConfigurationModeと同じリスト)</summary>
        /// <remarks>
        /// The list is handed on again after a Download rebuilds its entries, so the unit shown
        /// is shown again from its new entry, which Save, Upload and Export read.
        /// </remarks>
        public SortedList<int, N8600MS> N8600MSInfo
        {
            private get { return m_n8600MSInfo; }
            set { m_n8600MSInfo = value; Initialization(ID); }
        }
        private SortedList<int, N8600MS> m_n8600MSInfo;

        /// <summary>SX-2000のシステム情報 (インポートするパターン)</summary>
        public SortedList<int, SXInterface> SXInfo { private get; set; }

        #endregion

        #region ===== イベントハンドラ =====

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Initialization(ID);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if ((m_flagUpdate == true) && (m_ms != null))
            {
                // List index n holds pattern number n + 1.
                if (sender == btnZoneEdit && listZonePattern.SelectedIndex >= 0)
                {
                    EditZonePattern(listZonePattern.SelectedIndex + 1);
                }
                else if (sender == btnZoneDelete && listZonePattern.SelectedIndex >= 0)
                {
                    m_ms.ZonePatterns.Remove(listZonePattern.SelectedIndex + 1);
                }
                else if (sender == btnCtrlEdit && listCtrlPattern.SelectedIndex >= 0)
                {
                    EditCtrlPattern(listCtrlPattern.SelectedIndex + 1);
                }
                else if (sender == btnCtrlDelete && listCtrlPattern.SelectedIndex >= 0)
                {
                    m_ms.CtrlPatterns.Remove(listCtrlPattern.SelectedIndex + 1);
                }
                RefreshList();
            }
        }

        /// <summary>
        /// ダイヤルパターンの選択
        /// </summary>
        private void listDialPattern_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Boolean flag = m_flagUpdate;
            m_flagUpdate = false;
            txtDialPattern.Text = string.Empty;
            if ((m_ms != null) && m_ms.DialPatterns.ContainsKey(listDialPattern.SelectedIndex + 1))
            {
                txtDialPattern.Text = m_ms.DialPatterns[listDialPattern.SelectedIndex + 1].Pattern;
            }
            m_flagUpdate = flag;
        }

        /// <summary>
        /// ダイヤルパターンの入力
        /// </summary>
        private void txtDialPattern_TextChanged(object sender, TextChangedEventArgs e)
        {
            if ((m_flagUpdate == true) && (m_ms != null) && (listDialPattern.SelectedIndex >= 0))
            {
                int no = listDialPattern.SelectedIndex + 1;
                if (!m_ms.DialPatterns.ContainsKey(no))
                {
                    m_ms.DialPatterns.Add(no, new DialPattern());
                }
                m_ms.DialPatterns[no].SetDialPattern(txtDialPattern.Text);
                (listDialPattern.Items[no - 1] as ListBoxItem).Content = GetDialPatternText(no);
            }
        }

        #endregion

        #region ===== パブリックメソッド =====

        /// <summary>
        /// 言語ファイルの初期化
        /// </summary>
        /// <param name="lngData"></param>
        public void InitLanguage(Dictionary.LanguageData lngData)
        {
            if (lngData != null)
            {
                foreach (int key in lngData.LngList.GetKeyList())
                {
                    switch (key)
                    {
                        // The caption of the Manual choice of the contact pattern dialog.
                        case 56208:
                            m_strManual = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                            break;
                    }
                }
                // Kept for the pattern dialogs.
                m_lngData = lngData;
            }
        }

        /// <summary>
        /// 入力画面の初期化
        /// </summary>
        /// <param name="id"></param>
        public void Initialization(Int32 id)
        {
            // Only N-8600MS and N-8610RM units have an entry in N8600MSInfo; any other unit leaves
            // the page disabled and the lists empty.
            LayoutRoot.IsEnabled = false;
            m_flagUpdate = false;
            m_ms = null;
            listZonePattern.Items.Clear();
            listCtrlPattern.Items.Clear();
            listDialPattern.Items.Clear();
            txtDialPattern.Text = string.Empty;

            if ((N8600MSInfo != null) && N8600MSInfo.ContainsKey(id))
            {
                m_ms = N8600MSInfo[id];

                // The sizes of the unit's pattern lists: zone 216, contact 162, dial 54.
                for (int no = 1; no <= 216; no++)
                {
                    listZonePattern.Items.Add(new ListBoxItem());
                }
                for (int no = 1; no <= 162; no++)
                {
                    listCtrlPattern.Items.Add(new ListBoxItem());
                }
                for (int no = 1; no <= 54; no++)
                {
                    listDialPattern.Items.Add(new ListBoxItem());
                }
                RefreshList();

                m_flagUpdate = true;
                LayoutRoot.IsEnabled = true;
            }
        }

        #endregion

        #region ===== プライベートメソッド =====

        /// <summary>
        /// ゾーンパターンの編集
        /// </summary>
        /// <param name="no">パターン番号</param>
        private void EditZonePattern(int no)
        {
            IZonePattern pattern = m_ms.ZonePatterns.ContainsKey(no) ? m_ms.ZonePatterns[no] : null;
            // The dialog edits the zones of the pattern it is given, so a pattern set by hand is
            // handed over as a copy and stays as it was on Cancel.
            if ((pattern != null) && !(pattern is SXZonePattern))
            {
                ZonePattern copy = new ZonePattern();
                foreach (int zone in pattern.SelectedZone)
                {
                    copy.AddZone(zone);
                }
                pattern = copy;
            }

            Dialog_ZonePattern dlg = new Dialog_ZonePattern(pattern, SXInfo);
            dlg.InitLanguage(m_lngData);
            dlg.Owner = this.Owner;
            if (dlg.ShowDialog() == true)
            {
                // A pattern without zones is the zone clear pattern, as PatternSettingConverter
                // reads it back.
                if (dlg.Pattern.SelectedZone.Count == 0)
                {
                    m_ms.ZonePatterns[no] = new ZoneClearPattern();
                }
                else
                {
                    m_ms.ZonePatterns[no] = dlg.Pattern;
                }
            }
        }

        /// <summary>
        /// 接点パターンの編集
        /// </summary>
        /// <param name="no">パターン番号</param>
        private void EditCtrlPattern(int no)
        {
            CtrlPatternManager pattern = m_ms.CtrlPatterns.ContainsKey(no) ? m_ms.CtrlPatterns[no] : null;

            // The dialog works on its own copy, which it hands back as CtrlSelection.
            Dialog_SXContactPattern dlg = new Dialog_SXContactPattern(pattern, SXInfo);
            dlg.InitLanguage(m_lngData);
            dlg.Owner = this.Owner;
            if (dlg.ShowDialog() == true)
            {
                // None sets no contact, so the pattern number is freed.
                if (dlg.chkNone.IsChecked == true)
                {
                    m_ms.CtrlPatterns.Remove(no);
                }
                else
                {
                    m_ms.CtrlPatterns[no] = dlg.CtrlSelection;
                }
            }
        }

        /// <summary>
        /// 一覧の表示を更新する
        /// </summary>
        private void RefreshList()
        {
            for (int i = 0; i < listZonePattern.Items.Count; i++)
            {
                (listZonePattern.Items[i] as ListBoxItem).Content = GetZonePatternText(i + 1);
            }
            for (int i = 0; i < listCtrlPattern.Items.Count; i++)
            {
                (listCtrlPattern.Items[i] as ListBoxItem).Content = GetCtrlPatternText(i + 1);
            }
            for (int i = 0; i < listDialPattern.Items.Count; i++)
            {
                (listDialPattern.Items[i] as ListBoxItem).Content = GetDialPatternText(i + 1);
            }
        }

        /// <summary>
        /// "n: SX1:name 1,2,3" for an imported pattern, "n: 1,2,3" for one set by hand.
        /// </summary>
        private string GetZonePatternText(int no)
        {
            string text = no.ToString() + ": ";
            if (m_ms.ZonePatterns.ContainsKey(no) && (m_ms.ZonePatterns[no] != null))
            {
                IZonePattern pattern = m_ms.ZonePatterns[no];
                if (pattern is ZoneClearPattern)
                {
                    text += m_strClear;
                }
                else
                {
                    if (pattern is SXZonePattern)
                    {
                        text += "SX" + (pattern as SXZonePattern).SystemId.ToString() + ":" + (pattern as SXZonePattern).PatternName + " ";
                    }
                    text += String.Join(",", pattern.SelectedZone.OrderBy(zone => zone).Select(zone => zone.ToString()).ToArray());
                }
            }
            return text;
        }

        /// <summary>
        /// "n: SX1:name" for an imported pattern or a control input, "n: Manual" for one set by hand.
        /// </summary>
        private string GetCtrlPatternText(int no)
        {
            string text = no.ToString() + ": ";
            if (m_ms.CtrlPatterns.ContainsKey(no) && (m_ms.CtrlPatterns[no] != null))
            {
                CtrlPatternManager pattern = m_ms.CtrlPatterns[no];
                if (pattern.CtrlInputInfo != null)
                {
                    text += "SX" + pattern.SystemID.ToString() + ":" + pattern.CtrlInputInfo.Content;
                }
                else if (pattern.PatternID > 0)
                {
                    text += "SX" + pattern.SystemID.ToString() + ":" + pattern.PatternName;
                }
                else
                {
                    text += m_strManual;
                }
            }
            return text;
        }

        private string GetDialPatternText(int no)
        {
            string text = no.ToString() + ": ";
            if (m_ms.DialPatterns.ContainsKey(no) && (m_ms.DialPatterns[no] != null))
            {
                text += m_ms.DialPatterns[no].Pattern;
            }
            return text;
        }

        #endregion
    }
}

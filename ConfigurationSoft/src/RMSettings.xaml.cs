/*
 * Edits the settings of one N-8600MS unit, taken from N8600MSInfo by ID: talk key, chimes, delay,
 * PAG pattern, number of RM-210 extensions, and the function of each key. Initialization fills the
 * controls from that entry. It then binds the key list, which selects the first key; that
 * selection drives the mode combo, the shift combo and the key panel that is shown. Handlers write
 * into the entry only while m_flagUpdate is true, so every fill done by code first clears that
 * flag and later restores it. The function panel reports its changes through INotifyUpdate.Update,
 * so the shift combo can be enabled or disabled.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using ConfigurationSoft.Systems.N8000;
using ConfigurationSoft.Systems.SX2000;

namespace ConfigurationSoft
{
    /// <summary>
    /// RMSettings.xaml の相互作用ロジック
    /// </summary>
    public partial class RMSettings : UserControl, INotifyUpdate
    {
        #region ===== メンバー変数 =====

        /// <summary>
        /// While false, every handler ignores its event, so values that code puts into the controls
        /// are not written back to m_ms; it is false from the start of Initialization and during
        /// each refresh of the key, mode and shift controls.
        /// </summary>
        private Boolean m_flagUpdate;
        /// <summary>編集中の装置 (N8600MSInfo[ID])</summary>
        private N8600MS m_ms;
        /// <summary>選択中のキー</summary>
        private KeySetting m_key;
        /// <summary>
        /// Kept from the last non-null InitLanguage call; SetKeyList and
        /// comboKeyMode_SelectionChanged hand it to each key event, so it stays null until language
        /// data arrives.
        /// </summary>
        private Dictionary.LanguageData m_lngData;

        #endregion

        #region ===== コンストラクタ =====

        public RMSettings()
        {
            InitializeComponent();

            // With ID at -1, an Initialization run before the owner sets ID looks up key -1 and
            // normally leaves the page disabled.
            ID = -1;
            m_ms = null;
            m_key = null;
            // Only the function panel reports its changes; the shift selection depends on them.
            FuncFunctionKeyPanelCtrl.RegisterInterface(this);
        }

        #endregion

        #region ===== プロパティ =====

        public ConfigDataSet DB { set; get; }

        public String SystemName { get; set; }

        /// <summary>
        /// Setting ID alone does not refresh the page; Loaded and the N8600MSInfo setter read it.
        /// </summary>
        public Int32 ID { private get; set; }

        /// <summary>装置IDごとのN-8600MS設定 (Dialog_ConfigurationModeと同じリスト)</summary>
        /// <remarks>
        /// The list is handed on again after a Download rebuilds its entries, so the unit shown
        /// is shown again from its new entry, which Save, Upload and Export read.
        /// </remarks>
        public SortedList<int, N8600MS> N8600MSInfo
        {
            private get { return m_n8600MSInfo; }
            // Assigning the list re-initializes the page with the current ID, so ID has to be set
            // before the list.
            set { m_n8600MSInfo = value; Initialization(ID); }
        }
        private SortedList<int, N8600MS> m_n8600MSInfo;

        /// <summary>SX-2000のシステム情報 (GB-Cast/BGMの接点)</summary>
        public SortedList<int, SXInterface> SXInfo { private get; set; }

        /// <summary>
        /// Owner of the selection dialogs that the key panels open.
        /// </summary>
        public Window Owner
        {
            set
            {
                // Only the zone and G/B cast/BGM panels get the owner window; the other panels are
                // not given one.
                ZoneFunctionKeyPanelCtrl.Owner = value;
                GBCastBGMFunctionKeyPanelCtrl.Owner = value;
            }
        }

        #endregion

        #region ===== イベントハンドラ =====

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Each Loaded event fills the controls again from the current entry, discarding any
            // text that did not parse.
            Initialization(ID);
        }

        /// <summary>
        /// 通話キー方式
        /// </summary>
        private void chkTalkKeyMode_Checked(object sender, RoutedEventArgs e)
        {
            if ((m_flagUpdate == true) && (m_ms != null))
            {
                // An indeterminate (null) check state is stored as true.
                m_ms.TalkKeyMode = (chkTalkKeyMode.IsChecked == true) || (chkTalkKeyMode.IsChecked == null);
            }
        }

        /// <summary>
        /// 数値の入力。数値として読めない入力は保存しない。
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if ((m_flagUpdate == true) && (m_ms != null))
            {
                Int16 shortValue;
                Byte byteValue;
                Single floatValue;
                // A failed parse writes nothing, so the entry keeps its old value while the box
                // shows the bad text; for example, "300" in txtStartChime fails Byte.TryParse (0
                // to 255) and StartChime stays unchanged.
                if (sender == txtTalkKeyTimeout && Int16.TryParse(txtTalkKeyTimeout.Text, out shortValue))
                {
                    m_ms.TalkKeyTimeout = shortValue;
                }
                else if (sender == txtStartChime && Byte.TryParse(txtStartChime.Text, out byteValue))
                {
                    m_ms.StartChime = byteValue;
                }
                else if (sender == txtEndChime && Byte.TryParse(txtEndChime.Text, out byteValue))
                {
                    m_ms.EndChime = byteValue;
                }
                else if (sender == txtChimeVolume && Int16.TryParse(txtChimeVolume.Text, out shortValue))
                {
                    m_ms.ChimeVolume = shortValue;
                }
                else if (sender == txtDelayTime && Single.TryParse(txtDelayTime.Text, out floatValue))
                {
                    m_ms.DelayTime = floatValue;
                }
            }
        }

        /// <summary>
        /// PAGパターン機能
        /// </summary>
        private void radioPag_Checked(object sender, RoutedEventArgs e)
        {
            if ((m_flagUpdate == true) && (m_ms != null))
            {
                // Checked fires only for the button being checked. The buttons set in
                // Initialization write nothing, because the flag is false at that point.
                if (sender == radioPagN8K)
                {
                    m_ms.PagSettings = MS_PAG_SETTINGS.N8K_Standard;
                }
                else if (sender == radioPagSX)
                {
                    m_ms.PagSettings = MS_PAG_SETTINGS.SX_Standard;
                }
            }
        }

        /// <summary>
        /// 増設RM-210の台数
        /// </summary>
        private void comboRM210Size_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((m_flagUpdate == true) && (m_ms != null) && (comboRM210Size.SelectedIndex >= 0))
            {
                // The selected index itself is stored, so list item n stands for the value n.
                m_ms.RM210Size = (Byte)comboRM210Size.SelectedIndex;
                // The unit has 14 keys of its own and 10 for each RM-210, so the key list changes.
                SetKeyList();
            }
        }

        /// <summary>
        /// キーの選択
        /// </summary>
        private void listKey_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The previous flag value is restored afterwards rather than true, so a call made
            // while writes are already suppressed stays suppressed; here it keeps the mode and
            // shift selections from firing their handlers into writes.
            Boolean flag = m_flagUpdate;
            m_flagUpdate = false;

            m_key = listKey.SelectedItem as KeySetting;

            // The mode list shows the key's event; a mode without a panel here (COUT, STATION)
            // selects nothing and the key keeps its event.
            comboKeyMode.SelectedIndex = -1;
            if (m_key != null)
            {
                // The event's Function enum name is matched against each item's Tag, and a key
                // without an event matches "NONE". The loop does not stop at a match, so the last
                // item with that Tag wins.
                String mode = (m_key.KeyEventObject == null) ? "NONE" : m_key.KeyEventObject.Function.ToString();
                foreach (ComboBoxItem item in comboKeyMode.Items)
                {
                    if ((String)item.Tag == mode)
                    {
                        comboKeyMode.SelectedItem = item;
                    }
                }
            }
            // Both refreshes depend on m_key, so they run only after it has been set.
            InitShift();
            ShowKeyPanel();

            m_flagUpdate = flag;
        }

        /// <summary>
        /// キーの機能の変更。新しいイベントに置き換える。
        /// </summary>
        private void comboKeyMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((m_flagUpdate == true) && (m_key != null) && (comboKeyMode.SelectedItem != null))
            {
                IKeyEvent keyEvent = null;
                // "NONE" or any Tag not listed here leaves keyEvent null.
                switch ((String)(comboKeyMode.SelectedItem as ComboBoxItem).Tag)
                {
                    case "ZONE": keyEvent = new KeyEventZone(); break;
                    case "DIAL": keyEvent = new KeyEventDial(); break;
                    case "FUNCTION": keyEvent = new KeyEventFunction(); break;
                    case "GBCAST": keyEvent = new KeyEventGBCast(); break;
                    case "BGM": keyEvent = new KeyEventBGM(); break;
                    case "SPEEDDIAL": keyEvent = new KeyEventSpeedDial(); break;
                }
                if (keyEvent != null)
                {
                    // A freshly created event has no captions yet, so it gets the stored language
                    // data here.
                    keyEvent.InitLanguage(m_lngData);
                }
                // NONE leaves the key without an event, which is written as mode 0.
                m_key.SetEvent(keyEvent);

                // Refreshing with writes suppressed stops InitShift's selection from firing
                // comboShift_SelectionChanged and writing the old shift function onto the new
                // event.
                Boolean flag = m_flagUpdate;
                m_flagUpdate = false;
                InitShift();
                ShowKeyPanel();
                m_flagUpdate = flag;
            }
        }

        /// <summary>
        /// シフト同時押しの機能
        /// </summary>
        private void comboShift_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((m_flagUpdate == true) && (m_key != null) && (comboShift.SelectedItem != null))
            {
                // The item's Tag must be the name of a FunctionKeyEventDefinition member, or
                // Enum.Parse throws ArgumentException.
                m_key.keyEventWithShift.SetParameter((FunctionKeyEventDefinition)Enum.Parse(typeof(FunctionKeyEventDefinition), (String)(comboShift.SelectedItem as ComboBoxItem).Tag));
                m_key.Update();
            }
        }

        #endregion

        #region INotifyUpdate メンバ

        /// <summary>
        /// The function panel reports a changed function; a key set to Shift loses its shift
        /// function.
        /// </summary>
        public void Update(object sender, object param)
        {
            // Called by FuncFunctionKeyPanelCtrl, the one panel registered in the constructor; the
            // shift combo is redrawn with writes suppressed.
            Boolean flag = m_flagUpdate;
            m_flagUpdate = false;
            InitShift();
            m_flagUpdate = flag;
        }

        #endregion

        #region ===== パブリックメソッド =====

        /// <summary>
        /// 言語ファイルの初期化
        /// </summary>
        /// <param name="lngData"></param>
        public void InitLanguage(Dictionary.LanguageData lngData)
        {
            // Null data leaves the shift captions and m_lngData unchanged, but the panels below
            // are still called with null.
            if (lngData != null)
            {
                // The shift functions take the captions of the function panel.
                foreach (int key in lngData.LngList.GetKeyList())
                {
                    switch (key)
                    {
                        // comboShift item 0 keeps its XAML caption, and items 1 to 6 take the text
                        // of these six entries, so the combo must hold at least seven items.
                        case 55301: (comboShift.Items[1] as ComboBoxItem).Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                        case 55302: (comboShift.Items[2] as ComboBoxItem).Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                        case 55305: (comboShift.Items[3] as ComboBoxItem).Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                        case 55306: (comboShift.Items[4] as ComboBoxItem).Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                        case 55307: (comboShift.Items[5] as ComboBoxItem).Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                        case 55308: (comboShift.Items[6] as ComboBoxItem).Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    }
                }
                // Only replaced by non-null data, so keys bound later keep the last language that
                // was loaded.
                m_lngData = lngData;
            }

            // Each key panel handles its own captions.
            ZoneFunctionKeyPanelCtrl.InitLanguage(lngData);
            DialFunctionKeyPanelCtrl.InitLanguage(lngData);
            FuncFunctionKeyPanelCtrl.InitLanguage(lngData);
            GBCastBGMFunctionKeyPanelCtrl.InitLanguage(lngData);
            SpeedDialFunctionKeyPanelCtrl.InitLanguage(lngData);
        }

        /// <summary>
        /// 入力画面の初期化
        /// </summary>
        /// <param name="id"></param>
        public void Initialization(Int32 id)
        {
            // Only N-8600MS and N-8610RM units have an entry in N8600MSInfo; any other unit leaves
            // the page disabled.
            LayoutRoot.IsEnabled = false;
            // Cleared before any control is filled, so TextChanged, Checked and SelectionChanged
            // raised by the fill write nothing into the entry.
            m_flagUpdate = false;
            m_ms = null;
            // Unbinding the key list leaves an empty list when the ID has no entry.
            listKey.DataContext = null;

            if ((N8600MSInfo != null) && N8600MSInfo.ContainsKey(id))
            {
                // m_ms refers to the list's own entry, so every handler edits N8600MSInfo
                // directly.
                m_ms = N8600MSInfo[id];

                chkTalkKeyMode.IsChecked = m_ms.TalkKeyMode;
                txtTalkKeyTimeout.Text = m_ms.TalkKeyTimeout.ToString();
                txtStartChime.Text = m_ms.StartChime.ToString();
                txtEndChime.Text = m_ms.EndChime.ToString();
                txtChimeVolume.Text = m_ms.ChimeVolume.ToString();
                // "F1" shows one decimal place; the value then goes back in through
                // Single.TryParse only when the user edits the box.
                txtDelayTime.Text = m_ms.DelayTime.ToString("F1");
                // Any value other than N8K is written as SX (RMAttributeSettingConverter).
                if (m_ms.PagSettings == MS_PAG_SETTINGS.N8K_Standard)
                {
                    radioPagN8K.IsChecked = true;
                }
                else
                {
                    radioPagSX.IsChecked = true;
                }
                // Keys 1 to 14 are the unit's own; each RM-210 adds 10, up to key 54.
                comboRM210Size.SelectedIndex = (m_ms.RM210Size < comboRM210Size.Items.Count) ? m_ms.RM210Size : -1;

                // Writes are enabled only after every control has been filled. SetKeyList then
                // runs with the flag true, and the key selection suppresses its own refresh.
                m_flagUpdate = true;
                LayoutRoot.IsEnabled = true;

                // Binds the keys and selects the first one, which sets m_key and shows its panel.
                SetKeyList();
            }
        }

        #endregion

        #region ===== プライベートメソッド =====

        /// <summary>
        /// キー一覧を表示し、先頭のキーを選択する
        /// </summary>
        private void SetKeyList()
        {
            // Needs m_ms to be set; both callers run it only when it is. Existing events get the
            // current captions before they are shown.
            foreach (KeySetting keySetting in m_ms.KeySettings)
            {
                if (keySetting.KeyEventObject != null)
                {
                    keySetting.KeyEventObject.InitLanguage(m_lngData);
                }
            }
            listKey.DataContext = m_ms.KeySettings;
            // Selecting index 0 raises listKey_SelectionChanged, which picks m_key and refreshes
            // the mode, shift and panel controls.
            listKey.SelectedIndex = 0;
        }

        /// <summary>
        /// 選択中のキーの機能に合ったパネルを表示する
        /// </summary>
        private void ShowKeyPanel()
        {
            // Every panel is collapsed first so at most one stays visible. A null key, or an event
            // of a type not listed below, leaves all of them hidden.
            ZoneFunctionKeyPanelCtrl.Visibility = Visibility.Collapsed;
            DialFunctionKeyPanelCtrl.Visibility = Visibility.Collapsed;
            FuncFunctionKeyPanelCtrl.Visibility = Visibility.Collapsed;
            GBCastBGMFunctionKeyPanelCtrl.Visibility = Visibility.Collapsed;
            SpeedDialFunctionKeyPanelCtrl.Visibility = Visibility.Collapsed;

            if (m_key == null)
            {
                return;
            }

            if (m_key.KeyEventObject is KeyEventZone)
            {
                ZoneFunctionKeyPanelCtrl.SetParameter(m_key);
                ZoneFunctionKeyPanelCtrl.Visibility = Visibility.Visible;
            }
            else if (m_key.KeyEventObject is KeyEventDial)
            {
                DialFunctionKeyPanelCtrl.SetParameter(m_key);
                DialFunctionKeyPanelCtrl.Visibility = Visibility.Visible;
            }
            else if (m_key.KeyEventObject is KeyEventFunction)
            {
                FuncFunctionKeyPanelCtrl.SetParameter(m_key);
                FuncFunctionKeyPanelCtrl.Visibility = Visibility.Visible;
            }
            else if (m_key.KeyEventObject is KeyEventGBCast)
            {
                GBCastBGMFunctionKeyPanelCtrl.Mode = GBCastBGMFunctionKeyPanel.DisplayMode.GBCAST;
                // G/B cast and BGM share one panel: Mode is set before SetParameter, and
                // GetContacts(true) supplies G/B cast inputs while false supplies BGM inputs.
                GBCastBGMFunctionKeyPanelCtrl.SetParameter(m_key, GetContacts(true));
                GBCastBGMFunctionKeyPanelCtrl.Visibility = Visibility.Visible;
            }
            else if (m_key.KeyEventObject is KeyEventBGM)
            {
                GBCastBGMFunctionKeyPanelCtrl.Mode = GBCastBGMFunctionKeyPanel.DisplayMode.BGM;
                GBCastBGMFunctionKeyPanelCtrl.SetParameter(m_key, GetContacts(false));
                GBCastBGMFunctionKeyPanelCtrl.Visibility = Visibility.Visible;
            }
            else if (m_key.KeyEventObject is KeyEventSpeedDial)
            {
                SpeedDialFunctionKeyPanelCtrl.SetParameter(m_key);
                SpeedDialFunctionKeyPanelCtrl.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// シフト同時押しの機能を表示する。シフトキー自身には設定できない。
        /// </summary>
        private void InitShift()
        {
            // The combo starts cleared and disabled. It is enabled only for a key that has a shift
            // event, and stays disabled when the key's own function is SHIFT.
            comboShift.SelectedIndex = -1;
            comboShift.IsEnabled = false;
            if ((m_key != null) && (m_key.keyEventWithShift != null))
            {
                foreach (ComboBoxItem item in comboShift.Items)
                {
                    if ((String)item.Tag == m_key.keyEventWithShift.FunctionType.ToString())
                    {
                        comboShift.SelectedItem = item;
                    }
                }
                comboShift.IsEnabled = !((m_key.KeyEventObject is KeyEventFunction)
                    && ((m_key.KeyEventObject as KeyEventFunction).FunctionType == FunctionKeyEventDefinition.SHIFT));
            }
        }

        /// <summary>
        /// SXシステムごとの選択できる接点 (GB-CastまたはBGM)
        /// </summary>
        private SortedList<int, List<CtrlFunction>> GetContacts(Boolean gbcast)
        {
            // Keyed by SX system ID, holding each system's own input list. The result is empty
            // when SXInfo is null, and the chosen panel then gets no contacts.
            SortedList<int, List<CtrlFunction>> contacts = new SortedList<int, List<CtrlFunction>>();
            if (SXInfo != null)
            {
                foreach (int systemId in SXInfo.Keys)
                {
                    contacts.Add(systemId, gbcast ? SXInfo[systemId].CInGBCast : SXInfo[systemId].CInBGM);
                }
            }
            return contacts;
        }

        #endregion
    }
}

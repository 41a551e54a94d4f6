/*
 * Asks for a system ID from 1 to 8 and a pattern number, both counted from 1. Setting Mode refills
 * the pattern combo with 216 numbers for ZONE or 162 for COUT. SetSystemType enables the system
 * combo only for SX. The constructor starts in ZONE and N8K, so callers set Mode and SetSystemType
 * afterwards. On OK, each combo index plus one becomes SystemID and PatternNumber.
 */
using System.Windows;
using System.Windows.Controls;

namespace ConfigurationSoft
{
    /// <summary>
    /// Dialog_PatternSelect.xaml の相互作用ロジック
    /// </summary>
    public partial class Dialog_PatternSelect : Window
    {
        /// <summary>選択の対象</summary>
        public enum OperationType
        {
            /// <summary>ゾーンパターン</summary>
            ZONE,
            /// <summary>コントロール出力パターン</summary>
            COUT
        }

        /// <summary>
        /// Backs Mode; assign Mode instead, since only its setter rebuilds the pattern list.
        /// </summary>
        private OperationType _mode;

        /// <summary>
        /// 選択の対象。ZONE は 216 のゾーンパターン、COUT は 162 の接点パターンから選ぶ。
        /// </summary>
        public OperationType Mode
        {
            get { return _mode; }
            set
            {
                _mode = value;

                // The numbers match the pattern lists of the unit (zone 1-216, contact 1-162).
                int patternCount = (_mode == OperationType.COUT) ? 162 : 216;
                comboPattern.Items.Clear();
                // Items are the strings "1" to "N", so item i-1 holds pattern i; Button_Click
                // relies on this to turn an index back into a number.
                for (int i = 1; i <= patternCount; i++)
                {
                    comboPattern.Items.Add(i.ToString());
                }
                // Every Mode assignment resets the choice to pattern 1, discarding any earlier
                // selection.
                comboPattern.SelectedIndex = 0;
            }
        }

        /// <summary>選択されたシステムID (SX: 1-8)</summary>
        public int SystemID { get; private set; }

        /// <summary>選択されたパターン番号 (1から)</summary>
        public int PatternNumber { get; private set; }

        public Dialog_PatternSelect()
        {
            InitializeComponent();

            // Item 0 holds system 1, so the selected index plus one is the ID.
            for (int i = 1; i <= 8; i++)
            {
                comboSystemId.Items.Add(i.ToString());
            }
            comboSystemId.SelectedIndex = 0;

            Mode = OperationType.ZONE;
            // Starts as N8K with the system combo disabled; it still has item 0 selected, so OK
            // reports SystemID 1.
            SetSystemType(0);
        }

        /// <summary>
        /// システム種別を設定する (0: N8K, 1: SX)
        /// </summary>
        /// <param name="systemType">システム種別</param>
        public void SetSystemType(int systemType)
        {
            // Only SX patterns belong to a system.
            comboSystemId.IsEnabled = (systemType == 1);
        }

        /// <summary>
        /// 言語データ初期化
        /// </summary>
        /// <param name="lngData">言語データ</param>
        public void InitLanguage(Dictionary.LanguageData lngData)
        {
            if (lngData != null)
            {
                foreach (int key in lngData.LngList.GetKeyList())
                {
                    switch (key)
                    {
                        // Key 51 sets the OK caption and key 52 the Cancel caption; any other key
                        // is skipped.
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
                SystemID = comboSystemId.SelectedIndex + 1;
                // E.g. COUT with the fifth item chosen gives PatternNumber 5; a disabled system
                // combo still reports its index, so SystemID is 1 unless it was changed while
                // enabled.
                PatternNumber = comboPattern.SelectedIndex + 1;
                this.DialogResult = true;
            }
            else if (sender == btnCancel)
            {
                this.DialogResult = false;
            }
        }
    }
}

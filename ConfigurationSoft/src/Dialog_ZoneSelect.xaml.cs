using System.Windows;
using System.Windows.Controls;

namespace ConfigurationSoft
{
    /// <summary>
    /// Dialog_ZoneSelect.xaml の相互作用ロジック
    /// </summary>
    public partial class Dialog_ZoneSelect : Window
    {
        /// <summary>選択されたシステムID (SX: 1-8)</summary>
        public int SystemID { get; private set; }

        /// <summary>選択されたゾーン番号 (1から)</summary>
        public int ZoneNumber { get; private set; }

        public Dialog_ZoneSelect()
        {
            InitializeComponent();

            // Eight SX systems, as in SXInfo.
            for (int i = 1; i <= 8; i++)
            {
                comboSystemId.Items.Add(i.ToString());
            }
            comboSystemId.SelectedIndex = 0;

            SetSystemType(0);
        }

        /// <summary>
        /// システム種別を設定する (0: N8K, 1: SX)
        /// </summary>
        /// <param name="systemType">システム種別</param>
        public void SetSystemType(int systemType)
        {
            // An N8K zone is one of the 192 paging zones, an SX zone one of 32 AO x 8 zones. Only
            // SX zones belong to a system.
            int zoneCount = (systemType == 1) ? 256 : 192;
            comboSystemId.IsEnabled = (systemType == 1);

            comboZone.Items.Clear();
            for (int i = 1; i <= zoneCount; i++)
            {
                comboZone.Items.Add(i.ToString());
            }
            comboZone.SelectedIndex = 0;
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
                ZoneNumber = comboZone.SelectedIndex + 1;
                this.DialogResult = true;
            }
            else if (sender == btnCancel)
            {
                this.DialogResult = false;
            }
        }
    }
}

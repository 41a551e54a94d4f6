using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace ConfigurationSoft {
    /// <summary>
    /// One group-call number (BlockingGroup row) or paging number (BlockingPaging row) with a
    /// button per blocking group 1 to 31; an orange button means the grpN flag is set.
    /// </summary>
    public partial class BlockingToItem : UserControl {
        public enum BlockingTo {
            Group,
            Paging
        }

        private string m_buttonNameHeader = "Button_";
        private DataRow m_row;

        public BlockingToItem() {
            InitializeComponent();
        }

        public ConfigDataSet DB { get; set; }

        public String SystemName { get; set; }

        /// <summary>
        /// Number shown and looked up; a text that is not a number (the "All" entry) is paging 0.
        /// </summary>
        public string Index { get; set; }

        public BlockingTo Kind { get; set; }

        /// <summary>
        /// ボタンクリックイベント
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e) {
            Button btn = (Button)sender;
            int grp;
            if (m_row != null && int.TryParse(btn.Name.Substring(m_buttonNameHeader.Length), out grp)) {
                bool val = !(bool)m_row["grp" + grp.ToString()];
                m_row["grp" + grp.ToString()] = val;
                btn.Background = val ? new SolidColorBrush(Colors.Orange) : new SolidColorBrush();
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void InitialSettings() {
            tbIndex.Text = Index;
            panel.Children.Clear();

            int no;
            if (!int.TryParse(Index, out no)) {
                no = 0;
            }
            string filter = "system_name = '" + (SystemName ?? "").Replace("'", "''") + "'";
            DataRow[] rows;
            if (Kind == BlockingTo.Group) {
                rows = DB.BlockingGroup.Select(filter + " and no = " + no.ToString());
            }
            else {
                rows = DB.BlockingPaging.Select(filter + " and pag_no = " + no.ToString());
            }
            m_row = (rows.Count() > 0) ? rows.ElementAt(0) : null;

            for (int i = 1; i < 32; i++) {
                Button btn = new Button();
                btn.Name = m_buttonNameHeader + i.ToString("00");
                btn.Content = i.ToString();
                btn.Width = 28;
                if (m_row != null && (bool)m_row["grp" + i.ToString()]) {
                    btn.Background = new SolidColorBrush(Colors.Orange);
                }
                btn.Click += Button_Click;
                panel.Children.Add(btn);
            }
        }
    }
}

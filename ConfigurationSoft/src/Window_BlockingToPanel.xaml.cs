/*
 * Builds a user control with two expanders, one for group blocking and one for paging, whose rows
 * of BlockingToItem controls are created lazily the first time each expander opens. InitLanguage
 * replaces the header texts and Initialization copies them into new expanders, so translated
 * headers appear only if InitLanguage runs first. DB and SystemName are read when an expander is
 * opened, not during Initialization. BlockingGroupTableSource is an observable collection that
 * subscribes to each row it adds and re-raises that row's ChangeParameterEvent to its own
 * listeners.
 */
using Dictionary;
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ConfigurationSoft {
    /// <summary>
    /// BlockingToPanel.xaml の相互作用ロジック
    /// </summary>
    public partial class BlockingToPanel : UserControl {
        /// <summary>
        /// Holds one wrapper StackPanel per expander; InitItems rebuilds it and Initialization
        /// copies its entries into the XAML panel.
        /// </summary>
        private ObservableCollection<StackPanel> m_stackpanel;
        /// <summary>
        /// The first index selects the expander (0 group, 1 paging) and the second the row;
        /// Initialization sizes it 2 by 193, enough for paging rows 0 through 192.
        /// </summary>
        private BlockingToItem[,] m_item;
        /// <summary>
        /// Expander names are this prefix plus a three-digit index, so Expander_Expanded can strip
        /// the prefix length to recover the index.
        /// </summary>
        private string m_expanderNameHeader = "Expander_";
        /// <summary>
        /// These defaults stay in effect unless InitLanguage finds a matching key; m_strPaging0Name
        /// labels paging row 0.
        /// </summary>
        private string m_strGroupHeader = "Group blocking group";
        private string m_strPagingHeader = "Paging";
        private string m_strPaging0Name = "All";

        public BlockingToPanel() {
            InitializeComponent();

            m_stackpanel = new ObservableCollection<StackPanel>();
        }

        /// <summary>
        /// アクセスIF UserControl_Load
        /// </summary>
        public ConfigDataSet DB { get; set; }

        public String SystemName { get; set; }

        /// <summary>
        /// 拡張部展開イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Expander_Expanded(object sender, RoutedEventArgs e) {

            Expander expa = (Expander)sender;
            StackPanel panel = (StackPanel)expa.Content;

            // Rows are built only on the first expansion, while the content panel is still empty;
            // later expansions keep the existing controls.
            if (panel.Children.Count > 0) {
                return;
            }

            int index;
            // For example "Expander_001" loses its nine-character prefix, leaving "001", which
            // parses to 1; a name that does not parse adds no rows.
            if (int.TryParse(expa.Name.Substring(m_expanderNameHeader.Length), out index)) {
                int i;
                switch (index) {
                    case 0:
                        // Group rows are labelled 1 to 31 and stored at columns 0 to 30.
                        for (i = 0; i < 31; i++) {
                            m_item[index, i] = new BlockingToItem();
                            m_item[index, i].DB = DB;
                            m_item[index, i].SystemName = SystemName;
                            m_item[index, i].Index = (i + 1).ToString();
                            m_item[index, i].Kind = BlockingToItem.BlockingTo.Group;
                            // InitialSettings is called once DB, SystemName, Index and Kind have
                            // been assigned.
                            m_item[index, i].InitialSettings();
                            panel.Children.Add(m_item[index, i]);
                        }
                        break;

                    case 1:
                        // Nine stays the count when no system row matches or the digit setting is
                        // not 1, 2 or 3.
                        short pagenos = 9;

                        // Single quotes are doubled so a name containing an apostrophe stays a
                        // valid filter literal; a null name is searched as empty.
                        DataRow[] sysdr = DB.SystemInfo.Select("system_name = '" + (this.SystemName ?? "").Replace("'", "''") + "'");
                        if (sysdr.Count() > 0) {
                            // Unboxing to byte throws if the column holds another type or DBNull.
                            switch ((byte)sysdr.ElementAt(0)["pag_no_digits"]) {
                                case 1:
                                    pagenos = 9;
                                    break;
                                case 2:
                                    pagenos = 99;
                                    break;
                                case 3:
                                    // 192 is the last column of the 193-wide array, so three
                                    // digits fill it exactly.
                                    pagenos = 192;
                                    break;
                            }
                        }

                        // The inclusive bound yields pagenos plus one rows: with two digits, row 0
                        // labelled with m_strPaging0Name followed by rows 1 to 99, 100 in all.
                        for (i = 0; i <= pagenos; i++) {
                            m_item[index, i] = new BlockingToItem();
                            m_item[index, i].DB = DB;
                            m_item[index, i].SystemName = SystemName;
                            if (i == 0) {
                                m_item[index, i].Index = m_strPaging0Name;
                            }
                            else {
                                m_item[index, i].Index = i.ToString();
                            }
                            m_item[index, i].Kind = BlockingToItem.BlockingTo.Paging;
                            m_item[index, i].InitialSettings();
                            panel.Children.Add(m_item[index, i]);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// ボタンクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_Click(object sender, RoutedEventArgs e) {
            Button btn = (Button)sender;

            string sNo = btn.Name;
        }

        #region 外部メソッド

        /// <summary>
        /// 選択言語設定
        /// </summary>
        public void InitLanguage(LanguageData lngData) {
            // A null argument leaves all three default texts unchanged.
            if (lngData != null) {
                // Keys other than the three handled here are ignored; each value is fetched by
                // looking up the key's position in the list.
                foreach (int key in lngData.LngList.GetKeyList()) {
                    switch (key) {
                        case 52801: m_strGroupHeader = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                        case 52802: m_strPagingHeader = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                        case 52803: m_strPaging0Name = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    }
                }
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialization() {

            // Clearing first keeps repeated calls from stacking duplicate expanders, and the new
            // array drops earlier rows so they are rebuilt on the next expansion.
            panel.Children.Clear();
            m_item = new BlockingToItem[2, 193];

            InitItems(m_item);
            foreach (StackPanel pan in m_stackpanel) {
                panel.Children.Add(pan);
            }
        }

        private void InitItems(BlockingToItem[,] item) {

            m_stackpanel.Clear();
            StackPanel stackpanel;
            // One expander is made per first dimension of the array, two with the size
            // Initialization uses.
            for (int index = 0; index < item.GetLength(0); index++) {
                Expander expander = new Expander();
                stackpanel = new StackPanel();
                // This inner panel becomes the expander content; Expander_Expanded treats it being
                // empty as the signal to create rows.
                StackPanel panel = new StackPanel();
                expander.ExpandDirection = ExpandDirection.Right;
                switch (index) {
                    case 0: expander.Header = m_strGroupHeader; break;
                    case 1: expander.Header = m_strPagingHeader; break;
                }
                // Index 1 becomes "Expander_001", the format Expander_Expanded parses back.
                expander.Name = m_expanderNameHeader + index.ToString("000");
                expander.Expanded += Expander_Expanded;
                expander.Content = panel;
                stackpanel.Children.Add(expander);
                m_stackpanel.Add(stackpanel);
            }
        }
        #endregion
    }

    /// <summary>
    /// BlockingGroupTableSource
    /// </summary>
    public class BlockingGroupTableSource : ObservableCollection<BlockingGroupTableData> {
        /// <summary>
        /// 再設定発生時イベント宣言
        /// </summary>
        public event Action<string, BlockingGroupTableData> ChangeParameterEvent;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BlockingGroupTableSource() {
        }

        /// <summary>
        /// データ新規作成
        /// </summary>
        /// <param name="pk">テーブル</param>
        /// <param name="id">ID</param>
        /// <param name="exID">拡張ID</param>
        /// <param name="exType">拡張ｷｰ名称</param>
        /// <param name="exName">意味付け名称</param>
        /// <param name="link">リンク</param>
        /// <param name="staNo">アナウンス番号</param>
        /// <param name="staName">アナウンス名称</param>
        /// <param name="digits">百番桁数</param>
        public void AddData(string pk, int id, int exID, string exType, string exName, int link, int staNo, string staName, int digits, short blockNo) {
            // Subscribing before adding ensures every row's change notification is forwarded
            // through ReceiveChangeParameterEvent.
            BlockingGroupTableData data = new BlockingGroupTableData(pk, id, exID, exType, exName, link, staNo, staName, digits, blockNo);
            data.ChangeParameterEvent += ReceiveChangeParameterEvent;
            this.Add(data);
        }

        /// <summary>
        /// データ新規作成
        /// </summary>
        /// <param name="pk">テーブル</param>
        /// <param name="id">ID</param>
        /// <param name="exID">拡張ID</param>
        /// <param name="exType">拡張ｷｰ名称</param>
        /// <param name="exName">意味付け名称</param>
        /// <param name="link">リンク</param>
        /// <param name="staNo">アナウンス番号</param>
        /// <param name="staName">アナウンス名称</param>
        /// <param name="flagBgColor">背景色フラグ</param>
        /// <param name="digits">百番桁数</param>
        public void AddData(string pk, int id, int exID, string exType, string exName, int link, int staNo, string staName, bool flagBgColor, int digits, short blockNo) {
            // Same as the other overload but also passes the background colour flag to the row.
            BlockingGroupTableData data = new BlockingGroupTableData(pk, id, exID, exType, exName, link, staNo, staName, flagBgColor, digits, blockNo);
            data.ChangeParameterEvent += ReceiveChangeParameterEvent;
            this.Add(data);
        }

        /// <summary>
        /// データクリア
        /// </summary>
        public void ClearData() {
            // Removes all rows; ObservableCollection raises a reset notification for bound views.
            this.Clear();
        }

        /// <summary>
        /// パラメータ再設定受信イベント
        /// </summary>
        private void ReceiveChangeParameterEvent(string kind, BlockingGroupTableData obj) {
            // With no listeners the forwarded event is dropped; otherwise the kind text and the
            // originating row are passed on unchanged.
            if (ChangeParameterEvent != null) {
                ChangeParameterEvent(kind, obj);
            }
        }
    }
}

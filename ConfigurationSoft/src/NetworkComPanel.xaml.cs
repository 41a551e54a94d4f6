/*
 * Shows every equipment in a system as a row whose expander opens a row of buttons, one per
 * equipment, for editing a 192×192 matrix of boolean links between equipment IDs. DB and
 * SystemName must be set before Initialization, which loads the matrix from DB.Equipment rows,
 * loads the equipment list ordered by ex_id, and builds the rows. Expanding a row builds its
 * buttons once, coloured from the matrix. Each click flips one cell (and its mirror in CONNECTABLE
 * mode) and writes the affected rows back to DB as comma-separated 1-based ID lists, in
 * is_connectable or is_receive_multicast depending on the mode.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
namespace ConfigurationSoft
{
    public partial class NetworkComPanel : UserControl
    {
        /// <summary>
        /// Chooses which DB column the matrix is read from and written to, and whether links are
        /// kept symmetric.
        /// </summary>
        public enum Mode : int
        {
            RECV_MCAST = 0x00,
            CONNECTABLE,
        }

        private String m_expanderNameHeader = "Expander_";
        private String m_buttonNameHeader = "Button_";
        private Mode m_mode;
        private ObservableCollection<StackPanel> m_stackpanel;
        /// <summary>
        /// Indexed [row, column] by positions in m_dataRef, not by equipment ID; sized in
        /// InitItems.
        /// </summary>
        private Button[,] m_button;
        /// <summary>
        /// Link matrix indexed by equipment ID minus one, so IDs must lie in 1..192 or indexing
        /// throws.
        /// </summary>
        private bool[,] m_data;

        /// <summary>
        /// Equipment list in ex_id order; button and expander names carry indexes into this list.
        /// </summary>
        private ObservableCollection<NetworkComSettingData> m_dataRef;

        public ConfigDataSet DB { set; get; }
        public String SystemName { set; get; }
        /// <summary>
        /// When true, buttons whose target has a higher EquipmentNo than the row's are also
        /// editable; otherwise only the lower-numbered half is.
        /// </summary>
        public bool BothOrNot { get; set; }

        /// <summary>
        /// Doubles single quotes so the name can sit inside a quoted DataTable.Select filter
        /// literal, e.g. O'Hara becomes O''Hara.
        /// </summary>
        private String EscapedSystemName
        {
            get { return (SystemName ?? "").Replace("'", "''"); }
        }

        public NetworkComPanel()
        {
            InitializeComponent();
            m_mode = Mode.CONNECTABLE;
            m_stackpanel = new ObservableCollection<StackPanel>();
            m_dataRef = new ObservableCollection<NetworkComSettingData>();
            this.BothOrNot = false;
        }

        private void Expander_Expanded(object sender, RoutedEventArgs e)
        {
            Expander expander = (Expander)sender;
            StackPanel panel = (StackPanel)expander.Content;

            // Buttons are built only on the first expansion; later expansions keep the existing
            // ones.
            if (panel.Children.Count > 0)
                return;

            int idC;
            // The text after "Expander_" is the row's index into m_dataRef, e.g. "Expander_004"
            // gives 4.
            if (int.TryParse(expander.Name.Substring(m_expanderNameHeader.Length), out idC))
            {
                Brush highlight = new SolidColorBrush(Colors.Orange);
                Brush normal = new SolidColorBrush();
                for (int i = 0; i < m_dataRef.Count; i++)
                {
                    m_button[idC, i] = new Button();
                    m_button[idC, i].Click += new RoutedEventHandler(Button_Click);
                    // Names like "Button_004_017" (row index 4, column index 17) are parsed back
                    // in Button_Click, so the three-digit format must stay in step with it.
                    m_button[idC, i].Name = m_buttonNameHeader + idC.ToString("000") + "_" + i.ToString("000");
                    m_button[idC, i].Content = m_dataRef.ElementAt(idC).EquipmentNo + "-" + m_dataRef.ElementAt(i).EquipmentNo + ":\n" + m_dataRef.ElementAt(i).EquipmentName;
                    // The button pairing an equipment with itself is always disabled. For row
                    // EquipmentNo 5, a column with EquipmentNo 3 is editable, while one with 7 is
                    // editable only when BothOrNot is set.
                    if (m_dataRef.ElementAt(idC).EquipmentNo == m_dataRef.ElementAt(i).EquipmentNo)
                        m_button[idC, i].IsEnabled = false;
                    else if (m_dataRef.ElementAt(idC).EquipmentNo > m_dataRef.ElementAt(i).EquipmentNo)
                    {
                        if (m_data[m_dataRef.ElementAt(idC).ID - 1, m_dataRef.ElementAt(i).ID - 1])
                            m_button[idC, i].Background = highlight;
                        else
                            m_button[idC, i].Background = normal;
                    }
                    else if (this.BothOrNot)
                    {
                        if (m_data[m_dataRef.ElementAt(idC).ID - 1, m_dataRef.ElementAt(i).ID - 1])
                            m_button[idC, i].Background = highlight;
                        else
                            m_button[idC, i].Background = normal;
                    }
                    else
                        m_button[idC, i].IsEnabled = false;
                    panel.Children.Add(m_button[idC, i]);
                }
            }
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Button button = (Button)sender;
            String tag = button.Name;
            short idC, idE;
            // Requires the underscore right after the three-digit row index; other names are
            // ignored.
            int tags = tag.Substring(m_buttonNameHeader.Length).IndexOf("_");
            if (tags != 3)
                return;

            if (!short.TryParse(tag.Substring(m_buttonNameHeader.Length, 3), out idC))
                return;
            if (!short.TryParse(tag.Substring(m_buttonNameHeader.Length + 4), out idE))
                return;
            // Both parsed numbers are list indexes, converted to equipment IDs via m_dataRef
            // before the matrix is touched.
            NetworkComSettingData nCSD = m_dataRef[idC];
            NetworkComSettingData nESD = m_dataRef[idE];

            Brush brush;

            if (m_data[nCSD.ID - 1, nESD.ID - 1])
            {
                m_data[nCSD.ID - 1, nESD.ID - 1] = false;
                brush = new SolidColorBrush();
            }
            else
            {
                m_data[nCSD.ID - 1, nESD.ID - 1] = true;
                brush = new SolidColorBrush(Colors.Orange);
            }
            // 接続可能リストの場合は接続先にも反映
            if (m_mode == Mode.CONNECTABLE)
                m_data[nESD.ID - 1, nCSD.ID - 1] = m_data[nCSD.ID - 1, nESD.ID - 1];

            // If no DB row matches, the matrix and button colour still change but nothing is
            // written back.
            var thisData = DB.Equipment.Select("system_name = '" + EscapedSystemName + "' and id = " + nCSD.ID);
            if (thisData.Count() != 0)
            {
                String selectData = "";
                int i;
                // Serialises the row as 1-based IDs: cells 0 and 4 set give "1,5,", trimmed to
                // "1,5". A row with no cells set stays "".
                for (i = 0; i < 192; i++)
                {
                    if (m_data[nCSD.ID - 1, i])
                        selectData += (i + 1).ToString() + ",";
                }
                if (selectData.Length > 1)
                    selectData = selectData.Substring(0, selectData.Length - 1);

                if (m_mode == Mode.CONNECTABLE)
                {
                    thisData.ElementAt(0)["is_connectable"] = selectData;
                    // The other equipment's list changed through the mirror, so its row is rebuilt
                    // and stored too.
                    thisData = DB.Equipment.Select("system_name = '" + EscapedSystemName + "' and id = " + nESD.ID);
                    if (thisData.Count() != 0)
                    {

                        selectData = "";
                        for (i = 0; i < 192; i++)
                        {

                            if (m_data[nESD.ID - 1, i])
                                selectData += (i + 1).ToString() + ",";
                        }
                        if (selectData.Length > 1)
                            selectData = selectData.Substring(0, selectData.Length - 1);

                        thisData.ElementAt(0)["is_connectable"] = selectData;
                    }
                }
                else
                    thisData.ElementAt(0)["is_receive_multicast"] = selectData;
            }
            button.Background = brush;
        }

        /// <summary>
        /// DB and SystemName must be set first; InitData runs before the list is loaded so the
        /// matrix is ready when rows are expanded.
        /// </summary>
        public void Initialization(Mode mode)
        {
            m_mode = mode;
            m_dataRef.Clear();

            InitData();

            var data = DB.Equipment.Select("system_name = '" + EscapedSystemName + "'", "ex_id");
            if (data.Count() != 0)
            {
                foreach (var serverData in data)
                {
                    var arrayEntry = new NetworkComSettingData();
                    // The casts assume id and ex_id columns hold short values; other types make
                    // the cast throw.
                    arrayEntry.ID = (short)serverData["id"];
                    arrayEntry.EquipmentNo = (short)serverData["ex_id"];
                    arrayEntry.EquipmentName = serverData["ex_name"].ToString();
                    m_dataRef.Add(arrayEntry);
                }
            }
            InitItems(m_dataRef);
            // Assigned after the rows are built.
            panel.ItemsSource = m_stackpanel;
        }

        private void InitItems(ObservableCollection<NetworkComSettingData> data)
        {
            m_stackpanel.Clear();

            // Replacing the array drops buttons built for a previous equipment list.
            m_button = new Button[data.Count, data.Count];

            for (int i = 0; i < data.Count; i++)
            {
                Expander expander = new Expander();
                StackPanel stackPanel = new StackPanel();

                StackPanel sp = new StackPanel();
                stackPanel.Orientation = Orientation.Horizontal;
                TextBlock tb = new TextBlock();
                tb.Text = data.ElementAt(i).EquipmentNo + ": " + data.ElementAt(i).EquipmentName;
                tb.VerticalAlignment = VerticalAlignment.Center;
                tb.MinWidth = 120;
                stackPanel.Children.Add(tb);

                expander.ExpandDirection = ExpandDirection.Right;
                expander.Name = m_expanderNameHeader + i.ToString("000");
                expander.Expanded += new RoutedEventHandler(Expander_Expanded);
                // The expander's content starts empty and is filled by Expander_Expanded on first
                // expansion.
                expander.Content = sp;
                sp.Orientation = Orientation.Horizontal;

                stackPanel.Children.Add(expander);

                m_stackpanel.Add(stackPanel);
            }
        }

        private void InitData()
        {
            // システムのサーバ・デバイス総数に合わせて配列を生成
            m_data = new bool[192, 192];
            int i, j;
            // 初期化
            for (i = 0; i < 192; i++)
            {
                for (j = 0; j < 192; j++)
                {
                    m_data[i, j] = false;
                }
            }
            var data = DB.Equipment.Select("system_name = '" + EscapedSystemName + "'");
            if (data.Count() != 0)
            {
                String[] splitData;
                short convID;
                foreach (var serverData in data)
                {
                    if (m_mode == Mode.CONNECTABLE)
                        splitData = serverData["is_connectable"].ToString().Split(new Char[] { ',' });
                    else
                        splitData = serverData["is_receive_multicast"].ToString().Split(new Char[] { ',' });
                    foreach (String stringID in splitData)
                    {
                        // Entries that do not parse, such as the single empty entry from an empty
                        // list, are skipped.
                        if (short.TryParse(stringID, out convID))
                            m_data[(short)serverData["id"] - 1, convID - 1] = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// One equipment: ID is its DB id and matrix index plus one; EquipmentNo is its ex_id, used for
    /// ordering and labels.
    /// </summary>
    public class NetworkComSettingData
    {
        public short EquipmentNo { get; set; }
        public String EquipmentName { get; set; }
        public short ID { get; set; }
    }
}

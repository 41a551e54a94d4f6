/*
 * Shows the exchanges of one system as a row of expanders and fills each one with
 * BlockingGroupItem controls the first time it is opened. Initialization clears the panel, may
 * stop early for response groups, allocates the m_item grid and calls InitItems, which builds one
 * wrapped expander per qualifying Equipment row; the wrappers are then copied into the panel.
 * Expander_Expanded reads the exchange id back from the expander name and picks a source table by
 * equipment type. It then creates items from Station, AudioMI or Contact rows and stores them both
 * in m_item and in the expander's content. DB, SystemName and Type must be set before
 * Initialization, since every query filters on SystemName.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

using System.Collections.ObjectModel;

namespace ConfigurationSoft
{
    /// <summary>
    /// BlockingGroupPanel.xaml の相互作用ロジック
    /// </summary>
    public partial class BlockingGroupPanel : UserControl
    {
        /// <summary>
        /// One wrapper panel per expander; InitItems rebuilds the list and Initialization adds its
        /// entries to the visible panel.
        /// </summary>
        private ObservableCollection<StackPanel> m_stackpanel;
        /// <summary>
        /// Indexed as [ex_id, slot]; it is reallocated on every Initialization, so items from an
        /// earlier run are no longer referenced here.
        /// </summary>
        private BlockingGroupItem[,] m_item;

        public BlockingGroupPanel()
        {
            InitializeComponent();

            m_stackpanel = new ObservableCollection<StackPanel>();
            // Blocking-group mode is the default; callers switch Type before Initialization
            // because both the expander filter and the per-row setup read it.
            Type = BlockingGroupItem.ItemType.BlockingGroup;
        }

        public ConfigDataSet DB
        { get; set; }
        public string SystemName
        { get; set; }
        public BlockingGroupItem.ItemType Type
        { get; set; }

        /// <summary>
        /// Doubles single quotes so the value stays one string literal inside a DataTable.Select
        /// filter, e.g. A'B becomes A''B; null is returned unchanged.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// InitItems names each expander with this prefix plus the exchange id padded to three
        /// digits, e.g. 7 gives Expander_007, and Expander_Expanded strips the prefix to parse 7
        /// back.
        /// </summary>
        private readonly string m_expanderNameHeader = "Expander_";
        private void Expander_Expanded(object sender, RoutedEventArgs e)
        {
            Expander expander = (Expander)sender;
            StackPanel sp = (StackPanel)expander.Content;
            // A filled content panel means this expander was opened before; returning here keeps
            // items from being created and added a second time.
            if (sp.Children.Count > 0) return;

            int ex_id;
            // A name whose suffix does not parse as an integer leaves the expander empty.
            if (int.TryParse(expander.Name.Substring(m_expanderNameHeader.Length), out ex_id))
            {
                // Built as a string of zeros whose length is the system's sta_no_digits, e.g. 3
                // gives "000"; it stays empty when no SystemInfo row matches, and is handed to
                // each station item.
                string system_no_head = string.Empty;
                DataRow[] dr_system = DB.SystemInfo.Select("system_name = '" + EscapeFilterValue(SystemName) + "'");
                if (dr_system.Count() > 0)
                {
                    for (int i = 0; i < (byte)dr_system.ElementAt(0)["sta_no_digits"]; i++) system_no_head += "0";
                }

                // Only the first matching Equipment row is used for this exchange id.
                DataRow[] dr_eq = DB.Equipment.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and ex_id = " + ex_id.ToString());
                if (dr_eq.Count() > 0)
                {
                    DataRow eq = dr_eq.ElementAt(0);
                    // The equipment type picks the source. Station-capable types read Station
                    // rows, N-8000MI reads AudioMI and then Contact rows, N-8000DI reads Contact
                    // rows only, and any other type adds nothing.
                    switch (eq["ex_type"].ToString())
                    {
                        case "N-8000EX":
                        case "N-8010EX":
                        case "N-8000RS":
                        case "N-8010RS":
                        case "N-8400RS":
                        case "N-8500MS":
                        case "N-8510/5MS":
                        case "N-8510MS":
                        case "N-8515MS":
                        case "N-8540DS":
                        case "N-8600MS":
                        case "N-8610MS":
                        case "N-8616MS":
                        case "N-8610RM":
                        case "N-8640DS":
                        case "N-8650DS":
                        case "N-8640/50DS":
                        case "N-8000CO":
                        case "N-8000AL":
                            // Stations are matched on the equipment's id column, not on ex_id, and
                            // sorted by line_no so they appear in line order.
                            DataRow[] dr_station = DB.Station.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + eq["id"].ToString(), "line_no");
                            foreach (DataRow du in dr_station)
                            {
                                m_item[ex_id, (byte)du["line_no"] - 1] = new BlockingGroupItem();
                                m_item[ex_id, (byte)du["line_no"] - 1].DB = DB;
                                m_item[ex_id, (byte)du["line_no"] - 1].SystemName = SystemName;
                                m_item[ex_id, (byte)du["line_no"] - 1].Type = Type;
                                m_item[ex_id, (byte)du["line_no"] - 1].ID = (short)du["id"];
                                m_item[ex_id, (byte)du["line_no"] - 1].Line = (byte)du["line_no"];
                                // Blocking groups pass the station's block_gr_no as the fourth
                                // setting; other modes pass its remote value instead and show only
                                // the listed station types.
                                if (Type == BlockingGroupItem.ItemType.BlockingGroup)
                                {
                                    m_item[ex_id, (byte)du["line_no"] - 1].InitialSettings((byte)du["line_no"], du["sta_name"].ToString(), (int)du["sta_no"], (byte)du["block_gr_no"], system_no_head);
                                    sp.Children.Add(m_item[ex_id, (byte)du["line_no"] - 1]);
                                }
                                else
                                {
                                    // Stations of any type not listed here keep their slot in
                                    // m_item but are neither initialised nor displayed.
                                    switch (du["sta_type"].ToString())
                                    {
                                        case "N-8000MS":
                                        case "N-8010MS":
                                        case "N-8011MS":
                                        case "N-8020MS":
                                        case "N-8031MS":
                                        case "N-8033MS":

                                        case "N-8500MS":
                                        case "N-8510/5MS":
                                        case "N-8510MS":
                                        case "N-8515MS":

                                        case "N-8600MS":
                                        case "N-8610MS":
                                        case "N-8616MS":
                                        case "N-8610RM":
                                            m_item[ex_id, (byte)du["line_no"] - 1].InitialSettings((byte)du["line_no"], du["sta_name"].ToString(), (int)du["sta_no"], (byte)du["remote"], system_no_head);
                                            sp.Children.Add(m_item[ex_id, (byte)du["line_no"] - 1]);
                                            break;
                                    }
                                }
                            }
                            break;
                        case "N-8000MI":
                            // Audio channels are read in ch order; only rows in PBX or TIE_LINE
                            // mode produce an item.
                            DataRow[] dr_audio_mi = DB.AudioMI.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + eq["id"].ToString(), "ch");
                            foreach (DataRow audio_mi in dr_audio_mi)
                            {
                                switch (audio_mi["audio_in_mode"].ToString())
                                {
                                    case "PBX":
                                        // Channel 3, for example, goes to slot 19.
                                        m_item[ex_id, (byte)audio_mi["ch"] + 0x10] = new BlockingGroupItem();
                                        m_item[ex_id, (byte)audio_mi["ch"] + 0x10].DB = DB;
                                        m_item[ex_id, (byte)audio_mi["ch"] + 0x10].SystemName = SystemName;
                                        m_item[ex_id, (byte)audio_mi["ch"] + 0x10].Type = Type;
                                        m_item[ex_id, (byte)audio_mi["ch"] + 0x10].ID = (short)audio_mi["id"];
                                        m_item[ex_id, (byte)audio_mi["ch"] + 0x10].PBX_TIELineNo = (byte)audio_mi["ch"];
                                        // Outside blocking-group mode the item is added without
                                        // InitialSettings, so it shows whatever defaults
                                        // BlockingGroupItem has.
                                        if (Type == BlockingGroupItem.ItemType.BlockingGroup)
                                        {
                                            m_item[ex_id, (byte)audio_mi["ch"] + 0x10].InitialSettings("PBX-" + audio_mi["ch"].ToString(), (byte)audio_mi["block_gr_no"]);
                                        }
                                        sp.Children.Add(m_item[ex_id, (byte)audio_mi["ch"] + 0x10]);
                                        break;
                                    case "TIE_LINE":
                                        m_item[ex_id, (byte)audio_mi["ch"] + 0x10] = new BlockingGroupItem();
                                        m_item[ex_id, (byte)audio_mi["ch"] + 0x10].DB = DB;
                                        m_item[ex_id, (byte)audio_mi["ch"] + 0x10].SystemName = SystemName;
                                        m_item[ex_id, (byte)audio_mi["ch"] + 0x10].Type = Type;
                                        m_item[ex_id, (byte)audio_mi["ch"] + 0x10].ID = (short)audio_mi["id"];
                                        m_item[ex_id, (byte)audio_mi["ch"] + 0x10].PBX_TIELineNo = (byte)audio_mi["ch"];
                                        if (Type == BlockingGroupItem.ItemType.BlockingGroup)
                                        {
                                            m_item[ex_id, (byte)audio_mi["ch"] + 0x10].InitialSettings("Tie line-" + audio_mi["ch"].ToString(), (byte)audio_mi["block_gr_no"]);
                                        }
                                        sp.Children.Add(m_item[ex_id, (byte)audio_mi["ch"] + 0x10]);
                                        break;
                                }
                            }
                            // The same array variable is reused for Contact rows of this
                            // equipment, also sorted by ch.
                            dr_audio_mi = DB.Contact.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + eq["id"].ToString(), "ch");
                            foreach (DataRow contact_mi in dr_audio_mi)
                            {
                                // Contact channel 1 goes to slot 0, so contacts share the low
                                // slots that stations use on other exchange types.
                                m_item[ex_id, (byte)contact_mi["ch"] - 1] = new BlockingGroupItem();
                                m_item[ex_id, (byte)contact_mi["ch"] - 1].DB = DB;
                                m_item[ex_id, (byte)contact_mi["ch"] - 1].SystemName = SystemName;
                                m_item[ex_id, (byte)contact_mi["ch"] - 1].Type = Type;
                                m_item[ex_id, (byte)contact_mi["ch"] - 1].ID = (short)contact_mi["id"];
                                m_item[ex_id, (byte)contact_mi["ch"] - 1].Ch = (byte)contact_mi["ch"];
                                if (Type == BlockingGroupItem.ItemType.BlockingGroup)
                                {
                                    m_item[ex_id, (byte)contact_mi["ch"] - 1].InitialSettings("Contact-" + contact_mi["ch"].ToString(), (byte)contact_mi["block_gr_no"]);
                                }
                                sp.Children.Add(m_item[ex_id, (byte)contact_mi["ch"] - 1]);
                            }
                            break;
                        // Digital-input equipment contributes contacts only, with the same slot
                        // rule and labels as the N-8000MI contact loop.
                        case "N-8000DI":
                            dr_audio_mi = DB.Contact.Select("system_name = '" + EscapeFilterValue(SystemName) + "' and id = " + eq["id"].ToString(), "ch");
                            foreach (DataRow contact_di in dr_audio_mi)
                            {
                                m_item[ex_id, (byte)contact_di["ch"] - 1] = new BlockingGroupItem();
                                m_item[ex_id, (byte)contact_di["ch"] - 1].DB = DB;
                                m_item[ex_id, (byte)contact_di["ch"] - 1].SystemName = SystemName;
                                m_item[ex_id, (byte)contact_di["ch"] - 1].Type = Type;
                                m_item[ex_id, (byte)contact_di["ch"] - 1].ID = (short)contact_di["id"];
                                m_item[ex_id, (byte)contact_di["ch"] - 1].Ch = (byte)contact_di["ch"];
                                if (Type == BlockingGroupItem.ItemType.BlockingGroup)
                                {
                                    m_item[ex_id, (byte)contact_di["ch"] - 1].InitialSettings("Contact-" + contact_di["ch"].ToString(), (byte)contact_di["block_gr_no"]);
                                }
                                sp.Children.Add(m_item[ex_id, (byte)contact_di["ch"] - 1]);
                            }
                            break;
                    }
                }
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Button btn = (Button)sender;
            string name = btn.Name;
        }

        public void Initialization()
        {
            // The panel is cleared before the mode check, so an early return leaves it empty.
            panel.Children.Clear();

            // For response groups at least one SystemInfo row must match, because its first row is
            // read; the && skips that read in blocking-group mode.
            DataRow[] dr_system = DB.SystemInfo.Select("system_name = '" + EscapeFilterValue(SystemName) + "'");
            if (Type == BlockingGroupItem.ItemType.ResponseGroup
                && (byte)dr_system.ElementAt(0)["response_mode"] != 0) return;
            
            // One slot per exchange id (1–192) and per entry (0–31). Stations take slot line_no -
            // 1 and contacts take ch - 1. Audio lines take ch + 0x10, so audio channel 1 lands in
            // slot 17. That keeps audio above the contact slots, but only channels up to 15 stay
            // inside the 32-slot row.
            m_item = new BlockingGroupItem[193, 32];
            // Only expanders are built here; the items are created later, when each expander is
            // first opened.
            InitItems(m_item);

            foreach (StackPanel i in m_stackpanel)
            {
                panel.Children.Add(i);
            }
        }

        private void InitItems(BlockingGroupItem[,] item)
        {
            // Clearing first keeps repeated Initialization calls from stacking duplicate
            // expanders.
            m_stackpanel.Clear();

            Expander exp;
            StackPanel sp, sp_top;
            // Sorting by ex_id puts the expanders in exchange-id order.
            DataRow[] dr_eq = DB.Equipment.Select("system_name = '" + EscapeFilterValue(SystemName) + "'", "ex_id");
            foreach (DataRow eq in dr_eq)
            {
                // The listed types always get an expander. Any other type gets one only in
                // blocking-group mode, and even then N-8000AF and SX-200IP are skipped. Here
                // continue moves to the next equipment row, while break only leaves the switch.
                switch (eq["ex_type"].ToString())
                {
                    case "N-8000EX":
                    case "N-8500MS":
                    case "N-8510/5MS":
                    case "N-8510MS":
                    case "N-8515MS":
                    case "N-8600MS":
                    case "N-8610MS":
                    case "N-8616MS":
                    case "N-8610RM":
                        break;
                    default:
                        if (Type == BlockingGroupItem.ItemType.BlockingGroup)
                        {
                            if (eq["ex_type"].ToString() == "N-8000AF") continue;
                            if (eq["ex_type"].ToString() == "SX-200IP") continue;
                            break;
                        }
                        else continue;
                }

                exp = new Expander();
                sp_top = new StackPanel();
                sp = new StackPanel();

                exp.ExpandDirection = ExpandDirection.Right;
                exp.Header = eq["ex_id"].ToString() + " :  " + eq["ex_name"].ToString();
                // The ex_id value is unboxed as short and padded to three digits, which
                // Expander_Expanded relies on when parsing the suffix.
                exp.Name = m_expanderNameHeader + ((short)eq["ex_id"]).ToString("000");
                // The content panel stays empty until this handler runs on the first expansion.
                exp.Expanded += new RoutedEventHandler(Expander_Expanded);
                exp.Content = sp;
                // Each expander sits inside its own top-level panel, which is what gets added to
                // the visible panel.
                sp_top.Children.Add(exp);

                m_stackpanel.Add(sp_top);
            }
        }
    }
}

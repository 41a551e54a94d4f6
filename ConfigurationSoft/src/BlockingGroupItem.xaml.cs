using System;
using System.Data;
using System.Linq;
using System.Windows.Controls;

namespace ConfigurationSoft
{
    /// <summary>
    /// One station line, audio line or contact of a unit with its blocking group number
    /// (block_gr_no) or, for response groups, its remote group number (remote).
    /// </summary>
    public partial class BlockingGroupItem : UserControl
    {
        public enum ItemType
        {
            BlockingGroup,
            ResponseGroup
        }

        private bool m_flagUpdate;

        public BlockingGroupItem()
        {
            InitializeComponent();
            m_flagUpdate = false;
        }

        public ConfigDataSet DB
        { get; set; }
        public string SystemName
        { get; set; }
        public ItemType Type
        { get; set; }
        public short ID
        { get; set; }
        /// <summary>
        /// Station line (Station.line_no); 0 for audio lines and contacts.
        /// </summary>
        public byte Line
        { get; set; }
        /// <summary>
        /// Contact channel (Contact.ch); 0 for stations and audio lines.
        /// </summary>
        public byte Ch
        { get; set; }
        /// <summary>
        /// PBX or tie line channel (AudioMI.ch); 0 for stations and contacts.
        /// </summary>
        public byte PBX_TIELineNo
        { get; set; }

        /// <summary>
        /// Station line: "LINEn: name (staNo)", the number padded to the digits of digitsHead.
        /// </summary>
        public void InitialSettings(short line, string name, int staNo, short grNo, string digitsHead)
        {
            string label = "LINE" + line.ToString() + ": " + name;
            if (staNo > 0) label += " (" + staNo.ToString(digitsHead) + ")";
            InitialSettings(label, grNo);
        }

        public void InitialSettings(string label, short grNo)
        {
            m_flagUpdate = false;
            tbName.Text = label;
            comboGroupNo.Items.Clear();
            // Blocking groups are 0 to 31 as in the [group_block] section; remote is a byte.
            int max = (Type == ItemType.BlockingGroup) ? 31 : 255;
            for (int i = 0; i <= max; i++) comboGroupNo.Items.Add(i.ToString());
            comboGroupNo.SelectedIndex = grNo;
            m_flagUpdate = true;
        }

        private void comboGroupNo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!m_flagUpdate || DB == null || comboGroupNo.SelectedIndex < 0) return;

            string filter = "system_name = '" + (SystemName ?? "").Replace("'", "''") + "' and id = " + ID.ToString();
            DataRow[] rows;
            if (Line > 0) rows = DB.Station.Select(filter + " and line_no = " + Line.ToString());
            else if (PBX_TIELineNo > 0) rows = DB.AudioMI.Select(filter + " and ch = " + PBX_TIELineNo.ToString());
            else rows = DB.Contact.Select(filter + " and ch = " + Ch.ToString());

            if (rows.Count() > 0)
            {
                rows.ElementAt(0)[(Type == ItemType.BlockingGroup) ? "block_gr_no" : "remote"] = (byte)comboGroupNo.SelectedIndex;
            }
        }
    }
}

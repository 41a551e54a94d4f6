/*
 * Edits the one-touch dial columns of one Station row. Initialization finds the row by system
 * name, id and line, enables the page only when it exists, and copies each column named by a box's
 * Tag into that box. LostFocus writes the corrected code back and redisplays what was stored.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Dictionary;
using N8000;

namespace ConfigurationSoft
{
    /// <summary>
    /// SpeedDialSettings.xaml の相互作用ロジック
    /// The one-touch dials of one station line (Station row of ID and Line). Each box (Tag =
    /// column) stores what CorrectOneTouchDialCode keeps of the input.
    /// </summary>
    public partial class SpeedDialSettings : UserControl
    {
        /// <summary>
        /// Null when no row matches; LostFocus then writes nothing.
        /// </summary>
        private DataRow m_station;
        private TextBox[] m_boxes;

        public SpeedDialSettings()
        {
            InitializeComponent();
            // Each box's Tag must name a Station column, since both methods index the row with it.
            m_boxes = new TextBox[] { OneTouch7, OneTouch8, OneTouch9, OneTouch0, OneTouchOffHook };
        }

        public ConfigDataSet DB { get; set; }
        public string SystemName { get; set; }
        public int ID { private get; set; }
        public int Line { private get; set; }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Initialization(ID, Line);
        }

        public void InitLanguage(LanguageData lngData)
        {
            if (lngData == null) return;
            foreach (int key in lngData.LngList.GetKeyList())
            {
                switch (key)
                {
                    case 24104: // the caption of the tab that holds this page
                        grpSpeedDial.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key));
                        break;
                }
            }
        }

        public void Initialization(int id, int line)
        {
            LayoutRoot.IsEnabled = false;
            // Reset so a failed lookup leaves no earlier line's row editable.
            m_station = null;
            // Quotes in the system name are doubled so the Select filter expression stays valid.
            DataRow[] rows = DB.Station.Select("system_name = '" + (SystemName ?? "").Replace("'", "''") + "' and id = " + id + " and line_no = " + line);
            if (rows.Count() != 0)
            {
                // Only the first match is used.
                m_station = rows.ElementAt(0);
                LayoutRoot.IsEnabled = true;
            }
            foreach (TextBox box in m_boxes)
            {
                // The boxes are emptied when no row matched, so no earlier values remain.
                box.Text = m_station == null ? "" : m_station[(string)box.Tag].ToString();
            }
        }

        private void OneTouch_LostFocus(object sender, RoutedEventArgs e)
        {
            TextBox box = (TextBox)sender;
            if (m_station != null)
            {
                m_station[(string)box.Tag] = new CommonFunctions().CorrectOneTouchDialCode(box.Text);
                // Shows the stored value, so the user sees what CorrectOneTouchDialCode kept of
                // the input.
                box.Text = m_station[(string)box.Tag].ToString();
            }
        }
    }
}

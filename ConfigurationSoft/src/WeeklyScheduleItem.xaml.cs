using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ConfigurationSoft
{
    /// <summary>
    /// One hour of the weekly schedule of EventSettingPanel: a list per weekday (Sunday first)
    /// holding the events that start within this hour on that day. Each entry shows
    /// "time name" and carries the event No in its Tag.
    /// </summary>
    public partial class WeeklyScheduleItem : UserControl
    {
        /// <summary>
        /// Raised with (Hour, No) when the operator selects an event in one of the lists.
        /// </summary>
        public event Action<int, short> ListSelectionChanged;

        /// <summary>
        /// Raised with (Hour, No of the selected event, 0 if none) by the Copy menu.
        /// </summary>
        public event Action<int, short> SendCopyMessage;

        private int m_hour;
        private ListBox[] m_lists;
        /// <summary>True while the lists are changed from code, so no selection is reported.</summary>
        private bool m_updating;

        public WeeklyScheduleItem()
        {
            InitializeComponent();
            m_lists = new ListBox[] { listSunday, listMonday, listTuesday, listWednesday, listThursday, listFriday, listSaturday };
        }

        public int Hour
        {
            get { return m_hour; }
            set
            {
                m_hour = value;
                tbHour.Text = value.ToString("00");
            }
        }

        public string CopyHeader
        {
            get { return (string)menuCopy.Header; }
            set { menuCopy.Header = value; }
        }

        /// <summary>
        /// Adds the event to the lists of the checked days when its time ("HH:mm:ss") falls in
        /// this hour. Each list stays in time order.
        /// </summary>
        public void AddData(short no, string name, string time, bool sun, bool mon, bool tue, bool wed, bool thu, bool fri, bool sat)
        {
            int hour;
            if (time.Length < 2 || !int.TryParse(time.Substring(0, 2), out hour) || hour != m_hour)
            {
                return;
            }

            bool[] days = new bool[] { sun, mon, tue, wed, thu, fri, sat };
            m_updating = true;
            for (int i = 0; i < m_lists.Length; i++)
            {
                if (days[i])
                {
                    ListBoxItem item = new ListBoxItem();
                    item.Content = time + " " + name;
                    item.Tag = no;
                    int index = 0;
                    while (index < m_lists[i].Items.Count &&
                           String.CompareOrdinal((string)((ListBoxItem)m_lists[i].Items[index]).Content, (string)item.Content) <= 0)
                    {
                        index++;
                    }
                    m_lists[i].Items.Insert(index, item);
                }
            }
            m_updating = false;
        }

        /// <summary>
        /// Removes the event from every day of this hour.
        /// </summary>
        public void DeleteData(short no)
        {
            m_updating = true;
            foreach (ListBox list in m_lists)
            {
                foreach (ListBoxItem item in list.Items.Cast<ListBoxItem>().Where(i => (short)i.Tag == no).ToList())
                {
                    list.Items.Remove(item);
                }
            }
            m_updating = false;
        }

        /// <summary>
        /// Selects the entries of this event and clears the selection everywhere else.
        /// </summary>
        public void SelectItemByNo(short no)
        {
            m_updating = true;
            foreach (ListBox list in m_lists)
            {
                list.SelectedItem = list.Items.Cast<ListBoxItem>().FirstOrDefault(i => (short)i.Tag == no);
            }
            m_updating = false;
        }

        public void UpdateList()
        {
            foreach (ListBox list in m_lists)
            {
                list.Items.Refresh();
            }
        }

        private void List_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBoxItem item = ((ListBox)sender).SelectedItem as ListBoxItem;
            if (!m_updating && item != null && ListSelectionChanged != null)
            {
                ListSelectionChanged(m_hour, (short)item.Tag);
            }
        }

        private void menuCopy_Click(object sender, RoutedEventArgs e)
        {
            short no = 0;
            foreach (ListBox list in m_lists)
            {
                if (list.SelectedItem != null)
                {
                    no = (short)((ListBoxItem)list.SelectedItem).Tag;
                }
            }
            if (SendCopyMessage != null)
            {
                SendCopyMessage(m_hour, no);
            }
        }
    }
}

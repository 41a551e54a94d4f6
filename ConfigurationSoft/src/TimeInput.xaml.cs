/*
 * Lets the user pick a time of day from an hour selector holding 0 to 23 and a minute selector
 * holding 0 to 59, where each item's index equals its value. SelectTime sets both selections from
 * numbers or "H:M" text, GetTime reads them back as "HH:MM", and selection changes are reported
 * through ChangeParameterEvent.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace ConfigurationSoft
{
    public partial class TimeInput : UserControl
    {
        public TimeInput()
        {
            InitializeComponent();

            InitTimeItems(0,0);
        }

        private void InitTimeItems(int hour, int min)
        {
            HourSelect.Items.Clear();
            MinSelect.Items.Clear();
            for (int i = 0; i < 24; i++)
                HourSelect.Items.Add(i.ToString());
            for (int i = 0; i < 60; i++)
                MinSelect.Items.Add(i.ToString());
            // Selection is set only after both lists are filled, because SelectedIndex relies on
            // each index matching its value.
            SelectTime(hour, min);
            HourSelect.Items.Refresh();
            MinSelect.Items.Refresh();
        }
        public bool SelectTime(int hour, int min)
        {
            bool ok = true;
            if (0 <= hour && hour < 24)
                HourSelect.SelectedIndex = hour;
            else
            {
                // An out-of-range part falls back to index 0 and makes the result false, while the
                // other part is still applied, so SelectTime(5, 75) selects 05:00 and returns
                // false.
                HourSelect.SelectedIndex = 0;
                ok = false;
            }
            if (0 <= min && min < 60)
                MinSelect.SelectedIndex = min;
            else
            {
                MinSelect.SelectedIndex = 0;
                ok = false;
            }
            return ok;
        }
        public bool SelectTime(string time)
        {
            int index = time.IndexOf(':');
            if (index != -1)
            {
                int hour,min;
                // Both halves must parse before anything is selected, so "7:x" changes nothing,
                // and text after the first colon is read whole, so "1:2:3" fails.
                return (int.TryParse(time.Substring(0, index), out hour) && int.TryParse(time.Substring(index + 1), out min)
                    && SelectTime(hour, min));
            }
            return false;
        }
        public string GetTime()
        {
            int h = HourSelect.SelectedIndex;
            // Because indexes equal values, hour 7 and minute 5 give "07:05".
            return h.ToString("00") + ':' + MinSelect.SelectedIndex.ToString("00");
        }


        private void HourSelect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int h = HourSelect.SelectedIndex;
            // The range check skips index -1, which a cleared or unselected list reports, so
            // listeners only get a valid hour.
            if (0 <= h && h < 24 && ChangeParameterEvent != null)
                ChangeParameterEvent.Invoke("Hour", h);
        }

        private void MinSelect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int m = MinSelect.SelectedIndex;
            if (0 <= m && m < 60 && ChangeParameterEvent != null)
                ChangeParameterEvent.Invoke("Min", m);
        }
        public event Action<string, int> ChangeParameterEvent;
    }
}

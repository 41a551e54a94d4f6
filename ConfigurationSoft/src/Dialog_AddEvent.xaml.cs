/*
 * Collects a new time event in NewEventInfo, which is also the window's binding source, so the
 * name and day boxes write straight into it. The time comes from timeInput instead. Each time
 * change recomputes the day boxes against the events in EventInfoBuf, so one day can't be given
 * twice at the same time. OK copies the time in once more and closes with a true result, and the
 * caller then reads NewEventInfo.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Dictionary;

namespace ConfigurationSoft
{
    /// <summary>
    /// Asks for the name, time and days of a new time event. Days already taken at the chosen
    /// time by an event of EventInfoBuf cannot be checked. NewEventInfo holds the answer after OK.
    /// </summary>
    public partial class Dialog_AddEvent : Window
    {
        public Dialog_AddEvent()
        {
            // The object exists before the XAML is loaded and becomes the DataContext right after,
            // so every binding in the window targets this one instance.
            NewEventInfo = new EventSettingPanel.EventInfo();
            InitializeComponent();
            DataContext = NewEventInfo;
        }

        /// <summary>The events already registered in the schedule.</summary>
        public ObservableCollection<EventSettingPanel.EventInfo> EventInfoBuf { get; set; }

        public EventSettingPanel.EventInfo NewEventInfo { get; private set; }

        public void InitLanguage(LanguageData lngData)
        {
            if (lngData == null) return;
            // Only keys with a case below change a caption; any other key in the language list is
            // skipped.
            foreach (int key in lngData.LngList.GetKeyList())
            {
                switch (key)
                {
                    case 51: btnOK.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 52: btnCancel.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 60114: tbName.Text = (string)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 60115: grpTime.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 60116: grpDay.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 60117: chkSunday.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 60118: chkMonday.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 60119: chkTuesday.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 60120: chkWednesday.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 60121: chkThursday.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 60122: chkFriday.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                    case 60123: chkSaturday.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(key)); break;
                }
            }
        }

        /// <summary>
        /// Enables only the days that no other event uses at the selected time; a taken day is
        /// unchecked.
        /// </summary>
        public void UpdateDayOfWeekSelection()
        {
            // The time is read first because the comparison below uses NewEventInfo.Time.
            NewEventInfo.Time = timeInput.GetTime();
            // Each flag starts free and is ANDed with the negation of that day in every event at
            // the same time. For example, two events at 08:00, one on Monday and one on Friday,
            // leave mon and fri false and the other five true. A null EventInfoBuf leaves all
            // seven free.
            bool sun = true, mon = true, tue = true, wed = true, thu = true, fri = true, sat = true;
            if (EventInfoBuf != null)
            {
                foreach (EventSettingPanel.EventInfo info in EventInfoBuf)
                {
                    if (info.Time == NewEventInfo.Time)
                    {
                        sun &= !info.Sunday;
                        mon &= !info.Monday;
                        tue &= !info.Tuesday;
                        wed &= !info.Wednesday;
                        thu &= !info.Thursday;
                        fri &= !info.Friday;
                        sat &= !info.Saturday;
                    }
                }
            }
            SetDay(chkSunday, sun);
            SetDay(chkMonday, mon);
            SetDay(chkTuesday, tue);
            SetDay(chkWednesday, wed);
            SetDay(chkThursday, thu);
            SetDay(chkFriday, fri);
            SetDay(chkSaturday, sat);
        }

        private void SetDay(CheckBox day, bool free)
        {
            day.IsEnabled = free;
            // A disabled box is also cleared, so a day picked before the time changed is not kept.
            // Enabling a box leaves its check as it was.
            if (!free)
            {
                day.IsChecked = false;
            }
        }

        private void timeInput_ChangeParameterEvent(string kind, int value)
        {
            UpdateDayOfWeekSelection();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Reading the time again makes NewEventInfo hold the shown time even if no change
            // event ran for it. Setting DialogResult to true closes a window shown with
            // ShowDialog.
            NewEventInfo.Time = timeInput.GetTime();
            DialogResult = true;
        }
    }
}

/*
 * Month/day picker built on two combo boxes holding the strings "1".."12" and "1".."N". The
 * constructor fills 12 months and 31 days, and choosing a month rebuilds the day list to that
 * month's length. The day is kept if it still fits; otherwise day 1 is selected. Each valid
 * selection change is reported through ChangeParameterEvent, and GetSelectedDate reads the pair
 * back as "month/day".
 */
namespace ConfigurationSoft
{
    //-------------------------------------------------------------------------------------------
    //日期选择控件
    //-------------------------------------------------------------------------------------------

    using System.Windows.Controls;
    using System.Windows;

    public partial class DateInput : UserControl
    {
        /// <summary>
        /// Raised with "Month" or "Day" and the 1-based value, and only when there are subscribers.
        /// </summary>
        public event System.Action<string, int> ChangeParameterEvent;

        public DateInput()
        {
            InitializeComponent();
            InitMonthItems(1);
            InitDayItems(31, 1);
        }

        private void InitMonthItems(int selecteditem)
        {
            this.MonthSelect.Items.Clear();
            for (int i = 0; i < 12; i++)
            {
                this.MonthSelect.Items.Add((i + 1).ToString());
            }

            // Any selecteditem outside 1..12 falls back to index 0, which is month 1.
            if (0 < selecteditem && selecteditem <= 12)
            {
                this.MonthSelect.SelectedIndex = selecteditem - 1;
            }
            else
            {
                this.MonthSelect.SelectedIndex = 0;
            }

            this.MonthSelect.Items.Refresh();
        }

        private void InitDayItems(int max, int selecteditem)
        {
            // A max outside 1..31 leaves the day list unchanged.
            if (0 < max && max < 32)
            {
                this.DaySelect.Items.Clear();
                for (int i = 0; i < max; i++)
                {
                    this.DaySelect.Items.Add((i + 1).ToString());
                }

                // A day that no longer fits resets to day 1 instead of clamping, so day 31 with
                // max 30 gives day 1.
                if (0 < selecteditem && selecteditem <= max)
                {
                    this.DaySelect.SelectedIndex = selecteditem - 1;
                }
                else
                {
                    this.DaySelect.SelectedIndex = 0;
                }

                this.DaySelect.Items.Refresh();
            }
        }

        public string GetSelectedDate()
        {
            // Indexes are 0-based, so indexes 2 and 4 give "3/5", and an empty selection (-1)
            // gives 0.
            int month = this.MonthSelect.SelectedIndex + 1;
            int day = this.DaySelect.SelectedIndex + 1;
            string selecteddate = month.ToString() + '/' + day.ToString();
            return selecteddate;
        }

        /// <summary>
        /// Sets indexes only and does not rebuild the day list, so the allowed day range must match
        /// the list already shown.
        /// </summary>
        public void SelectDate(int month, int day)
        {
            if (0 < month && month < 13)
            {
                this.MonthSelect.SelectedIndex = month - 1;
            }
            else
            {
                this.MonthSelect.SelectedIndex = 0;
            }

            // The switch uses the month argument, not the clamped index, so an out-of-range month
            // is checked against 31 days.
            switch (month)
            {
                case 4:
                case 6:
                case 9:
                case 11:
                    if (0 < day && day < 31)
                    {
                        this.DaySelect.SelectedIndex = day - 1;
                    }
                    else
                    {
                        this.DaySelect.SelectedIndex = 0;
                    }
                    break;
                // Up to 29 days are accepted, matching the 29 items built for February, so
                // February 29 can always be chosen.
                case 2:
                    if (0 < day && day < 30)
                    {
                        this.DaySelect.SelectedIndex = day - 1;
                    }
                    else
                    {
                        this.DaySelect.SelectedIndex = 0;
                    }
                    break;
                default:
                    if (0 < day && day < 32)
                    {
                        this.DaySelect.SelectedIndex = day - 1;
                    }
                    else
                    {
                        this.DaySelect.SelectedIndex = 0;
                    }

                    break;
            }
        }

        #region 事件

        private void MonthSelect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int month = this.MonthSelect.SelectedIndex + 1;
            int day = this.DaySelect.SelectedIndex + 1;
            // Skips a cleared month selection, where index -1 gives 0.
            if (1 <= month && month <= 12)
            {
                switch (month)
                {
                    case 1:
                    case 3:
                    case 5:
                    case 7:
                    case 8:
                    case 10:
                    case 12:
                        // The day is read before the rebuild so that it can be carried over. Going
                        // from 3/31 to month 4 builds 30 days, and 31 no longer fits, so day 1 is
                        // selected.
                        InitDayItems(31, day);
                        break;
                    case 4:
                    case 6:
                    case 9:
                    case 11:
                        InitDayItems(30, day);
                        break;
                    case 2:
                        InitDayItems(29, day);
                        break;
                }

                if (this.ChangeParameterEvent != null)
                {
                    this.ChangeParameterEvent("Month", month);
                }
            }
        }

        private void DaySelect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int day = this.DaySelect.SelectedIndex + 1;
            // Skips an empty day selection, where index -1 gives day 0.
            if (1 <= day && day <= 31)
            {
                if (this.ChangeParameterEvent != null)
                {
                    this.ChangeParameterEvent("Day", day);
                }
            }
        }

        #endregion
    }
}

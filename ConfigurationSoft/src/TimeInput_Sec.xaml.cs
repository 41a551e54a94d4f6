/*
 * A WPF user control for picking a time of day from three selection lists: hour, minute and
 * second. Each item's index equals its numeric value. The constructor fills the lists and selects
 * 00:00:00. Callers set the time from numbers or "H:M:S" text, and GetTime reads it back as
 * zero-padded text. Each selection change raises ChangeParameterEvent with a part name and value,
 * unless EventEnable is false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;

namespace ConfigurationSoft
{
    public partial class TimeInput_Sec : UserControl
    {
        /// <summary>
        /// Backing delegate for ChangeParameterEvent, which adds and removes handlers here; the
        /// three selection handlers invoke it directly after a null check.
        /// </summary>
        Action<string, int> dl;
        public event Action<string, int> ChangeParameterEvent
        {
            add { dl += value; }
            remove { dl -= value; }
        }
        /// <summary>
        /// When false, the selection can change without notifying subscribers.
        /// </summary>
        public bool EventEnable { get; set; }
		public TimeInput_Sec()
		{
			this.InitializeComponent();
            
            // 插入代码以完成用户控件初始化
            this.EventEnable = true;
            this.InitTimeItems(0, 0, 0);
        }
        /// <summary>
        /// 初始化时间内容
        /// </summary>
        private void InitTimeItems(int hour, int min,int sec)
        {
            // Clearing first keeps the lists at exactly 24, 60 and 60 entries if this runs again.
            HourSelect.Items.Clear();
            MinSelect.Items.Clear();
            SecondSelect.Items.Clear();
            for (int i = 0; i < 24; i++)
            {
                HourSelect.Items.Add(i.ToString());
            }
            for (int i = 0; i < 60; i++)
            {
                MinSelect.Items.Add(i.ToString());
            }
            for (int i = 0; i < 60; i++)
            {
                SecondSelect.Items.Add(i.ToString());
            }
            // The lists must be filled before this call, because SelectTime sets indices into
            // them.
            this.SelectTime(hour, min, sec);
            this.HourSelect.Items.Refresh();
            this.MinSelect.Items.Refresh();
            this.SecondSelect.Items.Refresh();
        }

        /// <summary>
        /// An out-of-range part falls back to 0 while valid parts still apply, e.g. (25, 30, 10)
        /// selects 00:30:10 and returns false.
        /// </summary>
        public bool SelectTime(int hour, int min, int sec)
        {
            bool result = true;
            if (0 <= hour && hour < 24)
            {
                HourSelect.SelectedIndex = hour;
            }
            else
            {
                HourSelect.SelectedIndex = 0;
                result = false;
            }
            if (0 <= min && min < 60)
            {
                MinSelect.SelectedIndex = min;
            }
            else
            {
                MinSelect.SelectedIndex = 0;
                result = false;
            }
            if (0 <= sec && sec < 60)
            {
                SecondSelect.SelectedIndex = sec;
            }
            else
            {
                SecondSelect.SelectedIndex = 0;
                result = false;
            }
            return result;
        }

        public bool SelectTime(string time)
        {
            int index1 = time.IndexOf(':');
            if (index1 != -1)
            {
                // index2 is relative to the text after the first colon, so seconds start at index1
                // + index2 + 2; for "12:34:56", index1 = 2, index2 = 2, seconds from 6.
                int index2 = time.Substring(index1 + 1).IndexOf(':');
                if (index2 != -1)
                {
                    int hour, min, second;
                    // The && chain stops at the first failed parse, so the selection changes only
                    // when all three parts are integers.
                    return int.TryParse(time.Substring(0, index1), out hour)
                        && int.TryParse(time.Substring(index1 + 1, index2), out min)
                        && int.TryParse(time.Substring(index1 + index2 + 2), out second)
                        && SelectTime(hour, min, second);
                }
            }
            return false;
        }
        /// <summary>
        /// 获取时间字符串
        /// </summary>
        public string GetTime()
        {
            // Selected indices equal the values, and "00" pads 7 to "07".
            return this.HourSelect.SelectedIndex.ToString("00") + ":" + this.MinSelect.SelectedIndex.ToString("00") + ":" + this.SecondSelect.SelectedIndex.ToString("00");
        }

        private void HourSelect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int value = HourSelect.SelectedIndex;
            // Skips indices outside the list range, such as -1 when nothing is selected.
            if (0 <= value && value < 24)
            {
                if (dl != null)
                {
                    if (EventEnable)
                    {
                        dl("Hour", value);
                    }
                }
            }
        }

        private void MinSelect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int value = MinSelect.SelectedIndex;
            if (0 <= value && value < 60)
            {
                if (dl != null)
                {
                    if (EventEnable)
                    {
                        dl("Min", value);
                    }
                }
            }
        }

        private void SecondSelect_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int value = SecondSelect.SelectedIndex;
            if (0 <= value && value < 60)
            {
                if (dl != null)
                {
                    if (EventEnable)
                    {
                        dl("Sec", value);
                    }
                }
            }
        }
    }
}

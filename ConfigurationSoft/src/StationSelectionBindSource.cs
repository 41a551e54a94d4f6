/*
 * Supplies station choices for a combo box as an observable list of items, each holding an
 * exchange ID, extension number, line number, station number and name. The station number is kept
 * as an int but shown as a string zero-padded to the item's digit count, while GetStaNo returns
 * the raw number.
 */
using System;

using System.Collections.ObjectModel;

namespace ConfigurationSoft
{
    /// <summary>
    /// コンボボックスにバインディングするオブジェクト。
    /// </summary>
    public class StationSelectionBindSource : ObservableCollection<StationSelectionBindData>
    {
        /// <summary>
        /// コンボボックスに設定する項目を追加する。
        /// </summary>
        /// <param name="staNo"></param>
        /// <param name="staName"></param>
        public void AddData(int exID, int exNo, int lineNo, int staNo, string staName, byte staNoDigit)
        {
            StationSelectionBindData dat = new StationSelectionBindData(exID, exNo, lineNo, staNo, staName, staNoDigit);
            Add(dat);
        }

        public void ClearData()
        {
            Clear();
        }
    }

    /// <summary>
    /// コンボボックスに設定する項目。
    /// </summary>
    public class StationSelectionBindData
    {
        /// <summary>
        /// 拠点Noを示す数値。
        /// </summary>
        public int ExID { get; set; }

        /// <summary>
        /// 拠点の内線No。
        /// </summary>
        public int ExNoForSta { get; set; }

        /// <summary>
        /// 拠点のライン番号。
        /// </summary>
        public int ExLineNoForSta { get; set; }

        /// <summary>
        /// 局Noを示す数値。
        /// </summary>
        private int m_staNo;

        /// <summary>
        /// 局Noを示す数値。
        /// </summary>
        public string StaNo
        { 
            get
            {
                // Pads to StaNoDigit digits. With StaNoDigit 3 and number 7 the format is "000",
                // giving "007"; with StaNoDigit 0 the empty format gives plain "7"; with number -5
                // and "000" the result is "-005".
                return m_staNo.ToString(GetStaNoFormat());
            }
            set
            {
                int d;
                // A string that does not parse as an int is ignored, leaving the previous number,
                // which is 0 on a new item.
                if (Int32.TryParse(value, out d))
                {
                    m_staNo = d;
                }
            }
        }

        /// <summary>
        /// 局名称を示す文字列。
        /// </summary>
        public string StaName { get; set; }

        /// <summary>
        /// 局No桁数
        /// </summary>
        private byte StaNoDigit { get; set; }

        public StationSelectionBindData(int exID, int exNo, int lineNo, int staNo, string staName, byte staNoDigit)
        {
            ExID = exID;
            ExNoForSta = exNo;
            ExLineNoForSta = lineNo;
            // Goes through the string setter. The digit count set two lines below is read only
            // when StaNo is shown, so this order does not affect the stored number.
            StaNo = staNo.ToString();
            StaName = staName;
            StaNoDigit = staNoDigit;
        }

        /// <summary>
        /// 局Noを数値で取得する。
        /// </summary>
        /// <returns>局No</returns>
        public int GetStaNo()
        {
            return m_staNo;
        }

        /// <summary>
        /// 局No桁数に伴うフォーマットの生成。
        /// </summary>
        /// <returns></returns>
        private string GetStaNoFormat()
        {
            // Builds one "0" per digit, for example "0000" for StaNoDigit 4; a number with more
            // digits than this is still shown in full.
            string format = "";
            for (byte i = 0; i < StaNoDigit; i++)
            {
                format += "0";
            }
            return format;
        }
    }
}

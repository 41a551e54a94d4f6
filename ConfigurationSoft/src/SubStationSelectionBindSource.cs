/*
 * Holds the station entries offered for selection as an observable list, so its add and clear
 * calls raise change notifications for bound controls. AddData wraps its arguments in one entry.
 * Each entry keeps the station number as an int and shows it zero-padded to that entry's digit
 * count.
 */
using System.Collections.ObjectModel;

namespace ConfigurationSoft
{
    /// <summary>
    /// 선택용 콤보박스 리스트
    /// </summary>
    public class SubStationSelectionBindSource : ObservableCollection<SubStationSelectionBindData>
    {
        #region Public Method

        /// <summary>
        /// 데이터 추가
        /// </summary>
        public void AddData(string pk, int lineNo, int staNo, string staName, byte staNoDigit)
        {
            SubStationSelectionBindData bindData = new SubStationSelectionBindData(
                pk,
                lineNo,
                staNo,
                staName,
                staNoDigit);

            Add(bindData);
        }

        /// <summary>
        /// 전체 삭제
        /// </summary>
        public void ClearData()
        {
            Clear();
        }

        #endregion //Public Method
    }

    /// <summary>
    /// 선택용 콤보박스 리스트에 대한 데이터
    /// </summary>
    public class SubStationSelectionBindData
    {
        #region Constructor

        public SubStationSelectionBindData(string pk, int lineNo, int subStaNo, string subStaName, byte staNoDigit)
        {
            PK = pk;
            ExLineNoForSubSta = lineNo;
            // The number is routed through the string setter, which parses it back. This works
            // before StaNoDigit is set because padding is applied only when the getter runs.
            SubStaNo = subStaNo.ToString();
            SubStaName = subStaName;
            StaNoDigit = staNoDigit;
        }

        #endregion //Constructor

        #region Public Property

        public string PK { get; set; }

        public int ExLineNoForSubSta { get; set; }

        public string SubStaNo
        {
            // With StaNoDigit 3 and number 7, the format is "000" and the result is "007". With 0
            // digits, the empty format gives "7". Numbers longer than the digit count are not cut.
            get { return m_subStaNo.ToString(GetStaNoFormat()); }
            set
            {
                int nValue;
                // Text that does not parse leaves the previous number unchanged.
                if (int.TryParse(value, out nValue))
                {
                    m_subStaNo = nValue;
                }
            }
        }

        public string SubStaName { get; set; }
        private byte StaNoDigit { get; set; }

        #endregion //Public Property

        #region Private Property

        // 실제에 사용될 역번호
        private int m_subStaNo;
        
        #endregion //Private Property

        #region Private Method

        private string GetStaNoFormat()
        {
            string retStr = "";
            // Appends one '0' per digit, so the format's length equals StaNoDigit.
            for (byte i = 0; i < StaNoDigit; i++)
            {
                retStr += "0";
            }
            return retStr;
        }

        #endregion //Private Method
    }

}

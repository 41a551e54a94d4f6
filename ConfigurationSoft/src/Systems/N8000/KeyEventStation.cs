/*
 * Models a station key whose content is a station number. SetValue and SetParameter both reduce
 * input to at most its first six decimal digits, and Content returns that stored string. It has no
 * language-dependent text, so InitLanguage does nothing.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ConfigurationSoft.Systems.N8000;

namespace ConfigurationSoft.Systems.N8000
{
    public class KeyEventStation : IKeyEvent
    {
        public string StationNumberString { get; private set; }

        public KeyEventStation()
            : base()
        {
            StationNumberString = string.Empty;
        }

        /// <summary>
        /// Non-digit characters are skipped rather than ending the scan, e.g. "12-34 5678" gives
        /// "123456". Null input throws at Length.
        /// </summary>
        public void SetParameter(string stationNumberString)
        {
            //数字６桁以内に　内容を制限
            String num = string.Empty;

            const string numList = "0123456789";

            for (int i = 0; i < stationNumberString.Length; ++i)
            {
                if (numList.Contains(stationNumberString[i]))
                {
                    num += stationNumberString[i];
                    //6桁を超えない
                    if (6 <= num.Length)
                        break;
                }
            }

            StationNumberString = num;
        }

        #region IKeyEvent メンバ

        public KeyFunctionDefinition Function
        {
            get { return KeyFunctionDefinition.STATION; }
        }

        public string Content
        {
            get { return StationNumberString; }
        }

        public void SetValue(string value)
        {
            SetParameter(value);
        }

        public void InitLanguage(Dictionary.LanguageData lngData)
        {
        }

        #endregion
    }
}

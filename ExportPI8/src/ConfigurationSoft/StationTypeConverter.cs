/*
 * Builds the list of station types a combo box offers for a given machine type. The
 * N-8000EX/N-8010EX, N-8000RS/N-8010RS and N-8400RS groups get a blank first entry followed by
 * their models, so each model's position equals the number StationTypeSelectionConverter gives it.
 * The N-85xx types get a one-item list holding only their own name, and any other type gets null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;

namespace ConfigurationSoft
{
    /// <summary>
    /// ステーションタイプコンバータ
    /// </summary>
    public class StationTypeConverter : IValueConverter
    {
        #region IValueConverter メンバ

        /// <summary>
        /// Convert関数
        /// </summary>
        /// <param name="value">入力値</param>
        /// <param name="targetType">出力の型</param>
        /// <param name="parameter">パラメータ</param>
        /// <param name="culture">カルチャータイプ</param>
        /// <returns>Convert結果</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string machineType = (string)value;

            // A new list is built on every call, so no list object is shared between calls.
            List<string> itemSource = new List<string>();

            if (machineType == "N-8000EX" || machineType == "N-8010EX")
            {
                // The empty first entry stands for no selection and maps to 0 in
                // StationTypeSelectionConverter.
                itemSource.Add("");
                itemSource.Add("N-8000MS");
                itemSource.Add("N-8010MS");
                itemSource.Add("N-8011MS");
                itemSource.Add("N-8020MS");
                itemSource.Add("N-8031MS");
                itemSource.Add("N-8050DS");
                return itemSource;
            }
            else if (machineType == "N-8000RS" || machineType == "N-8010RS")
            {
                itemSource.Add("");
                itemSource.Add("RS-140");
                itemSource.Add("RS-150");
                itemSource.Add("RS-160");
                itemSource.Add("RS-170");
                itemSource.Add("RS-180");
                return itemSource;
            }
            else if (machineType == "N-8400RS")
            {
                itemSource.Add("");
                itemSource.Add("RS-450");
                itemSource.Add("RS-460");
                itemSource.Add("RS-470");
                itemSource.Add("RS-480");
                return itemSource;
            }
            else if (machineType == "N-8500MS" || machineType == "N-8510MS" || machineType == "N-8515MS" || machineType == "N-8510/5MS" || machineType == "N-8540DS")
            {
                // These types offer only their own name as the single choice.
                itemSource.Add(machineType);
                return itemSource;
            }
            // An unknown or null machine type yields null, so the bound combo box has no items.
            return null;
        }

        /// <summary>
        /// ConvertBack関数
        /// </summary>
        /// <remarks>
        /// 使用しない
        /// </remarks>
        /// <param name="value">入力値</param>
        /// <param name="targetType">出力の型</param>
        /// <param name="parameter">パラメータ</param>
        /// <param name="culture">カルチャータイプ</param>
        /// <returns>ConvertBack結果</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }

        #endregion
    }
}

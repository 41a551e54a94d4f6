using System;
using System.Windows.Data;

namespace ConfigurationSoft
{
    /// <summary>
    /// コンボボックス操作用コンバータ
    /// </summary>
    public class EnableComboBoxConverter : IValueConverter
    {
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
            // A null value casts to a null string, matches nothing, and returns false.
            string machineType = (string)value;

            // Exact, case-sensitive match. These are the machine types for which
            // StationTypeConverter builds a list beginning with a blank entry; keep both lists in
            // step.
            if (machineType == "N-8000EX" || machineType == "N-8010EX"
                || machineType == "N-8000RS" || machineType == "N-8010RS"
                || machineType == "N-8400RS")
            {
                return true;
            }

            //上記以外ならばComboBoxを使用不能にする
            return false;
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
            // Two-way use is not supported; null is returned whatever comes in.
            return null;

        }
    }
}

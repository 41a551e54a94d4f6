using System;
using System.Windows.Data;

namespace ConfigurationSoft
{
    /// <summary>
    /// WagerrtおよびAeraのページング用コンバータ
    /// </summary>
    public class EnablePagingSelectionConverter : IValueConverter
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
            // The bound value passes through unchanged, whatever its type.
            return value;
        }

        /// <summary>
        /// ConvertBack関数
        /// </summary>
        /// <param name="value">入力値</param>
        /// <param name="targetType">出力の型</param>
        /// <param name="parameter">パラメータ</param>
        /// <param name="culture">カルチャータイプ</param>
        /// <returns>ConvertBack結果</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unboxing throws on null or on anything that is not a bool.
            return (bool)value;
        }
    }
}

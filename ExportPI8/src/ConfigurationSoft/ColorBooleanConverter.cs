/*
 * Picks a radio button's background from a bool: true gives a light grey solid brush with ARGB
 * 255, 238, 238, 238, and false gives the shared white brush. ConvertBack expects a Color and
 * returns true for any colour other than pure white, false for white.
 */
using System;
using System.Windows.Media;
using System.Windows.Data;

namespace ConfigurationSoft
{
    /// <summary>
    /// ラジオボタンの色を変更する為のコンバータ
    /// </summary>
    public class ColorBooleanConverter :IValueConverter
    {
        /// <summary>
        /// Convert処理
        /// </summary>
        /// <param name="value">Boolen値trueで押されていない色とする</param>
        /// <param name="targetType">出力の型</param>
        /// <param name="parameter">パラメータ</param>
        /// <param name="culture">カルチャーコード</param>
        /// <returns>結果</returns>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Boolean returnValue;
            // Unboxing throws when value is null or not a bool, so the binding source must be a
            // bool property.
            returnValue = (Boolean)value;

            if (returnValue == true)
            {
                // A new brush is created on every call, while the false case reuses the
                // framework's shared Brushes.White.
                return new SolidColorBrush(Color.FromArgb((byte)255, (byte)238, (byte)238, (byte)238));
            }

            return Brushes.White;
        }

        /// <summary>
        /// ConvertBack処理
        /// </summary>
        /// <param name="value">入力値</param>
        /// <param name="targetType">出力の型</param>
        /// <param name="parameter">パラメータ</param>
        /// <param name="culture">カルチャーコード</param>
        /// <returns>結果</returns>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Color returnValue;
            returnValue = (Color)value;
            if (returnValue != Colors.White)
            {
                return true;
            }

            return false;
        }
        // 処理の実装はここまで
    }
}

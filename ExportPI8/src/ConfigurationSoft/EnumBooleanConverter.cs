/*
 * Lets several radio buttons share one enum property, with each button passing the name of its
 * enum member as ConverterParameter. Convert checks the button whose name matches the current
 * value, and ConvertBack writes that member back only when a button becomes checked.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace ConfigurationSoft
{
    /// <summary>
    /// ラジオボタンチェック状態変更用コンバータ
    /// </summary>
    public class EnumBooleanConverter : IValueConverter
    {
        /// <summary>
        /// Convert関数
        /// </summary>
        /// <param name="value">入力値</param>
        /// <param name="targetType">出力の型</param>
        /// <param name="parameter">パラメータ</param>
        /// <param name="culture">カルチャータイプ</param>
        /// <returns>Convert結果</returns>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            String enumString = (String)parameter;
            if (enumString == null)
            {
                return DependencyProperty.UnsetValue;
            }

            // UnsetValue is returned when no name is given or when the bound value is not a
            // defined member of its enum type; a null value throws at GetType.
            if (!Enum.IsDefined(value.GetType(), value))//入力パラメータチェック
            {
                return DependencyProperty.UnsetValue;
            }

            Object enumValue = Enum.Parse(value.GetType(), enumString);
            // The comparison goes through int, so the enum must have an int underlying type, and
            // Enum.Parse throws if the parameter is not a member name. With value STRING and
            // parameter "STRING" the result is true.
            if ((int)enumValue == (int)value)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// ConvertBack関数
        /// </summary>
        /// <param name="value">入力値</param>
        /// <param name="targetType">出力の型</param>
        /// <param name="parameter">パラメータ</param>
        /// <param name="culture">カルチャータイプ</param>
        /// <returns>ConvertBack結果</returns>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            String enumString = (String)parameter;
            if (enumString == null)
            {
                return DependencyProperty.UnsetValue;
            }

            // Unchecking a button returns DoNothing, so the source keeps the value set by the
            // button that was just checked.
            if (value is bool && !(bool)value)
            {
                return Binding.DoNothing;
            }

            return Enum.Parse(targetType, enumString);
        }
        // 処理の実装はここまで
    }
}

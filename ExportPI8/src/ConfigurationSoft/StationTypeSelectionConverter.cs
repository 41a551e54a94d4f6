/*
 * Translates between a station type name and a selection number from 0 to 6. Convert gives the
 * same number to models of different families that sit at the same list position: RS-150, N-8010MS
 * and RS-460 all give 2, matching their index in the lists StationTypeConverter builds.
 * ConvertBack turns a number into one string that names every model at that position, joined by
 * underscores.
 */
using System;
using System.Windows.Data;

namespace ConfigurationSoft
{
    /// <summary>
    /// ステーションタイプ選択用コンバータ
    /// </summary>
    public class StationTypeSelectionConverter : IValueConverter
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
            // Unboxing to string accepts null. Null, the empty entry and any unknown name all fall
            // to the default, 0.
            string stationType = (string)value;
            switch (stationType)
            {
                case "N-8000MS":
                case "RS-140":
                case "RS-450":
                    {
                        return 1;
                    }
                case "N-8010MS":
                case "RS-150":
                case "RS-460":
                    {
                        return 2;
                    }
                case "N-8011MS":
                case "RS-160":
                case "RS-470":
                    {
                        return 3;
                    }
                case "N-8020MS":
                case "RS-170":
                case "RS-480":
                    {
                        return 4;
                    }
                // Position 5 has no N-8400RS model, and position 6 exists only in the EX list.
                case "N-8031MS":
                case "RS-180":
                    {
                        return 5;
                    }
                case "N-8050DS":
                    {
                        return 6;
                    }
                default:
                    return 0;
            }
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
            // value must be a boxed int or the cast throws. Negative numbers and any number above
            // 6 give "Invalid Value".
            int typeSel = (int)value;

            switch (typeSel)
            {
                case 0:
                    {
                        // 0 maps back to the empty string, matching the blank first list entry.
                        return "";
                    }
                case 1:
                    {
                        return "N-8000MS_RS-140_RS-450";
                    }
                case 2:
                    {
                        return "N-8010MS_RS-150_RS-460";
                    }
                case 3:
                    {
                        return "N-8011MS_RS-160_RS-470";
                    }
                case 4:
                    {
                        return "N-8020MS_RS-170_RS-480";
                    }
                case 5:
                    {
                        return "N-8031MS_RS-180";
                    }
                case 6:
                    {
                        return "N-8050DS";
                    }
                default:
                    {
                        return "Invalid Value";
                    }
            }
        }
    }
}

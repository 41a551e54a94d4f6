/*
 * Two WPF value converters drive a station selection combo box. StationTypeConverter maps a
 * receiver type string to the list of station types it accepts. The three families that offer a
 * choice get a list with a blank first entry, the fixed models get a one-element list holding the
 * type itself, and any other type gets null. StationTypeSelectionConverter turns a station type
 * into the combo index and back. An index stands for the entry at that position in whichever list
 * is shown, so one index covers a name from each list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;

namespace ConfigurationSoft
{
    /// <summary>
    /// 対象受信機から選択できる中継器一覧を出力するコンバーター
    /// </summary>
    public class StationTypeConverter : IValueConverter
    {
        /// <summary>
        /// 変換
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The cast needs value to be a string or null; a null matches no case and yields null.
            string stationType = (string) value;
            List<string> selectableStations = new List<string>();

            switch (stationType)
            {
                case "N-8000EX":
                case "N-8010EX":
                case "N-8100EX":
                    // Index 0 is the empty entry, which StationTypeSelectionConverter maps to and
                    // from "".
                    selectableStations.Add("");
                    selectableStations.Add("N-8000MS");
                    selectableStations.Add("N-8010MS");
                    selectableStations.Add("N-8011MS");
                    selectableStations.Add("N-8020MS");
                    selectableStations.Add("N-8031MS");
                    selectableStations.Add("N-8033MS");
                    selectableStations.Add("N-8050DS");
                    return selectableStations;
                
                case "N-8000RS":
                case "N-8010RS":
                    selectableStations.Add("");
                    selectableStations.Add("RS-140");
                    selectableStations.Add("RS-142");
                    selectableStations.Add("RS-143");
                    selectableStations.Add("RS-144");
                    selectableStations.Add("RS-150");
                    selectableStations.Add("RS-160");
                    selectableStations.Add("RS-170");
                    selectableStations.Add("RS-180");
                    return selectableStations;
                
                case "N-8400RS":
                    selectableStations.Add("");
                    selectableStations.Add("RS-442");
                    selectableStations.Add("RS-450");
                    selectableStations.Add("RS-460");
                    selectableStations.Add("RS-470");
                    selectableStations.Add("RS-480");
                    selectableStations.Add("N-8410MS");
                    return selectableStations;
                
                case "N-8500MS":
                case "N-8510MS":
                case "N-8515MS":
                case "N-8510/5MS":
                case "N-8600MS":
                case "N-8610MS":
                case "N-8616MS":
                case "N-8610RM":
                case "N-8540DS":
                case "N-8640DS":
                case "N-8650DS":
                case "N-864050DS":
                    // These types offer only themselves, so the list has one entry.
                    selectableStations.Add(stationType);
                    return selectableStations;
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The list is one-way; converting back always gives null.
            return null;
        }
    }

    /// <summary>
    /// ComboBoxの初期値を指定するコンバーター
    /// </summary>
    public class StationTypeSelectionConverter : IValueConverter
    {
        /// <summary>
        /// 変換
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string controlType = (string)value;

            switch (controlType)
            {
                case "":
                    // Indexes line up with the lists above: e.g. "RS-450" is at position 2 of the
                    // N-8400RS list and "N-8010MS" at position 2 of the EX list, so both give 2.
                    return 0;

                case "N-8000MS":
                case "RS-140":
                case "RS-442":
                    return 1;

                case "N-8010MS":
                case "RS-142":
                case "RS-450":
                    return 2;

                case "N-8011MS":
                case "RS-143":
                case "RS-460":
                    return 3;

                case "N-8020MS":
                case "RS-144":
                case "RS-470":
                    return 4;

                case "N-8031MS":
                case "RS-150":
                case "RS-480":
                    return 5;

                case "N-8033MS":
                case "RS-160":
                case "N-8410MS":
                    return 6;

                case "N-8050DS":
                case "RS-170":
                    return 7;

                case "RS-180":
                    return 8;
            }

            // Any name not listed, including null, selects index 0, the blank entry.
            return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // value must be a boxed int, or the unboxing cast throws.
            int selectedIndex = (int)value;

            switch (selectedIndex)
            {
                case 0:
                    return "";

                case 1:
                    // Back conversion cannot tell which list the index came from, so it returns
                    // every name at that position joined with "_"; e.g. 2 gives
                    // "N-8010MS_RS-142_RS-450".
                    return "N-8000MS_RS-140_RS-442";

                case 2:
                    return "N-8010MS_RS-142_RS-450";

                case 3:
                    return "N-8011MS_RS-143_RS-460";

                case 4:
                    return "N-8020MS_RS-144_RS-470";

                case 5:
                    return "N-8031MS_RS-150_RS-480";

                case 6:
                    return "N-8033MS_RS-160_N-8410MS";

                case 7:
                    return "N-8050DS_RS-170";

                case 8:
                    return "RS-180";
            }

            // Indexes outside 0 to 8 return the text "Invalid Value".
            return "Invalid Value";
        }
    }

}

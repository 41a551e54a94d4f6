/*
 * Turns the zone, control and dial patterns of an N8600MS into text parameter lines and parses
 * such values back into pattern objects. GetStringValue writes zoneN lines, then ext_contact_inN
 * or ext_contact_outN lines, then dialN lines, and passes each line through the inherited
 * FormatParameterString. Zone patterns use a 64-digit hex bitmap that GetZonePatternValueString
 * builds and GetZonePattern reads back. Control patterns are handed to SXCtrlPatternConverter in
 * both directions, and dial patterns are carried as their raw pattern string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ConfigurationSoft.Systems.N8000;
using ConfigurationSoft.Systems.SX2000;

namespace ConfigurationSoft.Systems.N8000
{
    public class PatternSettingConverter : AbstractSettingConverter
    {
        #region Get系
        /// <summary>
        /// Returns an empty string for a null N8600MS; within each group, the lines follow the key
        /// enumeration order of that dictionary.
        /// </summary>
        public string GetStringValue(N8600MS n8600msInfo)
        {
            string value = String.Empty;
            if (n8600msInfo != null)
            {
                {
                    foreach (int zoneKey in n8600msInfo.ZonePatterns.Keys)
                    {
                        // A null zone entry produces no line.
                        if (n8600msInfo.ZonePatterns[zoneKey] != null)
                        {
                            string stringValue = this.GetZonePatternValueString(n8600msInfo.ZonePatterns[zoneKey]);
                            stringValue = "zone" + zoneKey.ToString() + "=" + stringValue + "\r\n";
                            value += this.FormatParameterString(stringValue);
                        }
                    }
                }
                {
                    foreach (int ctrlKey in n8600msInfo.CtrlPatterns.Keys)
                    {
                        string stringValue = this.GetCtrlPatternValueString(n8600msInfo.CtrlPatterns[ctrlKey]);
                        // A control entry that has input info is written as an external contact
                        // input, and any other entry as an output, under the same key number.
                        if (n8600msInfo.CtrlPatterns[ctrlKey].CtrlInputInfo != null)
                        {
                            stringValue = "ext_contact_in" + ctrlKey.ToString() + "=" + stringValue + "\r\n";
                        }
                        else
                        {
                            stringValue = "ext_contact_out" + ctrlKey.ToString() + "=" + stringValue + "\r\n";
                        }
                        value += this.FormatParameterString(stringValue);
                    }
                }
                {
                    foreach (int dialKey in n8600msInfo.DialPatterns.Keys)
                    {
                        // Dial entries with an empty pattern are left out.
                        if (n8600msInfo.DialPatterns[dialKey].Pattern.Length > 0)
                        {
                            string stringValue = this.GetDialPatternValueString(n8600msInfo.DialPatterns[dialKey]);
                            stringValue = "dial" + dialKey.ToString() + "=" + stringValue + "\r\n";
                            value += this.FormatParameterString(stringValue);
                        }
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// ゾーンパターンの文字列を返します。
        /// </summary>
        /// <param name="zonePattern"></param>
        /// <returns></returns>
        public string GetZonePatternValueString(IZonePattern zonePattern)
        {
            string value = String.Empty;
            if (zonePattern != null)
            {
                // Thirty-two bytes hold 256 zone bits; zone z sets bit (z - 1) % 8 of byte (z - 1)
                // / 8, so zone numbers must lie between 1 and 256.
                byte[] byteData = new byte[32];
                foreach (int zone in zonePattern.SelectedZone)
                {
                    int bitValue = 1;
                    // Builds 2 to the power of the bit position: zone 10 gives position 1 and
                    // value 2, which goes into byte 1.
                    for (int i = 0; i < ((zone - 1) % 8); i++)
                    {
                        bitValue *= 2;
                    }
                    byteData[(zone - 1) / 8] += (byte)bitValue;
                }
                {
                    // Bytes are written from index 31 down to 0 as two uppercase hex digits each,
                    // so the string is 64 characters long and zone 1 sits in the last digit; zone
                    // 1 alone gives 62 zeros followed by 01, and zone 10 alone ends in 0200.
                    for (int i = 0; i < 32; i++)
                    {
                        value += byteData[(31 - i)].ToString("X2");
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// CTRLパターンの文字列を返します。
        /// </summary>
        /// <param name="ctrlPatternManager"></param>
        /// <returns></returns>
        public string GetCtrlPatternValueString(CtrlPatternManager ctrlPatternManager)
        {
            string value = String.Empty;
            if (ctrlPatternManager != null)
            {
                // SXCtrlPatternConverter does the encoding itself; a null manager yields an empty
                // string.
                SXCtrlPatternConverter converter = new SXCtrlPatternConverter();
                value += converter.ConvertCtrlPatternManagerToBinaryString(ctrlPatternManager);
            }
            return value;
        }

        /// <summary>
        /// ダイヤルパターンの文字列を返します。
        /// </summary>
        /// <param name="dialPattern"></param>
        /// <returns></returns>
        public string GetDialPatternValueString(DialPattern dialPattern)
        {
            string value = String.Empty;
            if (dialPattern != null)
            {
                // The stored dial pattern is returned unchanged, or an empty string for null.
                value += dialPattern.Pattern;
            }
            return value;
        }
        #endregion

        /// <summary>
        /// Reverses GetZonePatternValueString: the last hex digit holds zones 1 to 4, the digit
        /// before it holds zones 5 to 8, and so on, lowest bit first.
        /// </summary>
        public IZonePattern GetZonePattern(int systemId, int extPatternNo, string value)
        {
            IZonePattern zonePattern = null;
            List<int> zoneList = new List<int>();
            string result = value;
            int bitValue = 1;
            while (result.Length > 0)
            {
                int tempValue;
                // Example: in 05 the digit 5 is binary 0101, giving zones 1 and 3; the leading 0
                // then advances bitValue to 9 without adding a zone.
                if (int.TryParse(result.Substring(result.Length - 1), System.Globalization.NumberStyles.HexNumber, null, out tempValue))
                {
                    for (int i = 0; i < 4; i++)
                    {
                        if ((tempValue % 2) == 1)
                        {
                            zoneList.Add(bitValue);
                        }
                        tempValue /= 2;
                        bitValue++;
                    }
                }
                else
                {
                    // A character that is not a hex digit still uses up four zone numbers, so the
                    // digits to its left keep their positions.
                    bitValue += 4;
                }
                result = result.Substring(0, result.Length - 1);
            }
            // An empty string, or one with no set bits, yields a ZoneClearPattern instead of an
            // empty pattern.
            if (zoneList.Count == 0)
            {
                return new ZoneClearPattern();
            }
            else
            {
                // An SXZonePattern, with an empty third argument, is built only when both systemId
                // and extPatternNo are positive; otherwise a plain ZonePattern is built.
                if ((systemId > 0) && (extPatternNo > 0))
                {
                    zonePattern = new SXZonePattern(systemId, extPatternNo, String.Empty);
                }
                else
                {
                    zonePattern = new ZonePattern();
                }
            }
            foreach (int zone in zoneList)
            {
                zonePattern.SelectedZone.Add(zone);
            }
            return zonePattern;
        }

        public CtrlPatternManager GetCtrlPattern(string value)
        {
            SXCtrlPatternConverter converter = new SXCtrlPatternConverter();
            // Parsing control pattern text is left entirely to SXCtrlPatternConverter.
            return converter.GetCtrlPatternManager(value);
        }

        public DialPattern GetDialPattern(string value)
        {
            DialPattern pattern = new DialPattern();
            // Each call builds a new DialPattern, so the returned object is not shared with any
            // earlier result.
            pattern.SetDialPattern(value);
            return pattern;
        }
    }
}

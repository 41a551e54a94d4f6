/*
 * Holds up to eight C-out contacts, each a system number 1–16 and a pattern number 1–162. SetValue
 * parses them from a hex string, AddCOutParameter checks and stores them, and Content renders them
 * as readable text.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace ConfigurationSoft.Systems.N8000
{
    public class KeyEventCOut : IKeyEvent
    {
        public List<ContactIdentifier> COutParameters { get; set; }

        public KeyEventCOut()
        {
            COutParameters = new List<ContactIdentifier>();
        }
        /// <summary>
        /// เพิ่มพารามิเตอร์การควบคุม C-out เข้าลิสต์ (สูงสุด 8 รายการ)
        /// </summary>
        public void AddCOutParameter(int systemId, int patternType)
        {
            // Once eight entries exist, further calls add nothing; out-of-range values are also
            // dropped without error.
            if (COutParameters.Count < 8)
            {
                ContactIdentifier contact = new ContactIdentifier();
                if (0 < systemId && systemId <= 16 && 0 < patternType && patternType <= 162)
                {
                    contact.SetValue(systemId, patternType, 0);
                }
                else
                {
                    return;
                }
                COutParameters.Add(contact);
            }
        }

        #region IKeyEvent Members

        // ตั้งเป็น readonly เพราะไม่ต้องการให้ update ค่า
        public KeyFunctionDefinition Function
        {
            get { return KeyFunctionDefinition.COUT; }
        }

        public string Content
        {
            get
            {
                string result = string.Empty;
                string content;
                foreach (ContactIdentifier contact in COutParameters)
                {
                    content = string.Empty;
                    // Ranges are checked again here, so an entry set elsewhere outside 1–16 or
                    // 1–162 is left out of the text.
                    if (0 < contact.SystemID && contact.SystemID <= 16)
                    {

                        content = "SX" + contact.SystemID.ToString() + ":";
                        if (0 < contact.PatternType && contact.PatternType <= 162)
                        {
                            content += "C" + contact.PatternType.ToString();
                            // The separator goes only between entries, so contacts (1,5) and
                            // (3,12) render as "SX1:C5, SX3:C12".
                            if (result.Length > 0)
                            {
                                result += ", ";
                            }
                            result += content;
                        }
                    }
                }
                return result;
            }
        }

        public void SetValue(string value)
        {
            // Parsed entries are appended to the existing list rather than replacing it, so the
            // eight-entry cap includes entries already present.
            string remainingValue = value;
            List<string> tmp = new List<string>();
            // The input is cut into six-character chunks, and a trailing remainder shorter than
            // six is ignored.
            while (remainingValue.Length >= 6)
            {
                tmp.Add(remainingValue.Substring(0, 6));
                remainingValue = remainingValue.Substring(6);
            }
            int nameType, nameValue, systemID, patternType;

            foreach (string td in tmp)
            {
                // Chunk layout: char 0 must be hex 2, char 1 must be hex 1, char 2 is the system
                // index and chars 3–5 are the pattern index. For example, "210009" yields system
                // 1, pattern 10.
                if (int.TryParse(td.Substring(0, 1), System.Globalization.NumberStyles.HexNumber, null, out nameType)
                    && int.TryParse(td.Substring(1, 1), System.Globalization.NumberStyles.HexNumber, null, out nameValue)
                    && int.TryParse(td.Substring(2, 1), System.Globalization.NumberStyles.HexNumber, null, out systemID)
                    && int.TryParse(td.Substring(3), System.Globalization.NumberStyles.HexNumber, null, out patternType)
                    && nameType == 0x02 && nameValue == 0x01)
                {
                    // Indices in the string are zero-based and stored values are one-based, so a
                    // raw pattern above 0xA1 exceeds 162 and is rejected.
                    AddCOutParameter(systemID + 1, patternType + 1);
                }
            }
        }
        public void InitLanguage(Dictionary.LanguageData lngData)
        {
        }
        #endregion

    }
}

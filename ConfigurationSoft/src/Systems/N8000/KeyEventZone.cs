using System;
using System.Collections.Generic;
using System.Globalization;

namespace ConfigurationSoft.Systems.N8000
{
    /// <summary>
    /// キーイベント ZONE指定クラス: up to 8 zones or zone patterns, and for SX up to 8 contact-out
    /// patterns.
    /// </summary>
    public class KeyEventZone : IKeyEvent
    {
        /// <summary>0: N-8000 zones, 1: SX-2000 zones.</summary>
        public int SystemType { get; private set; }

        /// <summary>Zones (PatternType 0) and zone patterns (Zone 0).</summary>
        public List<ZoneIdentifier> ZoneParameters { get; private set; }

        public List<ContactIdentifier> COutParameters { get; private set; }

        public KeyEventZone()
        {
            SystemType = 0;
            ZoneParameters = new List<ZoneIdentifier>();
            COutParameters = new List<ContactIdentifier>();
        }

        public void SetSystemType(int systemType)
        {
            SystemType = systemType;
        }

        /// <summary>
        /// ゾーンまたはゾーンパターンを追加する (最大8個)
        /// </summary>
        public void AddZoneParameter(int systemId, int patternType, int zoneNumber)
        {
            if (ZoneParameters.Count < 8)
            {
                ZoneIdentifier zone = new ZoneIdentifier();
                zone.SetValue(systemId, patternType, zoneNumber);
                ZoneParameters.Add(zone);
            }
        }

        /// <summary>
        /// 発信パターンを追加する (最大8個)
        /// </summary>
        public void AddCOutParameter(int systemId, int patternType)
        {
            if (COutParameters.Count < 8 && 0 < systemId && systemId <= 16 && 0 < patternType && patternType <= 162)
            {
                ContactIdentifier contact = new ContactIdentifier();
                contact.SetValue(systemId, patternType, 0);
                COutParameters.Add(contact);
            }
        }

        #region IKeyEvent Members

        public KeyFunctionDefinition Function
        {
            get { return KeyFunctionDefinition.ZONE; }
        }

        /// <summary>
        /// For example "N8K:Z3, N8K:P2" or "SX1:Z12, SX1:C5".
        /// </summary>
        public string Content
        {
            get
            {
                List<string> items = new List<string>();
                foreach (ZoneIdentifier zone in ZoneParameters)
                {
                    string head = (SystemType == 1) ? "SX" + zone.SystemID.ToString() + ":" : "N8K:";
                    items.Add(head + ((zone.PatternType > 0) ? "P" + zone.PatternType.ToString() : "Z" + zone.Zone.ToString()));
                }
                foreach (ContactIdentifier contact in COutParameters)
                {
                    items.Add("SX" + contact.SystemID.ToString() + ":C" + contact.PatternType.ToString());
                }
                return String.Join(", ", items.ToArray());
            }
        }

        /// <summary>
        /// Reads what RMAttributeSettingConverter.GetZoneKeyValueString writes: 6 hex digits per
        /// entry, bytes b2 b1 b0. b2 is 0x00 for a zone, 0x10 for a zone pattern and 0x11 for a
        /// contact-out pattern; the high nibble of b1 is the system type and, for SX, its low
        /// nibble the system ID minus one; b0 is the number minus one.
        /// </summary>
        public void SetValue(string value)
        {
            for (int i = 0; i + 6 <= value.Length; i += 6)
            {
                int b2, b1, b0;
                if (int.TryParse(value.Substring(i, 2), NumberStyles.HexNumber, null, out b2)
                    && int.TryParse(value.Substring(i + 2, 2), NumberStyles.HexNumber, null, out b1)
                    && int.TryParse(value.Substring(i + 4, 2), NumberStyles.HexNumber, null, out b0))
                {
                    SetSystemType(b1 / 0x10);
                    int systemId = (SystemType == 1) ? (b1 % 0x10) + 1 : 0;
                    switch (b2)
                    {
                        case 0x00:
                            AddZoneParameter(systemId, 0, b0 + 1);
                            break;
                        case 0x10:
                            AddZoneParameter(systemId, b0 + 1, 0);
                            break;
                        case 0x11:
                            AddCOutParameter(systemId, b0 + 1);
                            break;
                    }
                }
            }
        }

        public void InitLanguage(Dictionary.LanguageData lngData)
        {
        }

        #endregion
    }
}

/*
 * A serializable zone pattern that adds a system ID, pattern ID and name to the N8000 zone
 * pattern. A system ID of -1 means unset, and SetSystemId fills it only while it is unset;
 * SetPatternName fills the name only while it is empty. GetZonePatternInstance copies the selected
 * zones into a plain base-class instance.
 */
using System;

namespace ConfigurationSoft.Systems.SX2000 {
    /// <summary>
    /// 減災/地区/パターン単位でまとめられたゾーンの集合を保持するクラス
    /// </summary>
    [Serializable]
    public class SXZonePattern : N8000.ZonePattern {
        public int SystemId { get; private set; }
        public int PatternId { get; private set; }
        public string PatternName { get; private set; }

        public SXZonePattern(int patternId, string patternName) {
            SystemId = -1;
            PatternId = patternId;
            PatternName = patternName;
        }

        public SXZonePattern(int systemId, int patternId, string patternName) {
            SystemId = systemId;
            PatternId = patternId;
            PatternName = patternName;
        }

        /// <summary>
        /// システムIDを登録します。
        /// </summary>
        /// <param name="systemId">システムID</param>
        public void SetSystemId(int systemId) {
            // Only a negative ID is replaced, so the first valid system ID set is kept.
            if (SystemId < 0) {
                SystemId = systemId;
            }
        }

        /// <summary>
        /// パターン名を登録します。
        /// </summary>
        /// <param name="name">パターン名</param>
        public void SetPatternName(string name) {
            // A null name is not replaced here, because the check compares against the empty
            // string only.
            if (PatternName == String.Empty) {
                PatternName = name;
            }
        }

        /// <summary>
        /// The copy holds only the selected zone IDs; the system ID, pattern ID and name are left
        /// out.
        /// </summary>
        public N8000.ZonePattern GetZonePatternInstance() {
            N8000.ZonePattern instance = new N8000.ZonePattern();
            foreach (int zoneID in SelectedZone) {
                instance.AddZone(zoneID);
            }
            return instance;
        }
    }
}

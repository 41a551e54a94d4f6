/*
 * Holds a system id, pattern type and zone, all zero at first. SetValue replaces all three only
 * when both ids are in range and otherwise leaves the whole set unchanged; the zone itself is
 * never range-checked.
 */
namespace ConfigurationSoft.Systems.N8000 {
	public class ZoneIdentifier {

		/// <summary>システム識別</summary>
		public int SystemID { get; private set; }
		/// <summary>接点識別</summary>
		public int PatternType { get; private set; }
		/// <summary>ゾーン</summary>
		public int Zone { get; private set; }

		/// <summary>コンストラクタ</summary>
		public ZoneIdentifier() {
			// デフォルト値を設定
			this.SystemID = 0;
			this.PatternType = 0;
			this.Zone = 0;
		}

		/// <summary>値を設定する</summary>
		/// <param name="systemId">システム識別</param>
		/// <param name="patternType">接点識別</param>
		/// <param name="zoneNumber">ゾーン番号</param>
		public void SetValue(int systemId, int patternType, int zoneNumber) {
			// Ranges are inclusive, 0 to 16 here and 0 to 216 below; SetValue(17, 3, 5) returns
			// with all three values unchanged.
			if(systemId < 0 || 16 < systemId) {
				// システム識別が範囲外は何もしない
				return;
			}

			if(patternType < 0 || 216 < patternType) {
				// 接点識別が範囲外は何もしない
				return;
			}

			// 値を設定する
			this.SystemID = systemId;
			this.PatternType = patternType;
			this.Zone = zoneNumber;
		}
	}
}

/*
 * Turns a radio unit's attribute object into key=value lines separated by CRLF: fixed settings
 * first, then mode1/value1 and mode2/value2 lines for each key setting. GetStringValue picks a
 * helper by the runtime type of each key's event object. The zone, control-out, broadcast and BGM
 * helpers encode their targets as 3-byte blocks, each written as six hex digits with the most
 * significant byte first, and concatenate the blocks. The pattern numbers of CtrlPatterns are
 * collected once and passed to the zone and control-out helpers, so pattern references missing
 * from that list are dropped. Each helper returns an empty string for null input.
 */
using System;
using System.Collections.Generic;

namespace ConfigurationSoft.Systems.N8000
{
	/// <summary>無線機属性設定コンバータです。</summary>
	public class RMAttributeSettingConverter : AbstractSettingConverter
	{
		/// <summary>
		/// 無線機属性情報を文字列に変換します。
		/// </summary>
		/// <param name="n8600msInfo">無線機属性情報</param>
		/// <returns>変換後文字列</returns>
		public string GetStringValue(N8600MS n8600msInfo)
		{
			string retString = string.Empty;
			// A null argument yields an empty string. Any exception below is handed to WriteLog,
			// and the text accumulated up to that point is returned.
			try
			{
				if (n8600msInfo != null)
				{
					// 通話キー方式
					if (!n8600msInfo.TalkKeyMode)
					{
						retString += "talkkey_mode=0\r\n";
					}
					else
					{
						retString += "talkkey_mode=1\r\n";
					}
					// 通話キータイマー
					retString += "talkkey_timeout=" + n8600msInfo.TalkKeyTimeout.ToString() + "\r\n";
					// 送信時鳴動
					retString += "start_chime=" + n8600msInfo.StartChime.ToString() + "\r\n";
					// 捕捉時鳴動
					retString += "end_chime=" + n8600msInfo.EndChime.ToString() + "\r\n";
					// 鳴動音量
					retString += "chime_vol=" + n8600msInfo.ChimeVolume.ToString() + "\r\n";
					// 遅延時間
					if (n8600msInfo.DelayTime == (float)0)
					{
						// A delay of exactly zero is written as "0" with no decimal part; the else
						// branch writes any other value with one decimal place.
						retString += "delay_time=0\r\n";
					}
					else
					{
						retString += "delay_time=" + n8600msInfo.DelayTime.ToString("F1") + "\r\n";
					}
					// PAGパターン機能
					switch (n8600msInfo.PagSettings)
					{
						case ConfigurationSoft.Systems.N8000.MS_PAG_SETTINGS.N8K_Standard:
							retString += "pag_settings=N8K\r\n";
							break;

						case ConfigurationSoft.Systems.N8000.MS_PAG_SETTINGS.SX_Standard:
						// Any value other than N8K_Standard, including unlisted values, is written
						// as SX.
						default:
							retString += "pag_settings=SX\r\n";
							break;
					}
					// コントロールIN ダイレクトONOFF
					retString += "cio_directinput=DISABLE\r\n";

					// コントロールパターンリストを作る
					List<int> cOutPatternNumbers = new List<int>();
					// The keys of CtrlPatterns are the only pattern numbers the zone and
					// control-out helpers will emit; references to any other pattern number are
					// skipped there.
					foreach (int key in n8600msInfo.CtrlPatterns.Keys)
					{
						cOutPatternNumbers.Add(key);
					}

					// キー情報
					foreach (KeySetting keySetting in n8600msInfo.KeySettings)
					{
						string mode1ParameterString = string.Empty;
						// A null event writes mode1=NONE and no value1 line.
						if (keySetting.KeyEventObject == null)
						{
							retString += "key" + keySetting.KeyIndex.ToString() + "_mode1=NONE\r\n";
						}
						else if (keySetting.KeyEventObject is KeyEventZone)
						{
							retString += "key" + keySetting.KeyIndex.ToString() + "_mode1=ZONE\r\n";
							mode1ParameterString = "key" + keySetting.KeyIndex.ToString() + "_value1=" +
								GetZoneKeyValueString(keySetting.KeyEventObject as KeyEventZone, cOutPatternNumbers) + "\r\n";
							// The ZONE, GBCAST, BGM and COUT value lines pass through
							// FormatParameterString, while the DIAL, FUNC, SPEEDDIAL and STATION
							// values are appended directly.
							retString += FormatParameterString(mode1ParameterString);
						}
						else if (keySetting.KeyEventObject is KeyEventDial)
						{
							retString += "key" + keySetting.KeyIndex.ToString() + "_mode1=DIAL\r\n";
							retString += "key" + keySetting.KeyIndex.ToString() + "_value1=";
							retString += GetDialKeyValueString(keySetting.KeyEventObject as KeyEventDial) + "\r\n";
						}
						else if (keySetting.KeyEventObject is KeyEventFunction)
						{
							// A function of type NONE writes neither mode1 nor value1 for this
							// key; an event whose type matches no branch does the same.
							if ((keySetting.KeyEventObject as KeyEventFunction).FunctionType != FunctionKeyEventDefinition.NONE)
							{
								FunctionKeyEventDefinition type = (keySetting.KeyEventObject as KeyEventFunction).FunctionType;
								// Zone-clear functions are written as ZONE keys whose value comes
								// from the radio's ZonePatterns rather than from the key event
								// itself.
								if (type == FunctionKeyEventDefinition.ZONECLEAR_N8K || type == FunctionKeyEventDefinition.ZONECLEAR_SX)
								{
									retString += "key" + keySetting.KeyIndex.ToString() + "_mode1=ZONE\r\n";
									mode1ParameterString = "key" + keySetting.KeyIndex.ToString() + "_value1=" +
										GetZoneAllClearFunctionKeyValueString(n8600msInfo.ZonePatterns, type) + "\r\n";
									retString += FormatParameterString(mode1ParameterString);
								}
								else
								{
									retString += "key" + keySetting.KeyIndex.ToString() + "_mode1=FUNC\r\n";
									retString += "key" + keySetting.KeyIndex.ToString() + "_value1=";
									retString += GetFunctionKeyValueString(keySetting.KeyEventObject as KeyEventFunction) + "\r\n";
								}
							}
						}
						else if (keySetting.KeyEventObject is KeyEventGBCast)
						{
							retString += "key" + keySetting.KeyIndex.ToString() + "_mode1=GBCAST\r\n";
							mode1ParameterString = "key" + keySetting.KeyIndex.ToString() + "_value1=" +
								GetGBCastKeyValueString(keySetting.KeyEventObject as KeyEventGBCast) + "\r\n";
							retString += FormatParameterString(mode1ParameterString);
						}
						else if (keySetting.KeyEventObject is KeyEventBGM)
						{
							retString += "key" + keySetting.KeyIndex.ToString() + "_mode1=BGM\r\n";
							mode1ParameterString = "key" + keySetting.KeyIndex.ToString() + "_value1=" +
								GetBGMKeyValueString(keySetting.KeyEventObject as KeyEventBGM) + "\r\n";
							retString += FormatParameterString(mode1ParameterString);
						}
						else if (keySetting.KeyEventObject is KeyEventCOut)
						{
							retString += "key" + keySetting.KeyIndex.ToString() + "_mode1=COUT\r\n";
							mode1ParameterString = "key" + keySetting.KeyIndex.ToString() + "_value1=" +
								GetCOutKeyValueString(keySetting.KeyEventObject as KeyEventCOut, cOutPatternNumbers) + "\r\n";
							retString += FormatParameterString(mode1ParameterString);
						}
						else if (keySetting.KeyEventObject is KeyEventSpeedDial)
						{
							retString += "key" + keySetting.KeyIndex.ToString() + "_mode1=SPEEDDIAL\r\n";
							retString += "key" + keySetting.KeyIndex.ToString() + "_value1=";
							retString += GetSpeedDialKeyValueString(keySetting.KeyEventObject as KeyEventSpeedDial) + "\r\n";
						}
						else if (keySetting.KeyEventObject is KeyEventStation)
						{
							retString += "key" + keySetting.KeyIndex.ToString() + "_mode1=STATION\r\n";
							retString += "key" + keySetting.KeyIndex.ToString() + "_value1=";
							retString += GetStationKeyValueString(keySetting.KeyEventObject as KeyEventStation) + "\r\n";
						}

						// mode2 is written for every key setting: NONE when there is no shift
						// event or its function is NONE, otherwise FUNC with the shift function's
						// name.
						if (keySetting.keyEventWithShift == null || keySetting.keyEventWithShift.FunctionType == FunctionKeyEventDefinition.NONE)
						{
							retString += "key" + keySetting.KeyIndex.ToString() + "_mode2=NONE\r\n";
						}
						else
						{
							retString += "key" + keySetting.KeyIndex.ToString() + "_mode2=FUNC\r\n";
							retString += "key" + keySetting.KeyIndex.ToString() + "_value2=";
							retString += GetFunctionKeyValueString(keySetting.keyEventWithShift) + "\r\n";
						}
					}
				}
			}
			catch (Exception ex)
			{
				WriteLog log = new WriteLog(ex);
			}
			return retString;
		}

		/// <summary>
		/// ゾーンキー用イベント情報を文字列に変換します。
		/// </summary>
		/// <param name="keyInfo">ゾーンキー用イベント情報</param>
		/// <param name="cOutPatternNumbers">発信登録のパターン番号一覧</param>
		/// <returns>変換後文字列</returns>
		public string GetZoneKeyValueString(KeyEventZone keyInfo, List<int> cOutPatternNumbers)
		{
			string retString = string.Empty;

			if (keyInfo == null)
			{
				return retString;
			}

			//---- ゾーン情報 ----
			//type-system-3byte
			byte type = (byte)(keyInfo.SystemType * 0x10);
			// The system type fills the upper nibble of the middle byte. For SystemType 1,
			// SystemID minus one is added to the lower nibble; other system types ignore SystemID.
			foreach (ZoneIdentifier zoneInfo in keyInfo.ZoneParameters)
			{
				//U16Bでを3byte分作成
				byte[] block = new byte[3];
				string blockString = string.Empty;

				// A pattern reference sets the high byte to 0x10 and puts pattern minus one in the
				// low byte; a plain zone leaves the high byte 0 and puts zone minus one there.
				// Example: zone 5 with SystemType 0 gives bytes 04,00,00 and the text "000004";
				// pattern 3 with SystemType 1 and SystemID 2 gives "101102".
				if (zoneInfo.PatternType > 0)
				{
					block[2] = 0x10;
					block[0] = (byte)(zoneInfo.PatternType - 1);
				}
				else
				{
					block[0] = (byte)(zoneInfo.Zone - 1);
				}
				block[1] = type;
				if (keyInfo.SystemType == 1)
				{
					if (zoneInfo.SystemID > 0)
					{
						block[1] += (byte)(zoneInfo.SystemID - 1);
					}
				}
				//↑ここまでで1U16Bを作る

				//3byteを作成する
				for (int i = 0; i < 3; i++)
				{
					// Prepending each byte's two hex digits reverses the array, so block[2] comes
					// first in the text.
					blockString = block[i].ToString("X2") + blockString;
				}
				retString += blockString;
			}

			//Control Out
			//ＴＶＴ用発信パターンの場合のみ、生成をする
			foreach (ContactIdentifier cOutInfo in keyInfo.COutParameters)
			{
				// Control-out entries are emitted only for pattern numbers found in
				// cOutPatternNumbers, with high byte 0x11; direct contacts (PatternType 0) are not
				// emitted here.
				if (cOutInfo.PatternType > 0 && cOutPatternNumbers.Contains(cOutInfo.PatternType))
				{
					//U16Bでを3byte分作成
					byte[] block = new byte[3];
					string blockString = string.Empty;

					block[2] = 0x11;
					block[1] = type;
					if (keyInfo.SystemType == 1)
					{
						if (cOutInfo.SystemID > 0)
						{
							block[1] += (byte)(cOutInfo.SystemID - 1);
						}
					}
					block[0] = (byte)(cOutInfo.PatternType - 1);

					//---- ３ｂｙｔｅ分を作成する ----
					for (int i = 0; i < 3; i++)
					{
						blockString = block[i].ToString("X2") + blockString;
					}
					retString += blockString;
				}
			}

			return retString;
		}

		/// <summary>
		/// テンキー用イベント情報を文字列に変換します。
		/// </summary>
		/// <param name="keyInfo">テンキー用イベント情報</param>
		/// <returns>変換後文字列</returns>
		public string GetDialKeyValueString(KeyEventDial keyInfo)
		{
			string retString = string.Empty;

			if (keyInfo == null)
			{
				return retString;
			}

			// Each dial definition maps to one character; a value not listed leaves the result
			// empty.
			switch (keyInfo.DialType)
			{
				case DialDefinition.NUM0:
					retString = "0";
					break;
				case DialDefinition.NUM1:
					retString = "1";
					break;
				case DialDefinition.NUM2:
					retString = "2";
					break;
				case DialDefinition.NUM3:
					retString = "3";
					break;
				case DialDefinition.NUM4:
					retString = "4";
					break;
				case DialDefinition.NUM5:
					retString = "5";
					break;
				case DialDefinition.NUM6:
					retString = "6";
					break;
				case DialDefinition.NUM7:
					retString = "7";
					break;
				case DialDefinition.NUM8:
					retString = "8";
					break;
				case DialDefinition.NUM9:
					retString = "9";
					break;
				case DialDefinition.ASTERISK:
					retString = "*";
					break;
				case DialDefinition.SHARP:
					retString = "#";
					break;
				case DialDefinition.C:
					retString = "C";
					break;
				case DialDefinition.P_TRANSMIT:
					retString = "P";
					break;
				case DialDefinition.P_RESPONSE:
					retString = "R";
					break;
				case DialDefinition.FUNCTION:
					retString = "F";
					break;
				case DialDefinition.HOLD:
					retString = "H";
					break;
				case DialDefinition.TRANSFER:
					retString = "T";
					break;
				case DialDefinition.REDIAL:
					retString = "D";
					break;
			}

			return retString;
		}

		/// <summary>
		/// ファンクションキー用イベント情報を文字列に変換します。
		/// </summary>
		/// <param name="keyInfo">ファンクションキー用イベント情報</param>
		/// <returns>変換後文字列</returns>
		public string GetFunctionKeyValueString(KeyEventFunction keyInfo)
		{
			string retString = string.Empty;

			if (keyInfo == null)
			{
				return retString;
			}

			// Any value not listed gives an empty string.
			switch (keyInfo.FunctionType)
			{
				case FunctionKeyEventDefinition.VOL_INC:
					retString = "VOL_INC";
					break;
				case FunctionKeyEventDefinition.VOL_DEC:
					retString = "VOL_DEC";
					break;
				case FunctionKeyEventDefinition.PTT:
					retString = "PTT";
					break;
				case FunctionKeyEventDefinition.SHIFT:
					retString = "SHIFT";
					break;
				case FunctionKeyEventDefinition.LEVEL_MONITOR:
					retString = "LEVEL_MONITOR";
					break;
				case FunctionKeyEventDefinition.PRIVACY:
					retString = "PRIVACY";
					break;
				case FunctionKeyEventDefinition.ZONECLEAR_N8K:
					retString = "ZONECLEAR_N8K";
					break;
				case FunctionKeyEventDefinition.ZONECLEAR_SX:
					retString = "ZONECLEAR_SX";
					break;
				default:
					break;
			}

			return retString;
		}

		/// <summary>
		/// ゾーンオールクリアファンクション用キー情報を文字列に変換します。
		/// </summary>
		/// <param name="zonePatterns">ゾーンパターン情報</param>
		/// <param name="type">ファンクション定義</param>
		/// <returns>変換後文字列</returns>
		public string GetZoneAllClearFunctionKeyValueString(SortedList<int, IZonePattern> zonePatterns, FunctionKeyEventDefinition type)
		{
			string retString = string.Empty;

			if (zonePatterns == null)
			{
				return retString;
			}

			//RM用
			if (type == FunctionKeyEventDefinition.ZONECLEAR_N8K ||
				type == FunctionKeyEventDefinition.ZONECLEAR_SX)
			{
				//---- ゾーンクリアパターンを探して、見つかったらブロック分作成する ----
				foreach (KeyValuePair<int, IZonePattern> pattern in zonePatterns)
				{
					if (pattern.Value != null && pattern.Value is ZoneClearPattern)
					{
						//U16Bでを3byte分作成
						byte[] block = new byte[3];
						block[2] = 0x10;
						// The pattern's key minus one goes in the low byte, under high byte 0x10.
						block[0] = (byte)(pattern.Key - 1);

						int loopNum = 0;
						// SX emits eight blocks whose middle byte runs from 0x10 to 0x17; N8K
						// emits one block with middle byte 0. Example: key 4 gives "100003" for
						// N8K, and "101003101103…101703" (48 hex digits) for SX.
						if (type == FunctionKeyEventDefinition.ZONECLEAR_SX)
						{
							loopNum = 8;
						}
						else
						{
							loopNum = 1;
						}

						//---- ３ｂｙｔｅ分を作成する ----
						for (int j = 0; j < loopNum; j++)
						{
							string blockString = string.Empty;

							if (type == FunctionKeyEventDefinition.ZONECLEAR_SX)
							{
								block[1] = (byte)(0x10 + j);
							}
							else
							{
								block[1] = 0x00;
							}

							for (int i = 0; i < 3; i++)
							{
								blockString = block[i].ToString("X2") + blockString;
							}
							retString += blockString;
						}

						break;
					}
				}
			}

			return retString;
		}

		/// <summary>
		/// 拡声ファンクションキー用イベント情報を文字列に変換します。
		/// </summary>
		/// <param name="keyInfo">拡声ファンクションキー用イベント情報</param>
		/// <returns>変換後文字列</returns>
		public string GetGBCastKeyValueString(KeyEventGBCast keyInfo)
		{
			string retString = string.Empty;

			if (keyInfo == null)
			{
				return retString;
			}

			//---- SX CinA parameters ----
			foreach (KeyValuePair<int, SX2000.CtrlFunction> ctrlFunction in keyInfo.CInParameters)
			{
				//U16Bで作成
				byte[] block = new byte[3];
				string blockString = string.Empty;
				// Entries are skipped when the key is 0 or below, or when the control value maps
				// to 0 or -1.
				if (ctrlFunction.Key > 0)
				{
					int ctrlIntValue = this.GetIntegerCInValue(ctrlFunction.Value);
					if (ctrlIntValue > 0)
					{
						block[2] = 0x01;
						// Key minus one fills the upper nibble of the middle byte and
						// (value−1)/256 its lower bits, while (value−1) mod 256 is the low byte.
						// Example: key 2 and value 300 give 299 = 1×256 + 43, so the bytes are
						// 0x2B, 0x11, 0x01 and the text is "01112B".
						block[1] = (byte)((ctrlFunction.Key - 1) * 16 + (ctrlIntValue - 1) / 256);
						block[0] = (byte)((ctrlIntValue - 1) & 0x00FF);

						//---- ３ｂｙｔｅ分を作成する ----
						for (int i = 0; i < 3; i++)
						{
							blockString = block[i].ToString("X2") + blockString;
						}
						retString += blockString;
					}
				}
			}

			return retString;
		}

		/// <summary>
		/// ＢＧＭファンクションキー用イベント情報を文字列に変換します。
		/// </summary>
		/// <param name="keyInfo">ＢＧＭファンクションキー用イベント情報</param>
		/// <returns>変換後文字列</returns>
		public string GetBGMKeyValueString(KeyEventBGM keyInfo)
		{
			string retString = string.Empty;

			if (keyInfo == null)
			{
				return retString;
			}

			//---- SX CinA parameters ----
			foreach (KeyValuePair<int, SX2000.CtrlFunction> ctrlFunction in keyInfo.CInParameters)
			{
				//U16Bで作成
				byte[] block = new byte[3];
				string blockString = string.Empty;
				// Same encoding and skipping rules as GetGBCastKeyValueString, with high byte
				// 0x01.
				if (ctrlFunction.Key > 0)
				{
					int ctrlIntValue = this.GetIntegerCInValue(ctrlFunction.Value);
					if (ctrlIntValue > 0)
					{
						block[2] = 0x01;
						block[1] = (byte)((ctrlFunction.Key - 1) * 16 + (ctrlIntValue - 1) / 256);
						block[0] = (byte)((ctrlIntValue - 1) & 0x00FF);

						//---- ３ｂｙｔｅ分を作成する ----
						for (int i = 0; i < 3; i++)
						{
							blockString = block[i].ToString("X2") + blockString;
						}
						retString += blockString;
					}
				}
			}

			return retString;
		}

		/// <summary>
		/// 発信域用イベント情報を文字列に変換します。
		/// </summary>
		/// <param name="keyInfo">発信域用イベント情報</param>
		/// <param name="cOutPatternNumbers">発信登録のパターン番号一覧</param>
		/// <returns>変換後文字列</returns>
		public string GetCOutKeyValueString(KeyEventCOut keyInfo, List<int> cOutPatternNumbers)
		{
			string retString = string.Empty;

			if (keyInfo == null)
			{
				return retString;
			}

			foreach (ContactIdentifier cOutInfo in keyInfo.COutParameters)
			{
				//U16Bで作成
				byte[] block = new byte[3];
				string blockString = string.Empty;

				// A direct contact needs SystemID above 0, PatternType 0 and Contact from 1 to
				// 1416. Its high byte is 0x01, and contact minus one spans the low byte and the
				// lower bits of the middle byte.
				if (cOutInfo.SystemID > 0 && cOutInfo.PatternType == 0 &&
					cOutInfo.Contact > 0 && cOutInfo.Contact <= 1416)
				{
					block[2] = 0x01;
					block[1] = (byte)((cOutInfo.Contact - 1) / 256);
					block[0] = (byte)((cOutInfo.Contact - 1) & 0x00FF);
				}
				else if (cOutInfo.PatternType > 0 && cOutInfo.PatternType <= 9 * 18 &&
					cOutPatternNumbers.Contains(cOutInfo.PatternType))
				{
					// A pattern reference needs PatternType from 1 to 162 (9 × 18) and must appear
					// in cOutPatternNumbers. Its high byte is 0x21 and pattern minus one is the
					// low byte.
					block[2] = 0x21;
					block[0] = (byte)(cOutInfo.PatternType - 1);
				}
				else
				{
					// Entries that meet neither rule are left out of the result.
					continue;
				}

				// SystemID minus one is added into the upper nibble of the middle byte. Example:
				// contact 1000 on SystemID 2 gives 999 = 3×256 + 0xE7, so the middle byte is 0x03
				// + 0x10 = 0x13 and the text is "0113E7".
				block[1] = (byte)(block[1] + ((cOutInfo.SystemID - 1) * 0x10));

				//---- ３ｂｙｔｅ分を作成する ----
				for (int i = 0; i < 3; i++)
				{
					blockString = block[i].ToString("X2") + blockString;
				}
				retString += blockString;
			}

			return retString;
		}

		/// <summary>
		/// 短縮人選用ファンクションキー用イベント情報を文字列に変換します。
		/// </summary>
		/// <param name="keyInfo">短縮人選用ファンクションキー用イベント情報</param>
		/// <returns>変換後文字列</returns>
		public string GetSpeedDialKeyValueString(KeyEventSpeedDial keyInfo)
		{
			if (keyInfo == null)
			{
				return string.Empty;
			}

			// Returns pattern number minus one as uppercase hex with at least two digits; pattern
			// 12 gives "0B".
			return (keyInfo.PatternNumber - 1).ToString("X2");
		}

		/// <summary>
		/// 直接受令ＹＸＡ用ファンクションキー用イベント情報を文字列に変換します。
		/// </summary>
		/// <param name="keyInfo">直接受令ＹＸＡ用ファンクションキー用イベント情報</param>
		/// <returns>変換後文字列</returns>
		public string GetStationKeyValueString(KeyEventStation keyInfo)
		{
			if (keyInfo == null)
			{
				return string.Empty;
			}

			// The station number string is returned unchanged.
			return keyInfo.StationNumberString;
		}

		/// <summary>
		/// SXコントロール機能情報を数値型に変換します。
		/// もし、変換できなければ-1を返します。
		/// </summary>
		/// <param name="ctrlFunction">SXコントロール機能情報</param>
		/// <returns>SXコントロール機能情報変換値</returns>
		private int GetIntegerCInValue(SX2000.CtrlFunction ctrlFunction)
		{
			int retInteger = -1;
			// Each model adds the channel to its own base offset plus a stride per ID: SM uses the
			// channel alone, AI starts at 8 with 16 per ID, AO at 136 with 8 per ID, and CICO at
			// 392 with 32 per ID. Example: AI with ID 2 and channel 3 gives 8 + 16 + 3 = 27, and
			// CICO with ID 1 and channel 1 gives 393. Any other model returns -1, which the
			// callers skip.
			if (ctrlFunction.Model == SX2000.MODEL.SM)
			{
				retInteger = ctrlFunction.Ch;
			}
			else if (ctrlFunction.Model == SX2000.MODEL.AI)
			{
				retInteger = 8 + (16 * (ctrlFunction.ID - 1)) + ctrlFunction.Ch;
			}
			else if (ctrlFunction.Model == SX2000.MODEL.AO)
			{
				retInteger = 136 + (8 * (ctrlFunction.ID - 1)) + ctrlFunction.Ch;
			}
			else if (ctrlFunction.Model == SX2000.MODEL.CICO)
			{
				retInteger = 392 + (32 * (ctrlFunction.ID - 1)) + ctrlFunction.Ch;
			}
			return retInteger;
		}
	}
}

/*
 * Builds one CRLF-ended line of the form sx<key>=<equipment number> for each SX200-IP unit that
 * has slot information. It walks the SX entries in ascending key order and skips disabled entries
 * and keys with no registered units. If either argument is null, it returns an empty string.
 */
using System.Collections.Generic;

namespace ConfigurationSoft.Systems.N8000
{
	/// <summary>拡張用Gateway設定コンバータです。</summary>
	public class ExtGatewaySettingConverter
	{
		/// <summary>
		/// 拡張用Gateway設定情報を文字列に変換します。
		/// </summary>
		/// <param name="sx200ipInfo">SX200-IP集合情報</param>
		/// <param name="sxInfo">SX情報</param>
		/// <returns>変換後文字列</returns>
		public string GetStringValue(ISX200IPManager sx200ipInfo, SortedList<int, SXInterface> sxInfo)
		{
			string retString = string.Empty;

			if (sx200ipInfo != null && sxInfo != null)
			{
				foreach (int key in sxInfo.Keys)
				{
					if (sxInfo[key].IsEnabled)
					{
						if (sx200ipInfo.GetRegistered(key) != null)
						{
							foreach (SX200IP sxip in sx200ipInfo.GetRegistered(key).Values)
							{
								if (sxip.SlotInfo != null)
								{
									// Key 2 with equipment number 5 gives the line "sx2=5".
									retString += "sx" + key.ToString() + "=" + sxip.EquipmentNumber.ToString() + "\r\n";
								}
							}
						}
					}
				}
			}

			return retString;
		}
	}
}

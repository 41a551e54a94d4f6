/*
 * Loads one equipment row from the configuration data set into the network settings control, fills
 * the control's labels from a language table, and checks user edits of IP addresses, subnet mask,
 * ports and stream spec before writing them into that row. Initialization picks the row and sets
 * the radio buttons, bit-rate selection and WAN checkbox while m_updateFlag is false, then binds
 * the view through UpdateAll. The Check methods write only values that pass their tests into
 * m_equipment, then rebind the view to the row.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using Dictionary;
using ExportPI8;

namespace ConfigurationSoft
{
	/// <summary>
	/// NetworkSettings
	/// </summary>
	public partial class NetworkSettings : UserControl {

		/// <summary>
		/// Initialize language
		/// </summary>
		public void InitLanguage(LanguageData lngData)
		{
			// A null language table leaves every label as it is.
			if(lngData != null)
			{
				// Each key in the table is looked up by its position in the list, and keys with no
				// case below are ignored.
				foreach (int index in lngData.LngList.GetKeyList())
				{
					switch (index)
					{
						case 6:
							checkBox.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;
						case 40004:
							tbIPAddress.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;
						case 40005:
							tbSubnet.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;
						case 40006:
							tbDefaultGW.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;
						case 40007:
							// One entry labels both the LAN and WAN TCP port fields; the UDP and
							// web server entries below do the same.
							tbTCPPort.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							tbWANTCPPort.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;
						case 40008:
							tbUDPPort.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							tbWANUDPPort.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;
						case 40009:
							tbWebServer.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							tbWANWebServer.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;
						case 40010:
							tbPagingPort.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;
						case 40011:
							tbWANIP.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;
						case 50101:
							grpPort.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;
						case 50102:
							grpNAPT.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;
						case 50103:
							tbNetID.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;
						case 50104:
							groupBox.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;
						case 50105:
							tbBitRate.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;
						case 50106:
							grpSpec.Header = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;
						case 50107:
							Spec1.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;
						case 50108:
							Spec2.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;
						case 50109:
							Spec3.Content = lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;
						case 50110:
							tbDetailSpec1.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;
						case 50111:
							tbDetailSpec2.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;
						case 50112:
							tbDetailSpec3.Text = (String)lngData.LngList.GetByIndex(lngData.LngList.IndexOfKey(index));
							break;
					}
				}
			}
		}

		/// <summary>
		/// Initialize originally settings. 
		/// </summary>
		/// <param name="id">Equipment Id.</param>
		public void Initialization(int id)
		{
			// Match the target Equipment with id
			LayoutRoot.IsEnabled = false;
			// The flag is cleared before any control changes, so SetFS and
			// BitRateSelect_SelectionChanged do not write to the row while the controls are set
			// from stored values. The layout is re-enabled only when a row is found.
			m_updateFlag = false;
            // Single quotes in the system name are doubled so the name fits inside the quoted
            // string of the DataTable filter expression. The row must match both the system name
            // and the id.
            var equipment = DB.Equipment.Select("system_name = '" + (SystemName ?? "").Replace("'", "''") + "' and id = " + id.ToString());

			// When no row matches, m_equipment becomes null and the layout stays disabled.
			if (equipment.Count() != 0)
			{
				m_equipment = equipment.ElementAt(0);
				// These unboxing casts need the fs column to hold a byte and len a short, which is
				// why SetFS writes (byte) and (short) values.
				var fs = (byte)m_equipment["fs"];
				var len = (short)m_equipment["len"];

				// The pair 8/32 selects Spec2 and 8/128 selects Spec3; every other pair, including
				// the 16/64 that SetFS writes for High, falls to Spec1. Checking a radio raises
				// Spec_Checked, and with the flag off SetFS only moves the bit-rate combo to its
				// last item.
				if (fs == 8 && len == 32)
				{
					Spec2.IsChecked = true;
				}
				else if (fs == 8 && len == 128)
				{
					Spec3.IsChecked = true;
				}
				else
				{
					Spec1.IsChecked = true;
				}

				// select item from BitrateSelect
				for (int i = 0; i < BitRateSelect.Items.Count; i++)
				{
					// The stored range is compared as text with each item's content, and the first
					// equal item is selected. If none matches, the last item chosen by SetFS stays
					// selected.
					var item = (ComboBoxItem)BitRateSelect.Items.GetItemAt(i);
					var content = item.Content.ToString();
					if (content == m_equipment["range"].ToString())
					{
						BitRateSelect.SelectedIndex = i;
						break;
					}
				}

				// The WAN checkbox starts checked when the WAN IP address or WAN web port differs
				// from the LAN value; TCP and UDP ports are not compared.
				if ((m_equipment["ip_address"].ToString() != m_equipment["wan_ip_addr"].ToString())
					|| ((int)m_equipment["webs_port"]          != (int)m_equipment["wan_webs_port"]))
				{
					checkBox.IsChecked = true;
				}
				else
				{
					checkBox.IsChecked = false;
				}

				// For this ex_type both the stream spec panel and the UDP start port box are
				// disabled. For the next type only the spec panel is disabled, and every other
				// type gets both enabled.
				if (m_equipment["ex_type"].ToString() == "N-8000DI")
				{
					stackSpec.IsEnabled = false;
					tbUDPStartPort.IsEnabled = false;
				}
				else if (m_equipment["ex_type"].ToString() == "SX-200IP")
				{
					stackSpec.IsEnabled = false;	// N-8000DI と同様にユーザによる設定を無効とする
					tbUDPStartPort.IsEnabled = true;
				}
				else
				{
					stackSpec.IsEnabled = true;
					tbUDPStartPort.IsEnabled = true;
				}
                // Writes are allowed again only after every control holds its stored value, so
                // later user changes reach the row.
                m_updateFlag = true;
                LayoutRoot.IsEnabled = true;

			}
			else
			{
				m_equipment = null;
			}
			// Runs whether or not a row was found, binding the view to the row or to null.
			UpdateAll();
		}

		/// <summary>
		/// update dialog for the input value 
		/// </summary>
		private void UpdateAll()
		{
			var net = new Equipment();
			//両者がBindingすることで値の入力時にUPDATE文 

			m_eqBindSource = new NetworkSettingsBindSource(m_equipment);

			// A new bind source over the row becomes the DataContext each time. Each Check method
			// calls this after its writes, so the view is rebound to the row's current values.
			DataContext = m_eqBindSource;
		}

		/// <summary>
		/// IPアドレスのチェック
		/// </summary>
		/// <param name="objName"></param> 
		/// <param name="ipAddress"></param> 
		private void CheckIPAddress(String objName,String ipAddress)
		{
			// 2010/12/03 ADD - IPアドレスの Gateway を手動で削除したにも関わらず無視する不具合の修正
			if (objName.ToUpper() == "TBGWINPUT"){
				if (ipAddress == "0.0.0.0"){
					m_equipment["gateway"] = ipAddress;
					UpdateAll();
					return;
				}
			}

			var cf = new N8000.CommonFunctions();
			
			// Classification uses the subnet already stored in the row, not any unsaved text in
			// the subnet box.
			N8000.KindOfIPAddr kindIp = cf.CheckIPAddress(ipAddress, m_equipment["subnet"].ToString());
			switch (kindIp)
			{
				case N8000.KindOfIPAddr.IPv4Global:
					// 2013/10/28 : NAPT機能利用を考慮する 
					if (ipAddress != "0.0.1.1" && ipAddress != "127.1.1.1")
					{
						switch (objName.ToUpper())
						{

							case "TBIPADDRINPUT":
								m_equipment["ip_address"] = ipAddress;
								// While the WAN checkbox is unchecked (false, not null), a new LAN
								// address is mirrored into wan_ip_addr.
								if (checkBox.IsChecked == false)
								{
									m_equipment["wan_ip_addr"] = ipAddress;
								}
								break;
							case "TBGWINPUT":
								m_equipment["gateway"] = ipAddress;
								break;
							case "TBWANIPADDRINPUT":
								m_equipment["wan_ip_addr"] = ipAddress;
								break;
						}
					}
					UpdateAll();
					break;
				// Any other IPv4 kind or an invalid string writes nothing and rebinds.
				case N8000.KindOfIPAddr.IPv4Network:
				case N8000.KindOfIPAddr.IPv4LoopBack:
				case N8000.KindOfIPAddr.IPv4BroadCast:
				case N8000.KindOfIPAddr.IPv4MultiCast:
				case N8000.KindOfIPAddr.IPv4ClassE:
				case N8000.KindOfIPAddr.Invalid:
					UpdateAll();
					break;
				// IPv6 kinds neither write nor rebind.
				case N8000.KindOfIPAddr.IPv6Global:
				case N8000.KindOfIPAddr.IPv6LinkLocal:
				case N8000.KindOfIPAddr.IPv6LoopBack:
				case N8000.KindOfIPAddr.IPv6AnyCast:
				case N8000.KindOfIPAddr.IPv6MultiCast:
					break;
			}
		}

		/// <summary>
		/// Subnetマスク
		/// </summary>
		/// <param name="subnetMask"></param>
		private void CheckSubnetMask(String subnetMask)
		{
			var cf = new N8000.CommonFunctions();
			String resultVal = cf.CheckSubnetMask(subnetMask);
			// An empty result leaves the stored subnet unchanged; the view is rebound either way.
			if (resultVal != "")
			{
				m_equipment["subnet"] = resultVal;
			}
			UpdateAll();
		}

		/// <summary>
		/// ポート番号の入力チェック
		/// </summary>
		/// <param name="objName"></param> 
		/// <param name="value"></param>
		private void CheckPortNo(String objName, String value)
		{
			int portNo = 0;
			// Text that does not parse as an int writes nothing but still rebinds.
			if (int.TryParse(value, out portNo))
			{
				switch (objName.ToUpper())
				{
					case "TBWEBPORT":
						// Web ports 1 to 65535 are accepted. While the checkbox is unchecked, each
						// accepted LAN port is mirrored into its WAN column.
						if (0 < portNo && portNo < 65536)
						{
							m_equipment["webs_port"] = portNo;
							if (checkBox.IsChecked == false){
								m_equipment["wan_webs_port"] = portNo;
							}
						}
						break;
					case "TBTCPSTARTPORT":
						// TCP start ports stop at 65532, so 65533 is rejected.
						if (0 < portNo && portNo < 65533)
						{
							m_equipment["tcp_port"] = portNo;
							if (checkBox.IsChecked == false){
								m_equipment["wan_tcp_port"] = portNo;
							}
						}
						break;
					case "TBUDPSTARTPORT":
						// Accepted UDP start ports are 1 to 14980, 15001 to 15018 and 15020 to
						// 65516. For example, 14990 and 15019 are rejected and 15010 is accepted.
						if ((0 < portNo && portNo < 14981)
							|| (15000 < portNo && portNo < 15019)
							|| (15019 < portNo && portNo < 65517))
						{
							m_equipment["udp_port"] = portNo;
							if (checkBox.IsChecked == false)
							{
								m_equipment["wan_udp_port"] = portNo;
							}
						}
						break;
					// WAN fields accept the same ranges as their LAN fields but are never copied
					// back to LAN.
					case "TBWANWEBPORT":
						if (0 < portNo && portNo < 65536)
						{
							m_equipment["wan_webs_port"] = portNo;
						}
						break;
					case "TBWANTCPSTARTPORT":
						if (0 < portNo && portNo < 65533)
						{
							m_equipment["wan_tcp_port"] = portNo;
						}
						break;
					case "TBWANUDPSTARTPORT":
						if ((0 < portNo && portNo < 14981)
							|| (15000 < portNo && portNo < 15019)
							|| (15019 < portNo && portNo < 65517))
						{
							m_equipment["wan_udp_port"] = portNo;
						}
						break;
				}

			}
			UpdateAll();
		}

		/// <summary>
		/// Set fs and len  
		/// </summary>
		/// <param name="fsSelection"></param>
		private void SetFS(StreamSpec fsSelection)
		{
			// During Initialization the flag is false, so only the bit-rate combo moves to its
			// last item and the row is untouched.
			if (m_updateFlag)
			{
				// The range is taken from the m_rangeList row for the chosen spec at the current
				// combo index. For example, index 2 gives "390" for High, "294" for Middle and
				// "148.5" for Low.
				var rangeIndex = BitRateSelect.SelectedIndex;
				// An index of -1 (no selection) or one past the item count skips the range update,
				// but fs and len are still written.
				if (BitRateSelect.Items.Count > rangeIndex && rangeIndex >= 0)
				{
					switch (fsSelection)
					{
						case StreamSpec.High:
							m_equipment["range"] = m_rangeList[0, rangeIndex];
							break;
						case StreamSpec.Middle:
							m_equipment["range"] = m_rangeList[1, rangeIndex];
							break;
						case StreamSpec.Low:
							m_equipment["range"] = m_rangeList[2, rangeIndex];
							break;
					}
				}

				switch (fsSelection)
				{
					case StreamSpec.High:
						// These fs/len pairs are the ones Initialization reads back to pick the
						// radio button.
						m_equipment["fs"] = (byte)16;
						m_equipment["len"] = (short)64;
						break;
					case StreamSpec.Middle:
						m_equipment["fs"] = (byte)8;
						m_equipment["len"] = (short)32;
						break;
					case StreamSpec.Low:
						m_equipment["fs"] = (byte)8;
						m_equipment["len"] = (short)128;
						break;
				}
			}
			else
			{
				BitRateSelect.SelectedIndex = BitRateSelect.Items.Count - 1;
			}
		}
	}
}

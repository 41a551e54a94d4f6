/*
 * Converts address strings and IHostInfo into IPAddress and IPEndPoint. ToIPAddress returns null
 * for unparsable text, and ToIPEndPoint then throws, because IPEndPoint rejects a null address.
 */
using System.Net;
using MELDARIA.CommonLib.Net.Interface;

namespace MELDARIA.CommonLib.Net
{
	public static class ExtensionMethods
	{
		public static IPAddress ToIPAddress(this string ipAddress)
		{
			IPAddress address;
			if (!IPAddress.TryParse(ipAddress, out address))
			{
				return null;
			}
			return address;
		}

		public static IPEndPoint ToIPEndPoint(this IHostInfo host)
		{
			IPAddress address = host.GetIPAddress().ToIPAddress();
			int port = host.GetPort();
			IPEndPoint ep = new IPEndPoint(address, port);
			return ep;
		}
	}
}

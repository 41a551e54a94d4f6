using System.Net;
using MELDARIA.CommonLib.Net.Interface;

namespace MELDARIA.CommonLib.Net
{
	/// <summary>
	/// ホストのアドレスとポートの保持クラス
	/// </summary>
	public class HostInfo : IHostInfo
	{
		/// <summary>
		/// Zero by default, so port 0 is accepted while negatives are rejected.
		/// </summary>
		private int minPort;
		private int maxPort = 65535;

		/// <summary>
		/// 格納するIPアドレス
		/// </summary>
		private string _ipAddress;
		/// <summary>
		/// 格納するポート
		/// </summary>
		private int _port;

		/// <summary>
		///　コンストラクタ
		/// </summary>
		public HostInfo()
		{
			// -1 and null mark "not set", distinguishable from any accepted port or address.
			_ipAddress = null;
			_port = -1;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="ipAddress"></param>
		/// <param name="port"></param>
		public HostInfo(string ipAddress, int port)
		{
			SetIPAddress(ipAddress);
			SetPort(port);
		}

		/// <summary>
		/// 設定しているIPアドレスを返却する
		/// </summary>
		/// <returns></returns>
		public string GetIPAddress()
		{
			return _ipAddress;
		}

		/// <summary>
		/// 設定しているポート番号を返却する
		/// </summary>
		/// <returns></returns>
		public int GetPort()
		{
			return _port;
		}

		/// <summary>
		/// IPアドレスの登録処理
		/// </summary>
		/// <param name="ipAddress"></param>
		protected void SetIPAddress(string ipAddress)
		{
			// Invalid or null input is silently ignored, keeping the previous value; from the
			// two-argument constructor that leaves the address null.
			if (ipAddress == null)
			{
				return;
			}

			IPAddress address;
			if (IPAddress.TryParse(ipAddress ,out address))
			{
				// Stores the original text, not the parsed form, so callers see exactly what they
				// passed.
				_ipAddress = ipAddress;
			}
		}
		/// <summary>
		/// ポート番号の登録処理
		/// </summary>
		/// <param name="port"></param>
		protected void SetPort(int port)
		{
			// Out-of-range ports are dropped silently; the constructor then leaves the port at 0
			// rather than -1.
			if (port < minPort || port > maxPort)
			{
				return;
			}

			_port = port;
		}
	}
}

using MELDARIA.CommonLib.Net.Interface;

namespace MELDARIA.CommonLib.Net
{
	/// <summary>
	/// Tcpの作成を管理するクラス
	/// </summary>
	public class TcpCreator : ITcpCreator
	{
		private int _defaultClientWorkerSize;

		/// <summary>
		/// This size is used only by the parameterless GetTcpClient overload.
		/// </summary>
		public TcpCreator(int defaultClientWorkerSize)
		{
			_defaultClientWorkerSize = defaultClientWorkerSize;
		}

		/// <summary>
		/// Tcpクライアントの作成
		/// </summary>
		/// <returns></returns>
		public ITcpClientResponsibility GetTcpClient()
		{
			return new TcpClientController(_defaultClientWorkerSize);
		}

		/// <summary>
		/// Tcpクライアントの作成
		/// (Listen IDの個数指定の拡張メソッド)
		/// </summary>
		/// <returns></returns>
		public ITcpClientResponsibility GetTcpClient(int workerSize)
		{
			return new TcpClientController(workerSize);
		}

		/// <summary>
		/// Tcpサーバの作成
		/// </summary>
		/// <returns></returns>
		public ITcpServerResponsibility GetTcpServer()
		{
			// Each call makes a new server with its own single worker; nothing is shared between
			// servers.
			return new TcpServerController();
		}
	}
}

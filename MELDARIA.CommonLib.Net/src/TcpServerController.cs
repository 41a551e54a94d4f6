/*
 * Presents a TCP server built from a pool of TcpWorker objects, which the constructor sizes at
 * one. Each operation picks a worker: first one whose first host equals the target, otherwise an
 * idle worker with no host. When neither exists, the call returns without doing anything. The
 * controller registers itself as a callback on every worker and passes each exception and event on
 * to its own listeners. Disconnect, Close and the socket option calls go to the workers in
 * collection order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Sockets;
using MELDARIA.CommonLib.Net.Interface;

namespace MELDARIA.CommonLib.Net
{
	public class TcpServerController : ITcpServerResponsibility, ISubject, ISocketOption, ITcpCallback
	{
		private delegate void TcpExceptionDelegate(IHostInfo host, Exception e);
		private delegate void TcpNotifyEventDelegate(IHostInfo host, TcpCallbackType type, object data);

		/// <summary>
		/// Only the constructor adds workers, so the pool size is fixed once construction is done.
		/// </summary>
		private ObservableCollection<TcpWorker> _tcpWorkerCollection = new ObservableCollection<TcpWorker>();

		#region コールバック登録
		//コールバック用のコレクション
		private ObservableCollection<ITcpCallback> _iTcpCallbackCollection = new ObservableCollection<ITcpCallback>();
		#endregion コールバック登録

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public TcpServerController()
		{
			// Only one worker is created, so once it holds a host or leaves Idle, later Listen
			// calls and Sends to other hosts find no worker and return.
			CreateTcpWorker(1);
		}

		#region private

		/// <summary>
		/// 生成する数だけTcpWorkを生成する
		/// </summary>
		/// <param name="workerSize"></param>
		private void CreateTcpWorker(int workerSize)
		{
			for (int i = 0; i < workerSize; i++)
			{
				TcpWorker worker = new TcpWorker();
				// Registering this controller with each worker routes every worker exception and
				// event to TcpException or TcpNotifyEvent below.
				worker.RegisterCallback(this);
				_tcpWorkerCollection.Add(worker);
			}
		}

		/// <summary>
		/// 同じ接続先を保持しているTcpWorkerを返却する
		/// </summary>
		/// <param name="host">接続先</param>
		/// <returns></returns>
		private TcpWorker GetTcpWorker_HavingSameHost(IHostInfo host)
		{
			if (host == null)
			{
				return null;
			}

			foreach (TcpWorker worker in _tcpWorkerCollection)
			{
				// Only the worker's first host is compared, using host.Equals, so matching depends
				// on how the host type defines equality.
				if (worker.GetHostInfo().Count > 0 && host.Equals(worker.GetHostInfo()[0]))
				{
					return worker;
				}
			}
			return null;
		}

		/// <summary>
		/// 接続先を保持していない待機状態のTcpWorkerを返却する
		/// </summary>
		/// <returns></returns>
		private TcpWorker GetTcpWorker_HavingNoHost_IdleState()
		{
			foreach (TcpWorker worker in _tcpWorkerCollection)
			{
				// A worker qualifies only if its host list is empty and it is Idle; the first
				// match in collection order is used.
				if (worker.GetHostInfo().Count <= 0 && worker.ProcessState == TcpWorkerState.Idle)
				{
					return worker;
				}
			}
			return null;
		}

		#endregion private

		#region デストラクタ
		/// <summary>
		/// デストラクタ
		/// </summary>
		~TcpServerController()
		{
			// When the finalizer runs, it detaches this controller from each of its workers.
			foreach (TcpWorker worker in _tcpWorkerCollection)
			{
				worker.ReleaseCallback(this);
			}
		}
		#endregion デストラクタ

		#region ITcpServerResponsibility メンバ

		/// <summary>
		/// 受信待受状態の確立
		/// TcpWorkerが穴の開いた番号で返却しない為、
		/// ここで受信待受の作成を行う
		/// </summary>
		/// <param name="port">受信を受け付けるポート</param>
		public void Listen(int port)
		{
			// With no free worker the request is dropped, with no callback and no error.
			TcpWorker worker = GetTcpWorker_HavingNoHost_IdleState();
			if (worker == null)
			{
				return;
			}
			worker.Listen(port);
		}

		/// <summary>
		/// コネクション確立要求
		/// </summary>
		/// <param name="host">接続先</param>
		/// <param name="data">送信するバイト列</param>
		public void Send(IHostInfo host, byte[] data)
		{
			// An existing connection to the same host is reused before an idle worker is taken for
			// a new one.
			TcpWorker worker = GetTcpWorker_HavingSameHost(host);
			if (worker != null)
			{
				worker.Send(host, data);
				return;
			}

			worker = GetTcpWorker_HavingNoHost_IdleState();
			if (worker == null)
			{
				return;
			}
			worker.Send(host, data);
		}

		/// <summary>
		/// タイムアウト期間の設定
		/// </summary>
		/// <param name="host">コネクションの識別番号</param>
		/// <param name="timeout">設定するパケット受信タイムアウト期間</param>
		public void SetTimeout(IHostInfo host, int timeout)
		{
			// A timeout of 0 is accepted; only a null host or a negative value is dropped.
			if ((host == null) || (timeout < 0))
			{	//入力不正
				return;
			}

			TcpWorker worker = GetTcpWorker_HavingSameHost(host);
			if (worker != null)
			{
				worker.SetTimeout(host, timeout);
				return;
			}
			//設定先のTcpWokerが無い場合は待機状態のTcpWorkerにて設定
			worker = GetTcpWorker_HavingNoHost_IdleState();
			if (worker == null)
			{
				return;
			}
			worker.SetTimeout(host, timeout);
		}

		/// <summary>
		/// コネクション切断要求
		/// </summary>
		/// <param name="host"></param>
		public void Disconnect(IHostInfo host)
		{
			foreach (TcpWorker worker in _tcpWorkerCollection)
			{
				// Sent to every worker without checking which one holds the host.
				worker.Disconnect(host);
			}
		}

		/// <summary>
		/// サーバーの終了
		/// </summary>
		public void Close()
		{
			foreach (TcpWorker worker in _tcpWorkerCollection)
			{
				worker.Close();
			}
		}

		/// <summary>
		/// コネクション確立中の相手先情報を返却する
		/// </summary>
		/// <returns></returns>
		public ObservableCollection<IHostInfo> GetHostInfo()
		{
			// A new collection is built on each call, so changing it does not affect the workers.
			ObservableCollection<IHostInfo> hosts = new ObservableCollection<IHostInfo>();
			foreach (TcpWorker worker in _tcpWorkerCollection)
			{
				foreach (IHostInfo host in worker.GetHostInfo())
				{
					hosts.Add(host);
				}
			}
			return hosts;
		}
		#endregion

		#region ISubject メンバ
		/// <summary>
		/// Observerパターンによる登録処理を実施する
		/// </summary>
		/// <param name="obj"></param>
		public void RegisterCallback(object obj)
		{
			// Anything that is not an ITcpCallback becomes null here and is ignored.
			obj = obj as ITcpCallback;
			if (obj == null)
			{
				return;
			}
			ITcpCallback callback = (ITcpCallback)obj;
			// The lock keeps additions from racing with the snapshots taken in the notify handlers
			// below.
			lock (_iTcpCallbackCollection)
			{
				if (_iTcpCallbackCollection.Contains(callback))
				{
					return;
				}
				_iTcpCallbackCollection.Add(callback);
			}
		}
		/// <summary>
		/// Observerパターンによる解除処理を実施する
		/// </summary>
		/// <param name="obj"></param>
		public void ReleaseCallback(object obj)
		{
			obj = obj as ITcpCallback;
			if (obj == null)
			{
				return;
			}
			ITcpCallback callback = (ITcpCallback)obj;
			lock (_iTcpCallbackCollection)
			{
				// Releasing a listener that is not registered does nothing.
				if (!_iTcpCallbackCollection.Contains(callback))
				{
					return;
				}
				_iTcpCallbackCollection.Remove(callback);
			}
		}
		#endregion

		#region ISocketOption メンバ
		/// <summary>
		/// ソケットオプション値の取得
		/// </summary>
		/// <param name="host">コネクションデータベースの識別情報</param>
		/// <param name="level">取得するオプション値のレベル</param>
		/// <param name="name">取得するオプション値の種類</param>
		/// <param name="value">取得したオプション値</param>
		/// <returns></returns>
		public bool GetOption(IHostInfo host, SocketOptionLevel level, SocketOptionName name, ref object value)
		{
			foreach (TcpWorker worker in _tcpWorkerCollection)
			{
				// The first worker that returns true ends the search; false means that no worker
				// returned true for this host.
				if (worker.GetOption(host, level, name, ref value))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// ソケットオプション値の設定
		/// </summary>
		/// <param name="host">コネクションデータベースの識別情報</param>
		/// <param name="level">設定するオプション値のレベル</param>
		/// <param name="name">設定するオプション値の種類</param>
		/// <param name="value">設定するオプション値</param>
		/// <returns></returns>
		public bool SetOption(IHostInfo host, SocketOptionLevel level, SocketOptionName name, object value)
		{
			foreach (TcpWorker worker in _tcpWorkerCollection)
			{
				// Stops at the first worker that returns true; later workers are not asked.
				if (worker.SetOption(host, level, name, value))
				{
					return true;
				}
			}

			return false;
		}
		#endregion

		#region ITcpCallback メンバ

		/// <summary>
		/// 例外発生時のコールバック実装
		/// </summary>
		/// <param name="host">対象</param>
		/// <param name="e">例外発生時のオブジェクト</param>
		public void TcpException(IHostInfo host, Exception e)
		{
			// Worker exceptions arrive here because the controller registered itself with each
			// worker.
			TcpExceptionHandler(host, e);
		}

		/// <summary>
		/// 例外発生時のコールバック実行
		/// </summary>
		/// <param name="host">対象</param>
		/// <param name="e">例外発生時のオブジェクト</param>
		private void TcpExceptionHandler(IHostInfo host, Exception e)
		{
			// Iterates a snapshot, so a listener may register or release inside its callback.
			ITcpCallback[] callbacks;
			lock (_iTcpCallbackCollection)
			{
				callbacks = _iTcpCallbackCollection.ToArray();
			}
			foreach (ITcpCallback callback in callbacks)
			{
				callback.TcpException(host, e);
			}
		}


		/// <summary>
		/// プロトコルのイベント発生時のコールバック
		/// </summary>
		/// <param name="host">対象</param>
		/// <param name="type">イベントの種類</param>
		/// <param name="data">イベント発生時の引数</param>
		public void TcpNotifyEvent(IHostInfo host, TcpCallbackType type, object data)
		{
			TcpNotifyEventHandler(host, type, data);
		}

		/// <summary>
		/// プロトコルのイベント発生時のコールバック実行
		/// </summary>
		/// <param name="host">対象</param>
		/// <param name="type">イベントの種類</param>
		/// <param name="data">イベント発生時の引数</param>
		private void TcpNotifyEventHandler(IHostInfo host, TcpCallbackType type, object data)
		{
			ITcpCallback[] callbacks;
			// The list is copied under the lock and listeners are called outside it, so a slow
			// listener does not hold the lock.
			lock (_iTcpCallbackCollection)
			{
				callbacks = _iTcpCallbackCollection.ToArray();
			}
			foreach (ITcpCallback callback in callbacks)
			{
				callback.TcpNotifyEvent(host, type, data);
			}
		}
		#endregion
	}
}

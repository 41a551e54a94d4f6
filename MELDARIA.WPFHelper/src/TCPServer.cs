/*
 * Accepts TCP connections on one or more ports and hands each new connection to the handler
 * registered for its port. Each connection arrives wrapped in a TCPAsyncClient that shares this
 * server's dispatcher and close handler. BeginAccept records the handler, binds, listens and posts
 * the first accept. OnAccept finishes the accept, posts the next one and queues the handler on the
 * dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Windows.Threading;
using System.Windows;

#pragma warning disable 1591
namespace MELDARIA.WPFHelper
{
    /// <summary>
    /// 非同期式TCP通信サーバクラス
    /// </summary>
    public class TCPServer
    {
        #region Fields

        /// <summary>
        /// クライアント通信切断時に呼ばれるメソッド
        /// </summary>
        private Action<TCPAsyncClient> m_dlgClientClosed;

        /// <summary>
        /// The map goes from listening port to accept handler. Registering the same port again
        /// replaces the stored handler.
        /// </summary>
        private Dictionary<int, Action<TCPAsyncClient>> m_dicProcessAccept = new Dictionary<int, Action<TCPAsyncClient>>();

        /// <summary>
        /// イベント処理コールバック用Dispatcher
        /// </summary>
        private Dispatcher m_dspCallback = null;
        #endregion

        #region Constructors

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dlgClientClosed">クライアント通信切断時に呼ばれるメソッド</param>
        public TCPServer(Action<TCPAsyncClient> dlgClientClosed)
        {
            try
            {
                // Handlers for accepted clients run on the dispatcher of the thread that
                // constructs the server.
                m_dspCallback = Dispatcher.CurrentDispatcher;
                m_dlgClientClosed = dlgClientClosed;
            }
            catch (Exception e)
            {
                LoggingHelper.ErrorLog(e);
                throw e;
            }
        }
        #endregion

        #region Private Method

        /// <summary>
        /// クライアントがサーバに接続した時に実行されるコールバックメソッド
        /// </summary>
        /// <param name="ar">非同期イベント識別ハンドル</param>
        private void OnAccept(IAsyncResult ar)
        {
            try
            {
                Socket sock = ar.AsyncState as Socket;
                Socket sockNew = sock.EndAccept(ar);

                // The next accept is posted before the new client is handled, so further clients
                // can connect. An exception thrown before this line ends accepting on that port.
                sock.BeginAccept(new AsyncCallback(OnAccept), sock);
                // The accepted socket's local port equals the listening port, which selects the
                // handler. For example, a client accepted on port 5000 goes to the handler
                // registered for 5000.
                IPEndPoint ep = sockNew.LocalEndPoint as IPEndPoint;
                if (ep != null)
                {
                    m_dspCallback.BeginInvoke(DispatcherPriority.Normal, m_dicProcessAccept[ep.Port], new TCPAsyncClient(m_dspCallback, sockNew, m_dlgClientClosed));
                }
            }
            catch (Exception e)
            {
                LoggingHelper.ErrorLog(e);
            }
        }
        #endregion

        #region Public Method

        /// <summary>
        /// 非同期でクライアントの接続待ち受けを開始する
        /// </summary>
        /// <param name="nListenPort">待ち受けポート番号</param>
        /// <param name="dlgProcessAccept">クライアント接続時処理メソッドのアドレス</param>
        /// <returns>非同期操作に関する情報を含む System.IAsyncResult オブジェクト</returns>
        public IAsyncResult BeginAccept(int nListenPort, Action<TCPAsyncClient> dlgProcessAccept)
        {
            m_dicProcessAccept[nListenPort] = dlgProcessAccept;

            Socket sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // IPAddress.Any accepts connections on every IPv4 interface of the machine.
            sock.Bind(new IPEndPoint(IPAddress.Any, nListenPort));
            // The backlog is 1, so at most one connection waits in the queue while an accept is
            // pending.
            sock.Listen(1);

            // The listening socket is not stored anywhere; it is reachable only through the accept
            // callbacks.
            return sock.BeginAccept(new AsyncCallback(OnAccept), sock);
        }
        #endregion
    }
}
#pragma warning restore 1591

/*
 * Wraps one TCP socket with asynchronous connect, receive, send and close. Every completion is
 * queued to a Dispatcher, so the handlers run on that dispatcher's thread rather than on I/O
 * threads. An instance is either created empty and started with BeginConnect, or wrapped around an
 * already accepted socket, as TCPServer does. BeginReceive starts a loop in which each completion
 * copies the received bytes, posts the next read on the same buffer and queues ProcessReceive.
 * m_sock holds the current socket. Callbacks compare their own socket against it, so only the
 * current socket goes through Close and raises ProcessClose, while older sockets are just closed.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Threading;
using System.Windows;

#pragma warning disable 1591
namespace MELDARIA.WPFHelper
{
    /// <summary>
    /// 非同期式TCP通信クライアントクラス
    /// </summary>
    public class TCPAsyncClient : IDisposable
    {
        #region Fields
        /// <summary>
        /// クライアントソケット
        /// </summary>
        private Socket m_sock = null;

        /// <summary>
        /// イベント処理コールバック用Dispatcher
        /// </summary>
        private Dispatcher m_dspCallback = null;

        /// <summary>
        /// Disposedフラグ
        /// </summary>
        private bool m_bDisposed = false;
        #endregion

        #region Constructors

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dlgProcessClose">クライアント通信切断イベント処理メソッドのアドレス</param>
        /// <remarks>
        /// 送受信するソケットを指定しないコンストラクタ。パッシブオープン時に使われる
        /// </remarks>
        public TCPAsyncClient(Action<TCPAsyncClient> dlgProcessClose)
        {
            try
            {
                // This takes the dispatcher of the constructing thread, creating one if that
                // thread has none. Construct on the thread that should run the handlers.
                m_dspCallback = Dispatcher.CurrentDispatcher;
                ProcessClose = dlgProcessClose;
            }
            catch (Exception e)
            {
                LoggingHelper.ErrorLog(e);
                throw e;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="dspCallback">イベント処理コールバック用Dispatcher</param>
        /// <param name="sock">送受信に使用するソケット</param>
        /// <param name="dlgProcessClose">クライアント通信切断イベント処理メソッドのアドレス</param>
        public TCPAsyncClient(Dispatcher dspCallback, Socket sock, Action<TCPAsyncClient> dlgProcessClose)
        {
            try
            {
                m_dspCallback = dspCallback;
                // An accepted socket is already connected, so BeginReceive and BeginSend can be
                // called without BeginConnect.
                m_sock = sock;
                ProcessClose = dlgProcessClose;
            }
            catch (Exception e)
            {
                LoggingHelper.ErrorLog(e);
                throw e;
            }
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~TCPAsyncClient()
        {
            // The finalizer reuses Dispose, so an instance that was never disposed still has its
            // socket closed.
            Dispose();
        }

        /// <summary>
        /// オブジェクト破棄処理
        /// </summary>
        public void Dispose()
        {
            if (m_bDisposed == false)
            {
                // The flag is set first, which turns any repeated call into a no-op.
                m_bDisposed = true;

                if (m_sock != null)
                {
                    Close();
                }

                GC.SuppressFinalize(this);
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// 通信状態
        /// </summary>
        public bool Connected
        {
            get
            {
                // Socket.Connected reflects the outcome of the last operation, not a live check of
                // the link.
                return ((m_sock != null) && (m_sock.Connected == true));
            }
        }

        /// <summary>
        /// クライアント通信接続後処理メソッドのアドレス取得／設定処理
        /// </summary>
        public Action<TCPAsyncClient, bool> ProcessConnect { get; private set; }

        /// <summary>
        /// クライアント受信処理メソッドのアドレス取得／設定処理
        /// </summary>
        public Action<TCPAsyncClient, byte[]> ProcessReceive { get; private set; }

        /// <summary>
        /// クライアント送信処理メソッドのアドレス取得／設定処理
        /// </summary>
        public Action<TCPAsyncClient> ProcessSend { get; private set; }

        /// <summary>
        /// クライアント通信切断後処理メソッドのアドレス取得／設定処理
        /// </summary>
        public Action<TCPAsyncClient> ProcessClose { get; private set; }
        #endregion

        #region Private Method

        /// <summary>
        /// 非同期接続完了時に実行されるコールバックメソッド
        /// </summary>
        /// <param name="ar">非同期メッセージの関連性をチェックするオブジェクト</param>
        protected void OnConnect(IAsyncResult ar)
        {
            TCPAsyncClient client = this;

            Socket sock = null;
            bool bConnectResult = false;
            try
            {
                sock = ar.AsyncState as Socket;
                // EndConnect is called only when the socket already reports itself connected. Any
                // other state, or an exception, counts as a failed connect.
                if (sock.Connected == true)
                {
                    sock.EndConnect(ar);
                    bConnectResult = true;
                }
            }
            catch (Exception e)
            {
                LoggingHelper.ErrorLog(e);
            }
            finally
            {
                if (bConnectResult == false)
                {
                    // A failed socket that is still current is closed and cleared directly, not
                    // through Close(). This raises no ProcessClose; the failure is reported only
                    // through ProcessConnect with false.
                    if (m_sock == sock)
                    {
                        m_sock.Close();
                        m_sock = null;
                    }
                    else if (sock != null)
                    {
                        sock.Close();
                    }
                }
                if (ProcessConnect != null)
                {
                    // ProcessConnect is queued for both success and failure, carrying the result
                    // flag.
                    m_dspCallback.BeginInvoke(DispatcherPriority.Normal, ProcessConnect, client, bConnectResult);
                }
            }
        }

        /// <summary>
        /// ソケットの受信完了イベント時に実行されるコールバックメソッド
        /// </summary>
        /// <param name="ar">非同期イベント識別ハンドル</param>
        private void OnReceive(IAsyncResult ar)
        {
            SockState state = null;
            Socket sock = null;
            try
            {
                state = ar.AsyncState as SockState;
                sock = state.GetSocket();
                // Once the socket stops reporting connected, the loop ends without posting another
                // read.
                if (sock.Connected == false)
                {
                    if (m_sock == sock)
                    {
                        Close();
                    }
                    else if (sock != null)
                    {
                        sock.Close();
                    }
                    return;
                }

                // A read of 0 bytes means the peer has shut down its sending side.
                int nReadSize = sock.EndReceive(ar);

                if (nReadSize > 0)
                {
                    // The bytes are copied because the same buffer is handed straight back to the
                    // next BeginReceive. Without the copy, the handler could see data already
                    // overwritten by the following read.
                    byte[] buffer = new byte[nReadSize];
                    Array.Copy(state.GetBuffer(), 0, buffer, 0, nReadSize);

                    // The next read is posted before the handler is queued, so receiving continues
                    // no matter when the dispatcher runs the handler.
                    sock.BeginReceive(state.GetBuffer(), 0, state.GetBufferSize(),
                        SocketFlags.None, new AsyncCallback(OnReceive), state);

                    if (ProcessReceive != null)
                    {
                        m_dspCallback.BeginInvoke(DispatcherPriority.Normal, new Action<TCPAsyncClient, byte[]>(ProcessReceive),
                            this, buffer);
                    }
                }
                else
                {
                    // A zero-length read closes the socket. Through Close, this raises
                    // ProcessClose when the socket is still the current one.
                    if (m_sock == sock)
                    {
                        Close();
                    }
                    else if (sock != null)
                    {
                        sock.Close();
                    }
                }
            }
            catch (SocketException)
            {
                // Any socket error during receive ends that socket without logging; ProcessClose
                // is raised only when it is still the current one.
                if (m_sock == sock)
                {
                    Close();
                }
                else if (sock != null)
                {
                    sock.Close();
                }
            }
            catch (Exception e)
            {
                // Other exceptions end the socket the same way, but they are also logged.
                if (m_sock == sock)
                {
                    Close();
                }
                else if (sock != null)
                {
                    sock.Close();
                }
                LoggingHelper.ErrorLog(e);
            }
        }

        /// <summary>
        /// ソケットの送信完了イベント時に実行されるコールバックメソッド
        /// </summary>
        /// <param name="ar">非同期イベント識別ハンドル</param>
        private void OnSend(IAsyncResult ar)
        {
            try
            {
                // The AsyncState is the socket that BeginSend passed in, which may differ from
                // m_sock if the client reconnected meanwhile.
                Socket sock = ar.AsyncState as Socket;
                sock.EndSend(ar);

                if (ProcessSend != null)
                {
                    m_dspCallback.BeginInvoke(DispatcherPriority.Normal, ProcessSend, this);
                }
            }
            catch (SocketException e)
            {
                // A connection reset is not logged. Neither a send failure nor this catch closes
                // the socket, and ProcessSend is not queued.
                if (e.SocketErrorCode != SocketError.ConnectionReset)
                {
                    LoggingHelper.ErrorLog(e);
                }
            }
            catch (Exception e)
            {
                LoggingHelper.ErrorLog(e);
                return;
            }
        }
        #endregion

        #region Public Method

        /// <summary>
        /// 通信を終了させる処理
        /// </summary>
        public void Close()
        {
            try
            {
                if (m_sock != null)
                {
                    // m_sock is cleared before shutdown and close, so callbacks triggered by the
                    // close no longer see this socket as current. As a result, Close acts and
                    // ProcessClose is raised at most once per socket.
                    Socket sock = m_sock;
                    m_sock = null;
                    if (sock.Connected == true)
                    {
                        sock.Shutdown(SocketShutdown.Both);
                    }

                    // The remote endpoint is read before sock.Close because it is no longer
                    // available once the socket is closed; it is used only for the debug trace.
                    IPEndPoint ep = sock.RemoteEndPoint as IPEndPoint;
                    int nPortNo = (ep != null) ? ep.Port : 0;
                    sock.Close();
                    System.Diagnostics.Debug.WriteLine(String.Format("Port{0}:Closed();",nPortNo));

                    if (ProcessClose != null)
                    {
                        // ProcessClose is queued to the dispatcher rather than called directly, so
                        // it runs on the dispatcher thread.
                        m_dspCallback.BeginInvoke(DispatcherPriority.Normal, ProcessClose, this);
                    }
                }
            }
            catch (Exception e)
            {
                LoggingHelper.ErrorLog(e);
            }
        }

        /// <summary>
        /// 通信を終了させる
        /// </summary>
        public void Disconnect()
        {
            if (m_sock != null)
            {
                if (m_sock.Connected == true)
                {
                    // Shutting down only the send side sends end-of-stream to the peer but keeps
                    // reading. If a receive loop is running, the peer's own close then produces a
                    // zero-length read, and that read calls Close.
                    m_sock.Shutdown(SocketShutdown.Send);
                }
                else
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// 非同期でTCP通信の接続を行う
        /// </summary>
        /// <param name="sHostAddress">接続先IPアドレス</param>
        /// <param name="nPortNo">接続先ポート番号</param>
        /// <param name="dlgProcessConnect">接続成功時に呼ばれるメソッドのアドレス</param>
        /// <returns>非同期操作に関する情報を含む System.IAsyncResult オブジェクト</returns>
        public IAsyncResult BeginConnect(string sHostAddress, int nPortNo,
            Action<TCPAsyncClient, bool> dlgProcessConnect)
        {
            if (m_sock != null)
            {
                // Any previous socket is closed first, which raises ProcessClose for it before the
                // new connection starts.
                Close();
            }

            ProcessConnect = dlgProcessConnect;
            // The socket is IPv4 only (InterNetwork).
            m_sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream,
                ProtocolType.Tcp);

            // The socket is passed as state so that OnConnect can tell whether it is still the
            // current m_sock.
            return m_sock.BeginConnect(sHostAddress, nPortNo, new AsyncCallback(OnConnect), m_sock);
        }

        /// <summary>
        /// 非同期でTCP通信の接続を行う
        /// </summary>
        /// <param name="ipEndPoint">サーバのIPエンドポイント情報</param>
        /// <param name="dlgProcessConnect">接続成功時に呼ばれるメソッドのアドレス</param>
        /// <returns>非同期操作に関する情報を含む System.IAsyncResult オブジェクト</returns>
        public IAsyncResult BeginConnect(IPEndPoint ipEndPoint, Action<TCPAsyncClient, bool> dlgProcessConnect)
        {
            if (m_sock != null)
            {
                Close();
            }

            ProcessConnect = dlgProcessConnect;
            m_sock = new Socket(AddressFamily.InterNetwork, SocketType.Stream,
                ProtocolType.Tcp);
            // This overload behaves like the host-name overload above but connects to a prepared
            // endpoint.
            return m_sock.BeginConnect(ipEndPoint, new AsyncCallback(OnConnect), m_sock);
        }

        /// <summary>
        /// 受信要求の生成
        /// </summary>
        /// <param name="nReceiveBufferSize">受信バッファのサイズ</param>
        /// <param name="dlgProcessReceive">受信時に呼んで欲しいメソッドの参照を渡す</param>
        /// <returns>非同期操作に関する情報を含む System.IAsyncResult オブジェクト</returns>
        public IAsyncResult BeginReceive(int nReceiveBufferSize, Action<TCPAsyncClient, byte[]> dlgProcessReceive)
        {
            // This needs a socket in m_sock, from a connect or an accept. nReceiveBufferSize
            // limits how many bytes each read can deliver.
            ProcessReceive = dlgProcessReceive;
            SockState state = new SockState(m_sock, nReceiveBufferSize);

            return m_sock.BeginReceive(state.GetBuffer(), 0, state.GetBufferSize(),
                SocketFlags.None, new AsyncCallback(OnReceive), state);
        }

        /// <summary>
        /// 送信要求
        /// </summary>
        /// <param name="buffer">送信バッファ</param>
        /// <param name="dlgProcessSend">送信完了時に呼んで欲しいメソッドのデリゲート</param>
        /// <returns>非同期操作に関する情報を含む System.IAsyncResult オブジェクト</returns>
        public IAsyncResult BeginSend(byte[] buffer, Action<TCPAsyncClient> dlgProcessSend)
        {
            // The handler is stored even when there is no socket, in which case the method returns
            // null and no send happens.
            ProcessSend = dlgProcessSend;
            if (m_sock != null)
            {
                return m_sock.BeginSend(buffer, 0, buffer.Length,
                    SocketFlags.None, new AsyncCallback(OnSend), m_sock);
            }
            else
            {
                return null;
            }
        }
        #endregion
    }
}
#pragma warning restore 1591

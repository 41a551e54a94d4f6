/*
 * Runs one TCP link. It acts either as a client that connects to one host, or as a server that
 * listens on a port and accepts a single client, and it tracks its progress in ProcessState. A
 * client moves from Idle to PreparingToConnect to Connecting, then switches between Connecting and
 * ReceivingSendCallback while a write is outstanding. A server moves from Idle to PreparingToWait
 * to Waiting, and then to Connecting once it accepts a client; Disconnect and Close go through
 * PreparingToClose back to Idle. Connect, write and accept callbacks check the state first and
 * ignore completions that arrive after it has moved on. Outgoing data is queued and written one
 * buffer at a time, and events are reported to registered callbacks on whichever thread finishes
 * the I/O.
 */
using System;
using System.Collections.ObjectModel;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;

using MELDARIA.CommonLib.Net.Interface;

namespace MELDARIA.CommonLib.Net
{
    #region TCP
    /// <summary>
    /// TCP 處理
    /// </summary>
    public class TcpWorker : ITcpClientResponsibility, ITcpServerResponsibility
    {
        #region __var
        /// <summary>
        /// Replaced before each read, and ReceiveCallback copies only the bytes actually read out
        /// of it.
        /// </summary>
        private Byte[] _receiveBuffer;
        private TcpClient _tcpClient;
        private TcpListener _tcpListener;
        /// <summary>
        /// The one remote host this worker is bound to, with null meaning unbound; Send,
        /// SetTimeout, Disconnect and the socket-option methods compare the caller's host against
        /// it.
        /// </summary>
        private IHostInfo _host;
        /// <summary>
        /// Milliseconds, applied to the TcpClient send and receive timeouts at connect time, and to
        /// the stream's write timeout when positive.
        /// </summary>
        private int _timeout;
        /// <summary>
        /// Holds buffers handed to Send until a link exists and the previous write has finished;
        /// SendProcess drains it in first-in, first-out order.
        /// </summary>
        private Queue<byte[]> _dataQueue = new Queue<byte[]>();
        /// <summary>
        /// Held while the queue is used and while the state moves between Connecting and
        /// ReceivingSendCallback, as Send runs on the caller's thread and the callbacks on others.
        /// </summary>
        private readonly object _sendLock = new object();
        private ObservableCollection<ITcpCallback> _iTcpCallbackCollection = new ObservableCollection<ITcpCallback>();

        public TcpWorkerState ProcessState { get; private set; }
        #endregion

        #region __constructor
        /// <summary>
        /// 建構
        /// </summary>
        public TcpWorker()
        {
            this.ProcessState = TcpWorkerState.Idle;
            // Also creates the TcpClient that a client connection will later use.
            this.ClearVariable();
        }

        #endregion

        #region __method
        #region ___base method
        /// <summary>
        /// 清除變數
        /// </summary>
        private void ClearVariable()
        {
            // Empties the callback list and the send queue, drops the host and makes a new
            // unconnected TcpClient, so the worker starts over as unbound.
            this._iTcpCallbackCollection.Clear();
            this._dataQueue.Clear();

            this._receiveBuffer = null;
            this._tcpClient = new TcpClient();
            this._tcpListener = null;
            this._host = null;
            this._timeout = 0;
        }

        /// <summary>
        /// 釋放TCP 工作人員,狀態為閒置或關閉時才做處理.
        /// </summary>
        public void ReleaseTcpWorker()
        {
            // An unbound worker is reset whatever its state, while a bound one is reset only when
            // already Idle, so a live link is left alone.
            if (this._host == null)
            {
                // A listener still waiting for its client gives its port back.
                if (this._tcpListener != null)
                    this._tcpListener.Stop();
                this.ProcessState = TcpWorkerState.Idle;
                this.ClearVariable();
                return;
            }

            if (this.ProcessState == TcpWorkerState.Idle)
                this.ClearVariable();
        }

        #region ____trigger event
        /// <summary>
        /// TCP異常事件
        /// </summary>
        /// <param name="host"></param>
        /// <param name="e"></param>
        private void TcpException(IHostInfo host, Exception e)
        {
            if (this._iTcpCallbackCollection == null)
                return;

            foreach (ITcpCallback callback in this._iTcpCallbackCollection)
            {
                callback.TcpException(host, e);
            }
        }

        /// <summary>
        /// 通知事件
        /// </summary>
        /// <param name="host"></param>
        /// <param name="type"></param>
        /// <param name="data"></param>
        private void TcpNotifyEvent(IHostInfo host, TcpCallbackType type, Object data)
        {
            if (this._iTcpCallbackCollection == null)
                return;

            foreach (ITcpCallback callback in this._iTcpCallbackCollection)
            {
                callback.TcpNotifyEvent(host, type, data);
            }
        }
        #endregion
        #endregion

        #region ___receive
        /// <summary>
        /// 客戶端對主機 或者 伺服端對客戶端 接收事件流程處理
        /// </summary>
        private void Receive()
        {
            // Reads start only while a link is up; in any other state the call does nothing.
            switch (this.ProcessState)
            {
                case TcpWorkerState.Connecting:
                case TcpWorkerState.ReceivingSendCallback:
                    this.ReceiveProcess();
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// 客戶端對主機 或者 伺服端對客戶端 接收事件
        /// </summary>
        private void ReceiveProcess()
        {
            if (this._host == null || this._tcpClient == null)
                return;

            try
            {
                // 取得傳送的資料流
                NetworkStream stream = this._tcpClient.GetStream();

                // 宣告存放此次接收的資料大小緩衝區
                this._receiveBuffer = new Byte[this._tcpClient.ReceiveBufferSize];

                // The stream is passed as AsyncState so the callback can call EndRead on it.
                stream.BeginRead(this._receiveBuffer, 0, this._tcpClient.ReceiveBufferSize,
                      new AsyncCallback(ReceiveCallback), stream);

            }
            catch (Exception e)
            {
                this.TcpException(this._host, e);
            }
        }

        /// <summary>
        /// 客戶端對主機 或者 伺服端對客戶端 接收事件完成後的Callback
        /// </summary>
        private void ReceiveCallback(IAsyncResult ar)
        {
            try
            {
                NetworkStream stream = (NetworkStream)ar.AsyncState;

                // 取得此次接收資料大小緩衝區長度
                int readSize = stream.EndRead(ar);

                // 當此次接收資料時 ，有接收到 > 0 資料時進入               
                if (readSize > 0)
                {
                    // Copying into an array of exactly readSize bytes gives callbacks a buffer of
                    // their own; for example, a 5-byte read into an 8192-byte buffer yields a
                    // 5-byte array.
                    byte[] buffers = new byte[readSize];
                    for (int i = 0; i < readSize; i++)
                    {
                        buffers[i] = this._receiveBuffer[i];
                    }
                    this.TcpNotifyEvent(this._host, TcpCallbackType.Received, buffers);
                }
                else
                {
                    // A zero-byte read is the peer's graceful close.
                    this.DisconnectProcess();
                    return;
                }

                // Starting the next read here keeps one read pending for as long as the link
                // lasts; the loop ends only on a zero-byte read or an exception.
                this._receiveBuffer = new Byte[this._tcpClient.ReceiveBufferSize];
                stream.BeginRead(this._receiveBuffer, 0, this._tcpClient.ReceiveBufferSize, new AsyncCallback(ReceiveCallback), stream);

            }
            catch (ObjectDisposedException)
            {
                //close 清除變數時會發生 物件參考空物件異常
            }
            catch (Exception e)
            {
                this.TcpException(this._host, e);
            }
        }
        #endregion
        #region ___client
        /// <summary>
        /// 客戶端 連結 遠端主機 
        /// </summary>
        /// <param name="host">主機位置</param>
        #region ____Connect
        public void Connect(IHostInfo host)
        {
            // Uses the timeout stored by SetTimeout or by an earlier connect; Send reaches this
            // overload when the worker is Idle.
            this.Connect(host, this._timeout);
        }

        /// <summary>
        /// 客戶端 連結 遠端主機 
        /// </summary>
        /// <param name="host">主機位置</param>
        /// <param name="timeout">連線逾時</param>
        public void Connect(IHostInfo host, int timeout)
        {
            // Only an Idle worker starts a new attempt; a worker that is connecting, connected,
            // listening or closing ignores Connect.
            switch (this.ProcessState)
            {
                case TcpWorkerState.Idle:
                    this.ConnectProcess(host, timeout);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 連線程序開始
        /// </summary>
        /// <param name="host">主機位置</param>
        /// <param name="timeout">連線逾時</param>
        private void ConnectProcess(IHostInfo host, int timeout)
        {
            // Nothing changes for a null host or a negative timeout, so the worker stays Idle.
            if (host == null || timeout < 0)
                return;

            this._host = host;
            this._timeout = timeout;

            // 設定傳送逾時時間
            this._tcpClient.SendTimeout = this._timeout;
            this._tcpClient.ReceiveTimeout = this._timeout;

            // 取得目的端IP
            IPAddress ipAddress = host.GetIPAddress().ToIPAddress();
            int port = host.GetPort();

            if (ipAddress == null || port < 0)
                return;

            try
            {
                // The state is set before BeginConnect because ConnectCallback acts only in
                // PreparingToConnect, and the connect can complete on another thread before
                // BeginConnect returns.
                this.ProcessState = TcpWorkerState.PreparingToConnect;
                // The client is passed as AsyncState so EndConnect runs on the same instance, even
                // if ClearVariable has replaced _tcpClient in the meantime.
                this._tcpClient.BeginConnect(ipAddress, port, new AsyncCallback(ConnectCallback), this._tcpClient);
            }
            catch (Exception e)
            {
                this.TcpException(host, e); ;
            }
        }

        /// <summary>
        /// Client.BeginConnect 完成後接收 call back.
        /// </summary>
        /// <param name="ar"></param>
        #region ____ConnectCallback
        private void ConnectCallback(IAsyncResult ar)
        {
            // A Disconnect during the attempt resets the state to Idle first, so the late
            // completion is ignored here.
            switch (this.ProcessState)
            {
                case TcpWorkerState.PreparingToConnect:
                    this.ConnectCallbackProcess(ar);
                    break;
                default:
                    break;
            }
        }

        private void ConnectCallbackProcess(IAsyncResult ar)
        {
            try
            {
                TcpClient client = (TcpClient)ar.AsyncState;
                // EndConnect throws when the connection is refused or times out, which leads to
                // the catch below.
                client.EndConnect(ar);

                if (client.Connected == false)
                {
                    this.ProcessState = TcpWorkerState.Idle;
                    this.ClearVariable();
                }
                else
                {
                    // Taking _sendLock keeps this change in step with Send. A Send that ran before
                    // it queued its data, which is written below; one that runs after it sees
                    // Connecting and writes the data itself.
                    lock (this._sendLock)
                        this.ProcessState = TcpWorkerState.Connecting;
                    this.TcpNotifyEvent(this._host, TcpCallbackType.Connected, null);

                    // Reading starts first, and then any data that Send queued while the
                    // connection was pending is written.
                    this.Receive();
                    //檢查是否有緩衝資料, 有則傳送
                    if (this._dataQueue.Count > 0)
                    {
                        // SendProcess writes only the head of the queue; the rest follows from
                        // SendCallbackProcess, one buffer at a time.
                        this.SendProcess();
                    }
                }
            }
            catch (Exception e)
            {
                this.TcpException(this._host, e);
                // A refused connect resets the worker as a failed one above does, so that Connect
                // and Send can start again.
                if (this.ProcessState == TcpWorkerState.PreparingToConnect)
                {
                    this.ProcessState = TcpWorkerState.Idle;
                    this.ClearVariable();
                }
            }
        }
        #endregion

        #endregion

        #endregion

        #region ___ client and  server
        /// <summary>
        /// 發送
        /// </summary>
        /// <param name="host"></param>
        /// <param name="data"></param>
        #region ____Send
        public void Send(IHostInfo host, byte[] data)
        {
            // A null host, null data or an empty array is dropped without notice.
            if (host == null || data == null || data.Length <= 0)
                return;

            // A bound worker refuses data for any other host; an unbound worker accepts it and
            // becomes bound when Connect runs.
            if (this._host != null)
            {
                if (!this._host.Equals(host))
                    return;
            }

            lock (this._sendLock)
            {
                // Example: two Sends made while PreparingToConnect both wait in the queue. After
                // the connect, SendProcess writes the first, and SendCallbackProcess writes the
                // second once the first completes.
                switch (this.ProcessState)
                {
                    case TcpWorkerState.Idle:
                        this._dataQueue.Enqueue(data);
                        // The data stays queued until ConnectCallbackProcess sees the link and
                        // calls SendProcess.
                        this.Connect(host);
                        break;

                    case TcpWorkerState.PreparingToConnect:
                    case TcpWorkerState.ReceivingSendCallback:
                        this._dataQueue.Enqueue(data);
                        break;

                    case TcpWorkerState.Connecting:
                        this._dataQueue.Enqueue(data);
                        // Calling SendProcess while holding _sendLock is allowed because Monitor
                        // locks are reentrant on the same thread.
                        this.SendProcess();
                        break;

                    // Any other state, such as Waiting or PreparingToClose, drops the data without
                    // queuing it.
                    default:
                        break;
                }
            }

        }


        /// <summary>
        /// 發送流程
        /// </summary>
        private void SendProcess()
        {
            lock (this._sendLock)
            {
                // A write already in flight sends the queue from its callback, so only one write
                // runs at a time.
                if (this._dataQueue.Count <= 0 || this.ProcessState != TcpWorkerState.Connecting)  //當沒緩存時，即返回
                    return;

                try
                {
                    NetworkStream stream = this._tcpClient.GetStream();
                    // A timeout of 0 leaves the stream's write timeout unchanged.
                    if (this._timeout > 0)
                        stream.WriteTimeout = this._timeout;
                    byte[] data = this._dataQueue.Dequeue();

                    // Switching to ReceivingSendCallback before BeginWrite makes further Sends
                    // queue instead of starting a second write, and lets SendCallback recognise
                    // this completion.
                    this.ProcessState = TcpWorkerState.ReceivingSendCallback;
                    stream.BeginWrite(data, 0, data.Length, new AsyncCallback(SendCallback), stream);
                }
                catch (ObjectDisposedException)
                {
                    //close 清除變數時會發生 物件參考空物件異常
                }
                catch (Exception e)
                {
                    this.TcpException(this._host, e);
                }
            }
        }

        #region ____SendCallback
        private void SendCallback(IAsyncResult ar)
        {
            // A write that completes after Disconnect finds the state changed and is ignored.
            switch (this.ProcessState)
            {
                case TcpWorkerState.ReceivingSendCallback:
                    this.SendCallbackProcess(ar);
                    break;
                default:
                    break;
            }
        }

        private void SendCallbackProcess(IAsyncResult ar)
        {
            try
            {
                NetworkStream stream = (NetworkStream)ar.AsyncState;
                stream.EndWrite(ar);

                // Sent is reported once per written buffer, before the next buffer is started.
                this.TcpNotifyEvent(this._host, TcpCallbackType.Sent, null);

                // Returning to Connecting before the next dequeue lets SendProcess set
                // ReceivingSendCallback again for the following write. Under the lock, data that
                // Send queues meanwhile is either seen here or sent by Send itself.
                lock (this._sendLock)
                    this.ProcessState = TcpWorkerState.Connecting;

                if (this._dataQueue.Count > 0)
                {
                    this.SendProcess();
                }
            }
            catch (Exception e)
            {
                this.TcpException(this._host, e);
            }
        }
        #endregion
        #endregion

        #region SetSendTimeout
        /// <summary>
        /// 設置傳送逾時時間
        /// </summary>
        /// <param name="host"></param>
        /// <param name="timeout"></param>
        public void SetTimeout(IHostInfo host, int timeout)
        {
            // Sets the host as well as the timeout, so an unbound worker becomes bound here; the
            // timeout takes effect at the next ConnectProcess and for later writes.
            if (host == null || timeout < 0)
                return;

            if (this._host != null)
            {
                if (!this._host.Equals(host))
                    return;
            }

            this._host = host;
            this._timeout = timeout;
        }
        #endregion

        #region Disconnect

        /// <summary>
        /// 斷線
        /// </summary>
        /// <param name="host"></param>
        #region ____Disconnect
        public void Disconnect(IHostInfo host)
        {
            // An unbound worker, or one bound to another host, ignores the call.
            if (host == null || this._host == null)
                return;

            if (!host.Equals(this._host))
                return;

            switch (this.ProcessState)
            {
                // Covers a pending attempt as well as a live link; a listening worker is ended
                // through Close instead.
                case TcpWorkerState.Connecting:
                case TcpWorkerState.PreparingToConnect:
                case TcpWorkerState.ReceivingSendCallback:
                    this.DisconnectProcess();
                    break;

                default:
                    break;
            }

        }

        private void DisconnectProcess()
        {
            try
            {
                // PreparingToClose makes pending connect and write completions ignore themselves
                // while the client is closed; a pending read ends in the ObjectDisposedException
                // that ReceiveCallback ignores.
                this.ProcessState = TcpWorkerState.PreparingToClose;
                this._tcpClient.Close();
                // Disconnected is reported before ClearVariable, so callbacks are still registered
                // and _host still names the peer.
                this.TcpNotifyEvent(this._host, TcpCallbackType.Disconnected, null);

                this.ProcessState = TcpWorkerState.Idle;
                this.ClearVariable();
            }
            catch (Exception e)
            {
                this.TcpException(this._host, e);
            }

        }
        #endregion
        #endregion

        #region GetHostInfo
        /// <summary>
        /// 取得 遠端 主機資訊 
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<IHostInfo> GetHostInfo()
        {
            ObservableCollection<IHostInfo> iHosts = new ObservableCollection<IHostInfo>();
            // Returns an empty collection when unbound, or one element; TcpClientController relies
            // on this when it checks element 0.
            if (this._host != null)
                iHosts.Add(this._host);
            return iHosts;
        }
        #endregion
        #endregion

        #region ___server

        #region Listen

        /// <summary>
        /// 伺服端Listen來自 遠端主機 接入
        /// </summary>
        /// <param name="port">port number</param>
        #region ____Listen
        public void Listen(int port)
        {
            // Port 0 passes this check, and TcpListener then uses a port the system chooses.
            if (port < 0)
                return;

            switch (this.ProcessState)
            {
                case TcpWorkerState.Idle:
                    // Only an Idle worker can start listening, and the interim state stops a
                    // second Listen from starting another listener.
                    this.ProcessState = TcpWorkerState.PreparingToWait;
                    this.ListenProcess(port);
                    break;

                default:
                    break;
            }
        }

        private void ListenProcess(int port)
        {
            try
            {
                // Listens on every local address.
                this._tcpListener = new TcpListener(IPAddress.Any, port);
                this._tcpListener.Start();

                // Set before BeginAcceptTcpClient, so that an accept that completes at once finds
                // this state.
                this.ProcessState = TcpWorkerState.Waiting;
                this._tcpListener.BeginAcceptTcpClient(new AsyncCallback(ListenCallback), this._tcpListener);
            }
            catch (Exception e)
            {
                this.TcpException(this._host, e);
            }
        }
        #endregion

        #region ____ListenCallback
        private void ListenCallback(IAsyncResult ar)
        {
            switch (this.ProcessState)
            {
                case TcpWorkerState.Waiting:
                    this.ListenCallbackProcess(ar);
                    break;

                default:
                    break;
            }
        }

        private void ListenCallbackProcess(IAsyncResult ar)
        {
            try
            {
                TcpListener listener = (TcpListener)ar.AsyncState;
                this._tcpClient = listener.EndAcceptTcpClient(ar);
                // Stopping the listener after one accept means each worker serves exactly one
                // client; the next client needs a new Listen.
                listener.Stop();
                listener = null;

                IPEndPoint remoteAddress = (IPEndPoint)this._tcpClient.Client.RemoteEndPoint;
                // The accepted peer's address and port become the bound host, so Send and
                // Disconnect for this client need an equal IHostInfo.
                IHostInfo host = new HostInfo(remoteAddress.Address.ToString(), remoteAddress.Port);
                this._host = host;
                // Connected is reported while the state is still Waiting; the read loop starts
                // only after the state becomes Connecting.
                this.TcpNotifyEvent(host, TcpCallbackType.Connected, null);
                this.ProcessState = TcpWorkerState.Connecting;
                this.Receive(); ;
            }
            catch (Exception e)
            {
                // The worker is reset before the exception is reported, so the host passed with it
                // has already been cleared to null.
                this.ProcessState = TcpWorkerState.Idle;
                this.ClearVariable();
                this.TcpException(this._host, e);
            }
        }
        #endregion

        #endregion

        #region Close
        /// <summary>
        /// 伺服端釋放Listen來自 遠端主機 接入
        /// </summary>
        #region ____Close
        public void Close()
        {
            // Only a worker still waiting for a client is closed here; an accepted link is ended
            // through Disconnect.
            switch (this.ProcessState)
            {
                case TcpWorkerState.Waiting:
                    this.CloseProcess();
                    break;

                default:
                    break;
            }
        }

        private void CloseProcess()
        {
            if (this._tcpListener == null)
                return;

            try
            {
                // Stopping the listener completes the pending accept, but by then the state is no
                // longer Waiting, so ListenCallback ignores it.
                this.ProcessState = TcpWorkerState.PreparingToClose;
                this._tcpListener.Stop();
                // Carries whatever _host holds, which is unset while waiting unless SetTimeout or
                // SetOption bound a host.
                this.TcpNotifyEvent(this._host, TcpCallbackType.Disconnected, null);

                this.ProcessState = TcpWorkerState.Idle;
                this.ClearVariable();
            }
            catch (Exception e)
            {
                this.TcpException(this._host, e);
            }
        }
        #endregion
        #endregion

        #endregion
        #endregion

        #region I__Subject
        /// <summary>
        /// 記錄 事件處理
        /// </summary>
        /// <param name="obj">事件處理 物件</param>
        #region RegisterCallback
        public void RegisterCallback(Object obj)
        {
            if (obj == null)
                return;

            ITcpCallback callback = obj as ITcpCallback;
            if (callback == null)
                return;

            // Duplicates are ignored, so each callback hears an event once.
            if (this._iTcpCallbackCollection.Contains(callback))
                return;

            this._iTcpCallbackCollection.Add(callback);
        }

        /// <summary>
        /// 釋放通知物件
        /// </summary>
        /// <param name="obj">通知物件</param>
        public void ReleaseCallback(Object obj)
        {
            if (obj == null)
                return;

            ITcpCallback callback = obj as ITcpCallback;
            if (callback == null)
                return;

            if (!this._iTcpCallbackCollection.Contains(callback))
                return;

            this._iTcpCallbackCollection.Remove(callback);
        }
        #endregion
        #endregion

        #region I__SocketOption
        #region ___GetOption
        public bool GetOption(IHostInfo host, SocketOptionLevel level, SocketOptionName name, ref object value)
        {
            if (host == null || this._host == null)
                return false;

            if (!host.Equals(this._host))
                return false;

            // Reads from the socket of the current TcpClient, which on the server side is the
            // accepted client.
            value = this._tcpClient.Client.GetSocketOption(level, name);
            return true;
        }
        #endregion

        #region ___SetOption
        public bool SetOption(IHostInfo host, SocketOptionLevel level, SocketOptionName name, object value)
        {
            if (host == null)
                return false;

            // An unbound worker takes the option and binds to the host, which is how
            // TcpClientController.SetOption claims a free worker. The option is set on the current
            // TcpClient's socket, and it lasts until ClearVariable replaces that client.
            if (this._host == null)
            {
                this._host = host;
                this._tcpClient.Client.SetSocketOption(level, name, value);
                return true;
            }

            if (host.Equals(this._host))
            {
                this._tcpClient.Client.SetSocketOption(level, name, value);
                return true;
            }

            return false;
        }
        #endregion
        #endregion
    }
    #endregion
}

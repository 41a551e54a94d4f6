/*
 * Spreads TCP work over a fixed pool of TcpWorker objects, all made in the constructor, and each
 * one reports back to this controller. Connect, Send and SetTimeout go to the worker already bound
 * to the given host, or else to the first unbound idle worker; when there is neither, the call is
 * dropped without notice. Disconnect and GetOption go to every worker, and each worker decides by
 * host equality whether the call is its own. Exceptions and notifications from any worker are
 * passed on to every callback registered here. They are sent from a copy of the list taken under
 * lock, so registering or releasing during a dispatch does not disturb the loop.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Collections.ObjectModel;

using MELDARIA.CommonLib.Net.Interface;


namespace MELDARIA.CommonLib.Net
{
    #region 類別: 連線控制
    /// <summary>
    /// TCP 處理
    /// </summary>
    public class TcpClientController : ITcpClientResponsibility, ITcpCallback
    {
        #region __var
        private delegate void TcpExceptionDelegate(IHostInfo host, Exception e);
        private delegate void TcpNotifyEventDelegate(IHostInfo host, TcpCallbackType type, Object data);

        /// <summary>
        /// Filled only in the constructor, so it is read without a lock; its order decides which
        /// free worker is picked first.
        /// </summary>
        private readonly ObservableCollection<TcpWorker> _tcpWorkerCollection = new ObservableCollection<TcpWorker>();
        /// <summary>
        /// Guarded by locking the collection itself in RegisterCallback, ReleaseCallback and both
        /// dispatch methods.
        /// </summary>
        private readonly ObservableCollection<ITcpCallback> _iTcpCallbackCollection = new ObservableCollection<ITcpCallback>();
        #endregion

        #region __constructor
        /// <summary>
        /// 建構
        /// </summary>
        /// <param name="workerSize">連線數</param>
        public TcpClientController(int workerSize)
        {
            // Zero or negative sizes throw ArgumentOutOfRangeException, so every controller has at
            // least one worker.
            if (workerSize > 0)
            {
                this.CreateTcpWorker(workerSize);
            }
            else
                throw new ArgumentOutOfRangeException();
        }

        #endregion

        #region __Method
        #region ___base method
        /// <summary>
        /// 建構TCP工作人員
        /// </summary>
        /// <param name="workerSize">建構TCP工作數 連線數</param>
        private void CreateTcpWorker(int workerSize)
        {
            for (int index = 0; index < workerSize; index++)
            {
                TcpWorker worker = new TcpWorker();
                // Registering the controller on each worker is what routes worker events into the
                // ITcpCallback methods at the end of this class, and from there to the dispatch
                // methods.
                worker.RegisterCallback(this);
                this._tcpWorkerCollection.Add(worker);
            }
        }

        /// <summary>
        /// 解構
        /// </summary>
        ~TcpClientController()
        {
            // Runs on the finalizer thread and only detaches this controller from each worker; no
            // connection is closed here.
            foreach (TcpWorker worker in this._tcpWorkerCollection)
            {
                worker.ReleaseCallback(this);
            }
        }

        /// <summary>
        /// 取得具相同主機TCP工作人員
        /// </summary>
        /// <param name="host">主機位置</param>
        /// <returns></returns>
        private TcpWorker GetTcpWorker_HavingSameHost(IHostInfo host)
        {
            if (host == null)
                return null;

            foreach (TcpWorker worker in this._tcpWorkerCollection)
            {
                // A worker reports at most one host, so only element 0 is compared; unbound
                // workers return an empty collection and are skipped.
                if (worker.GetHostInfo().Count > 0)
                {
                    if (host.Equals(worker.GetHostInfo()[0]))
                        return worker;
                }
            }
            return null;
        }

        /// <summary>
        /// 取得無主機TCP工作人員之閒置者
        /// </summary>
        /// <returns></returns>
        private TcpWorker GetTcpWorker_HavingNoHost_IdleState()
        {
            foreach (TcpWorker worker in this._tcpWorkerCollection)
            {
                // Both tests are needed because a worker can be Idle and still bound to a host
                // through SetTimeout or SetOption. Such a worker is kept for that host and is not
                // handed out as free.
                if (worker.GetHostInfo().Count <= 0)
                {
                    if (worker.ProcessState == TcpWorkerState.Idle)
                        return worker;
                }
            }
            return null;
        }

        #region ____trigger event
        /// <summary>
        /// TCP異常事件
        /// </summary>
        /// <param name="host"></param>
        /// <param name="e"></param>
        private void TcpExceptionHandler(IHostInfo host, Exception e)
        {
            List<ITcpCallback> callbacks;
            lock (this._iTcpCallbackCollection)
                callbacks = new List<ITcpCallback>(this._iTcpCallbackCollection);
            foreach (ITcpCallback callback in callbacks)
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
        private void TcpNotifyEventHandler(IHostInfo host, TcpCallbackType type, Object data)
        {
            List<ITcpCallback> callbacks;
            lock (this._iTcpCallbackCollection)
                callbacks = new List<ITcpCallback>(this._iTcpCallbackCollection);
            foreach (ITcpCallback callback in callbacks)
            {
                callback.TcpNotifyEvent(host, type, data);
            }
        }
        #endregion
        #endregion

        #region ___client
        /// <summary>
        /// 客戶端 連結 遠端主機 
        /// </summary>
        /// <param name="host">主機位置</param>
        #region ____Connect
        public void Connect(IHostInfo host)
        {
            // Passes a timeout of 0. The worker applies it as the TcpClient send and receive
            // timeouts, where 0 means no timeout, and it replaces any value stored earlier with
            // SetTimeout.
            this.Connect(host, 0);
        }

        /// <summary>
        /// 客戶端 連結 遠端主機 
        /// </summary>
        /// <param name="host">主機位置</param>
        /// <param name="timeout">連線逾時</param>
        public void Connect(IHostInfo host, int timeout)
        {
            TcpWorker worker = null;

            //相同主機
            worker = this.GetTcpWorker_HavingSameHost(host);
            if (worker != null)
            {
                // A bound worker ignores Connect unless it is Idle, so a second Connect to a host
                // that is already connecting or connected does nothing.
                worker.Connect(host, timeout);
                return;
            }

            //無主機 且為閒置者
            worker = this.GetTcpWorker_HavingNoHost_IdleState();
            if (worker != null)
            {
                worker.Connect(host, timeout);
            }
        }
        #endregion
        #endregion

        #region ___ client and  server
        /// <summary>
        /// 發送
        /// </summary>
        /// <param name="host"></param>
        /// <param name="data"></param>
        #region Send
        public void Send(IHostInfo host, Byte[] data)
        {
            TcpWorker worker = null;

            //相同主機
            worker = this.GetTcpWorker_HavingSameHost(host);
            if (worker != null)
            {
                // The chosen worker queues the data and starts a connection first if it is still
                // Idle, so Send alone is enough to open a link.
                worker.Send(host, data);
                return;
            }

            //無主機 且為閒置者
            worker = this.GetTcpWorker_HavingNoHost_IdleState();
            if (worker != null)
            {
                worker.Send(host, data);
            }
        }
        #endregion

        #region SetSendTimeout
        /// <summary>
        /// 設置傳送逾時時間
        /// </summary>
        /// <param name="host"></param>
        /// <param name="timeout"></param>
        public void SetTimeout(IHostInfo host, int timeout)
        {
            // A null host or a negative timeout is dropped here, before any worker is looked at.
            if (host == null || timeout < 0)
                return;

            TcpWorker worker = null;

            //相同主機
            worker = this.GetTcpWorker_HavingSameHost(host);
            if (worker != null)
            {
                worker.SetTimeout(host, timeout);
                return;
            }

            //無主機 且為閒置者
            worker = this.GetTcpWorker_HavingNoHost_IdleState();
            if (worker != null)
            {
                worker.SetTimeout(host, timeout);
            }
        }
        #endregion

        #region Disconnect

        /// <summary>
        /// 斷線
        /// </summary>
        /// <param name="host"></param>
        #region Disconnect
        public void Disconnect(IHostInfo host)
        {
            // Each worker compares the host with its own and ignores a mismatch, so only workers
            // bound to an equal host close their link.
            foreach (TcpWorker worker in this._tcpWorkerCollection)
            {
                worker.Disconnect(host);
            }
        }
        #endregion

        #region GetHostInfo
        /// <summary>
        /// 取得 遠端 主機資訊 
        /// </summary>
        /// <returns></returns>
        public ObservableCollection<IHostInfo> GetHostInfo()
        {
            // A new collection is built on each call and lists the host of every bound worker in
            // pool order; changing it does not affect the workers.
            ObservableCollection<IHostInfo> iHosts = new ObservableCollection<IHostInfo>();
            foreach (TcpWorker worker in this._tcpWorkerCollection)
            {
                foreach (IHostInfo host in worker.GetHostInfo())
                {
                    iHosts.Add(host);
                }
            }
            return iHosts;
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

            lock (this._iTcpCallbackCollection)
            {
                // Duplicates are ignored, so a callback registered twice still receives each event
                // once.
                if (this._iTcpCallbackCollection.Contains(callback))
                    return;

                this._iTcpCallbackCollection.Add(callback);
            }
        }

        /// <summary>
        /// 釋放通知物件
        /// </summary>
        /// <param name="obj">通知物件</param>
        public void ReleaseCallback(Object obj)
        {
            if (obj == null)
                return;

            //判斷obj的型別為通知物件
            ITcpCallback callback = obj as ITcpCallback;
            if (callback == null)
                return;

            lock (this._iTcpCallbackCollection)
            {
                if (!this._iTcpCallbackCollection.Contains(callback))
                    return;

                this._iTcpCallbackCollection.Remove(callback);
            }
        }
        #endregion
        #endregion

        #region I___ISocketOption
        #region ____GetOption
        public bool GetOption(IHostInfo host, SocketOptionLevel level, SocketOptionName name, ref object value)
        {
            foreach (TcpWorker worker in this._tcpWorkerCollection)
            {
                // Only a worker bound to an equal host returns true and fills value; if there is
                // none, value is left as it was passed in and false is returned.
                if (worker.GetOption(host, level, name, ref value))
                    return true;
            }

            return false;
        }
        #endregion

        #region ____SetOption
        public bool SetOption(IHostInfo host, SocketOptionLevel level, SocketOptionName name, object value)
        {
            TcpWorker boundWorker = this.GetTcpWorker_HavingSameHost(host);
            if (boundWorker != null)
                return boundWorker.SetOption(host, level, name, value);

            // With no bound worker, the first worker in the pool that has no host takes the option
            // and becomes bound to this host, because TcpWorker.SetOption binds when it has no
            // host; workers bound to other hosts return false.
            foreach (TcpWorker worker in this._tcpWorkerCollection)
            {
                if (worker.SetOption(host, level, name, value))
                    return true;
            }

            return false;
        }
        #endregion
        #endregion

        #region I___ITcpCallback
        #region ____TcpException
        public void TcpException(IHostInfo host, Exception e)
        {
            // Worker exceptions arrive here and are forwarded to every callback registered on the
            // controller.
            this.TcpExceptionHandler(host, e);
        }
        #endregion

        #region ____TcpNotifyEvent
        public void TcpNotifyEvent(IHostInfo host, TcpCallbackType type, Object data)
        {
            this.TcpNotifyEventHandler(host, type, data);
        }
        #endregion
        #endregion
    }
    #endregion
}

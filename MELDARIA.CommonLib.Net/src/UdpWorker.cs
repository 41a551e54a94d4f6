/*
 * Sends UDP datagrams and, after Bind, receives datagrams on a local port in a loop, reporting
 * each outcome to registered IUdpCallback objects. There is no state machine here. _host is simply
 * overwritten with the destination of the latest Send or the sender of the latest datagram, and
 * notifications carry that value. Callbacks are invoked from a copy of the list taken under lock,
 * on whichever thread completes the I/O. Close ends the socket and resets the worker, callback
 * list included.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Collections.ObjectModel;

using MELDARIA.CommonLib.Net.Interface;

namespace MELDARIA.CommonLib.Net
{
    #region UDP
    /// <summary>
    /// UDP 處理
    /// </summary>
    public class UdpWorker : IUdpClientResponsibility, IUdpServerResponsibility
    {
        #region __var
        private UdpClient _udpClient;
        private IHostInfo _host;
        /// <summary>
        /// Locked on itself in RegisterCallback, ReleaseCallback and both dispatch methods.
        /// </summary>
        private ObservableCollection<IUdpCallback> _iUdpCallbackCollection = new ObservableCollection<IUdpCallback>();

        #endregion

        #region __constructor
        /// <summary>
        /// 建構
        /// </summary>
        public UdpWorker()
        {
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
            // Empties the callbacks and replaces the socket with an unbound UdpClient; the
            // constructor and Close both call it.
            this._iUdpCallbackCollection.Clear();

            this._udpClient = new UdpClient();
            this._host = null;
        }

        #region ____trigger event
        /// <summary>
        /// UDP異常事件
        /// </summary>
        /// <param name="host"></param>
        /// <param name="e"></param>
        private void UdpException(IHostInfo host, Exception e)
        {
            if (this._iUdpCallbackCollection == null)
                return;

            List<IUdpCallback> callbacks;
            lock (this._iUdpCallbackCollection)
                callbacks = new List<IUdpCallback>(this._iUdpCallbackCollection);
            foreach (IUdpCallback callback in callbacks)
            {
                callback.UdpException(host, e);
            }
        }

        /// <summary>
        /// 通知事件
        /// </summary>
        /// <param name="host"></param>
        /// <param name="type"></param>
        /// <param name="data"></param>
        private void UdpNotifyEvent(IHostInfo host, UdpCallbackType type, Object data)
        {
            if (this._iUdpCallbackCollection == null)
                return;

            List<IUdpCallback> callbacks;
            lock (this._iUdpCallbackCollection)
                callbacks = new List<IUdpCallback>(this._iUdpCallbackCollection);
            foreach (IUdpCallback callback in callbacks)
            {
                callback.UdpNotifyEvent(host, type, data);
            }
        }
        #endregion
        #endregion

        #region ___client
        /// <summary>
        /// UDP發送訊息
        /// </summary>
        /// <param name="host">主機資訊</param>
        /// <param name="data">資料</param>
        #region ____Send
        public void Send(IHostInfo host, byte[] data)
        {
            if (host == null || data == null || data.Length <= 0)
                return;

            try
            {
                // _host is overwritten on every send, so the Sent notification reports whatever
                // _host holds when the send completes. If sends overlap, that can be a later
                // destination, or a sender seen by the receive loop.
                this._host = host;
                IPEndPoint ip = host.ToIPEndPoint();
                // The client is passed as AsyncState so EndSend runs on the instance that started
                // the send.
                this._udpClient.BeginSend(data, data.Length, ip, new AsyncCallback(SendCallback), this._udpClient);
            }
            catch (Exception e)
            {
                this.UdpException(host, e);
            }
        }

        private void SendCallback(IAsyncResult ar)
        {
            try
            {
                UdpClient client = (UdpClient)ar.AsyncState;
                // A failed send reaches UdpException, as one that fails to start does.
                client.EndSend(ar);

                this.UdpNotifyEvent(this._host, UdpCallbackType.Sent, null);
            }
            catch (Exception e)
            {
                this.UdpException(this._host, e);
            }
        }
        #endregion
        #endregion

        #region ___server
        /// <summary>
        /// 綁定通訊 埠號
        /// </summary>
        /// <param name="port">port number</param>
        #region ____Bind
        public void Bind(int port)
        {
            if (port < 0)
                return;

            try
            {
                // Replaces the client made by ClearVariable with one bound to the port; port 0
                // lets the system choose a port.
                this._udpClient = new UdpClient(port);
                // One receive is pending at a time, and BindCallback starts the next.
                this._udpClient.BeginReceive(new AsyncCallback(BindCallback), this._udpClient);
            }
            catch (Exception e)
            {
                this.UdpException(this._host, e);
            }
        }

        private void BindCallback(IAsyncResult ar)
        {
            try
            {
                UdpClient client = (UdpClient)ar.AsyncState;
                IPEndPoint remoteAddress = new IPEndPoint(IPAddress.Any, 0);
                // EndReceive fills remoteAddress with the sender's endpoint in place of the Any:0
                // placeholder. After Close, _udpClient is a new instance, so this call throws
                // ArgumentException, or the closed socket throws ObjectDisposedException; both end
                // the loop silently below.
                Byte[] data = this._udpClient.EndReceive(ar, ref remoteAddress);

                // The sender becomes _host, so GetOption and SetOption now match that sender,
                // until a later Send or datagram replaces it.
                this._host = new HostInfo(remoteAddress.Address.ToString(), remoteAddress.Port);
                this.UdpNotifyEvent(this._host, UdpCallbackType.Received, data);

                // Starting the next receive keeps the loop running until Close, or until an
                // exception other than the two ignored ones ends it.
                this._udpClient.BeginReceive(new AsyncCallback(BindCallback), this._udpClient);
            }
            catch (ArgumentException)
            {
                //close 清除變數時會發生 空參考異常
            }
            catch (ObjectDisposedException)
            {
                //close 清除變數時會發生 物件參考空物件異常
            }
            catch (Exception e)
            {
                this.UdpException(this._host, e);
            }
        }
        #endregion

        /// <summary>
        /// 釋放通訊
        /// </summary>
        #region ____Close
        public void Close()
        {
            try
            {
                // Closing ends the receive loop, whose last completion falls into the exceptions
                // that BindCallback ignores.
                this._udpClient.Close();
                // ServerClosed is sent before ClearVariable so the registered callbacks still
                // receive it.
                this.UdpNotifyEvent(this._host, UdpCallbackType.ServerClosed, null);
                this.ClearVariable();

            }
            catch (Exception e)
            {
                this.UdpException(this._host, e);
            }
        }
        #endregion
        #endregion
        #endregion

        #region I__Subject
        /// <summary>
        /// 記錄 事件處理
        /// </summary>
        /// <param name="obj">事件處理 物件</param>
        #region account:I__Subject

        public void RegisterCallback(Object obj)
        {
            if (obj == null)
                return;

            IUdpCallback callback = obj as IUdpCallback;
            if (callback == null)
                return;

            lock (this._iUdpCallbackCollection)
            {
                // Duplicates are ignored, so each callback hears an event once.
                if (this._iUdpCallbackCollection.Contains(callback))
                    return;

                this._iUdpCallbackCollection.Add(callback);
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

            IUdpCallback callback = obj as IUdpCallback;
            if (callback == null)
                return;

            lock (this._iUdpCallbackCollection)
            {
                if (!this._iUdpCallbackCollection.Contains(callback))
                    return;

                this._iUdpCallbackCollection.Remove(callback);
            }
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

            value = this._udpClient.Client.GetSocketOption(level, name);
            return true;
        }
        #endregion

        #region ___SetOption
        public bool SetOption(IHostInfo host, SocketOptionLevel level, SocketOptionName name, object value)
        {
            if (host == null)
                return false;

            // An unbound worker binds to the host and sets the option on the current client; a
            // later Bind or Close replaces that client, and the option goes with it.
            if (this._host == null)
            {
                this._host = host;
                this._udpClient.Client.SetSocketOption(level, name, value);
                return true;
            }

            if (host.Equals(this._host))
            {
                this._udpClient.Client.SetSocketOption(level, name, value);
                return true;
            }

            return false;
        }
        #endregion
        #endregion
    }
    #endregion
}

/*
 * Runs one asynchronous FTP operation per call: a file size query, a modification-time query, a
 * download into memory, or an upload from a stream. Each outcome is delivered as an
 * FTPResultEventArgs on the dispatcher of the thread that started the call. Each static entry
 * point builds a private client around one FtpWebRequest, arms timer 1, starts the async call and
 * returns the request's Abort as a cancel action. The completion callbacks and OnTimeout all run
 * under m_objSync and treat a null m_req as finished, so once one of them has reported and called
 * DeleteResource, the rest return without reporting. Transfers move in 5840-byte chunks by
 * chaining BeginRead or BeginWrite callbacks, and uploads can also report each written chunk
 * through FTPProcessEventArgs.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Threading;

namespace MELDARIA.WPFHelper
{
    /// <summary>
    ///     FTP 클라이언트
    /// </summary>
    public class FTPClient : IDisposable
    {
        /// <summary>
        /// The single request of this client, which also serves as the "still running" flag:
        /// DeleteResource and OnTimeout set it to null, and every callback checks it under
        /// m_objSync before doing anything.
        /// </summary>
        private FtpWebRequest m_req = null;
        /// <summary>
        /// Serializes the response, read, write and timeout handlers, which can run on different
        /// thread-pool or timer threads.
        /// </summary>
        private readonly object m_objSync = new object();
        /// <summary>
        /// Timer 1 on this helper is registered to OnTimeout in the constructor and armed by each
        /// request method.
        /// </summary>
        private TimerHelper m_thTimeout = new TimerHelper();

        /// <summary>
        /// The dispatcher of the thread that created the client; every result and progress delegate
        /// is posted to it, so handlers run on that thread rather than on the I/O thread.
        /// </summary>
        private Dispatcher m_dspWPF = null;
        private Action<object, FTPResultEventArgs> m_dlgResultCallback = null;
        private Action<object, FTPProcessEventArgs> m_dlgProcessCallback = null;

        /// <summary>
        /// One 5840-byte buffer is reused for every chunk: it holds download reads in ReadCallback
        /// and upload chunks in RequestStreamCallback and WriteCallback.
        /// </summary>
        private byte[] m_bDataBuff = null;

        /// <summary>
        /// Static credentials shared by all clients; the constructor copies them into a
        /// NetworkCredential, so a change affects only clients created afterwards.
        /// </summary>
        private static string m_sUser = "ftp";
        private static string m_sPassword = "<password>";

        /// <summary>
        /// Accumulates downloaded bytes until the response stream reports end of data.
        /// </summary>
        private MemoryStream m_msRequest = null;

        /// <summary>
        /// The caller's source stream; this class closes it on success, on failure and on timeout,
        /// so the caller must not reuse it after starting an upload.
        /// </summary>
        private Stream m_stUpload = null;
        /// <summary>
        /// Byte count of the chunk most recently read from m_stUpload; it is both the length passed
        /// to BeginWrite and the size reported to the progress callback.
        /// </summary>
        private int m_nWriteSize = 0;

        /// <summary>
        ///     User ID
        /// </summary>
        public static string User
        {
            get { return m_sUser; }
            set { m_sUser = value; }
        }

        /// <summary>
        ///     Password
        /// </summary>
        public static string Password
        {
            get { return m_sPassword; }
            set { m_sPassword = value; }
        }

        #region 클라이언트 요청
        /// <summary>
        ///     파일 크기 요청
        /// </summary>
        /// <param name="sRequestUri">요청 URI</param>
        /// <param name="dlgResultFileSize">결과 콜백</param>
        /// <param name="bKeepAlive">연결 유지 여부</param>
        /// <returns>요청 취소 동작</returns>
        public static Action GetFileSize(string sRequestUri, Action<object, FTPResultEventArgs> dlgResultFileSize, bool bKeepAlive)
        {
            // Sends SIZE; the result callback gets FileSize filled from the response's
            // ContentLength.
            var client = new FTPClient(sRequestUri, bKeepAlive);
            FtpWebRequest req = client.m_req;
            client.BeginGetResponse("SIZE", dlgResultFileSize);
            // Abort is bound to the request object taken before the request starts, so the returned
            // action still targets it after DeleteResource clears m_req.
            return req.Abort;
        }

        /// <summary>
        ///     날짜 타임스탬프 요청
        /// </summary>
        /// <param name="sRequestUri">요청 URI</param>
        /// <param name="dlgResultDateTimestamp">결과 콜백</param>
        /// <param name="bKeepAlive">연결 유지 여부</param>
        /// <returns>요청 취소 동작</returns>
        public static Action GetDateTimestamp(string sRequestUri, Action<object, FTPResultEventArgs> dlgResultDateTimestamp, bool bKeepAlive)
        {
            // Sends MDTM; the result callback gets TimeStamp filled from the response's
            // LastModified.
            var client = new FTPClient(sRequestUri, bKeepAlive);
            FtpWebRequest req = client.m_req;
            client.BeginGetResponse("MDTM", dlgResultDateTimestamp);
            return req.Abort;
        }

        /// <summary>
        ///     파일 다운로드 요청
        /// </summary>
        /// <param name="sRequestUri">요청 URI</param>
        /// <param name="dlgResultDownloadFile">결과 콜백</param>
        /// <param name="bKeepAlive">연결 유지 여부</param>
        /// <returns>요청 취소 동작</returns>
        public static Action DownloadFile(string sRequestUri, Action<object, FTPResultEventArgs> dlgResultDownloadFile, bool bKeepAlive)
        {
            // Sends RETR; on success the result callback gets ReceivedStream holding the whole
            // file, rewound to position 0.
            var client = new FTPClient(sRequestUri, bKeepAlive);
            FtpWebRequest req = client.m_req;
            client.BeginGetResponse("RETR", dlgResultDownloadFile);
            return req.Abort;
        }

        /// <summary>
        ///     파일 업로드 요청
        /// </summary>
        /// <param name="sRequestUri">요청 URI</param>
        /// <param name="stUpload">업로드 스트림</param>
        /// <param name="dlgResultUploadFile">결과 콜백</param>
        /// <param name="bKeepAlive">연결 유지 여부</param>
        /// <returns>요청 취소 동작</returns>
        public static Action UploadFile(string sRequestUri, Stream stUpload, Action<object, FTPResultEventArgs> dlgResultUploadFile, bool bKeepAlive)
        {
            // Upload without progress reports: m_dlgProcessCallback stays null, so WriteCallback
            // posts only the final result.
            var client = new FTPClient(sRequestUri, bKeepAlive);
            FtpWebRequest req = client.m_req;
            client.UploadFile(stUpload, dlgResultUploadFile);
            return req.Abort;
        }

        /// <summary>
        ///     콜백 처리가 포함된 파일 업로드 요청
        /// </summary>
        /// <param name="sRequestUri">요청 URI</param>
        /// <param name="stUpload">업로드 스트림</param>
        /// <param name="dlgResultUploadFile">결과 콜백</param>
        /// <param name="dlgProcessUploadFile">진행 콜백</param>
        /// <param name="bKeepAlive">연결 유지 여부</param>
        /// <returns>요청 취소 동작</returns>
        public static Action UploadFile(string sRequestUri, Stream stUpload, Action<object, FTPResultEventArgs> dlgResultUploadFile, Action<object, FTPProcessEventArgs> dlgProcessUploadFile, bool bKeepAlive)
        {
            // Same upload path, but WriteCallback also posts one FTPProcessEventArgs per chunk
            // written.
            var client = new FTPClient(sRequestUri, bKeepAlive);
            FtpWebRequest req = client.m_req;
            client.UploadFile(stUpload, dlgResultUploadFile, dlgProcessUploadFile);
            return req.Abort;
        }
        #endregion

        private FTPClient(string sRequestUri, bool bKeepAlive)
        {
            try
            {
                // Captured here because the static entry points run on the caller's thread, while
                // the callbacks later run elsewhere.
                m_dspWPF = Dispatcher.CurrentDispatcher;
                // Registering the timer before the request is created means the timer is ready by
                // the time a request method arms it with Start.
                m_thTimeout.RegisterTimer(1, OnTimeout);

                // WebRequest.Create picks the request type from the URI scheme, so a non-ftp URI
                // yields another WebRequest type that the check below rejects.
                WebRequest req = WebRequest.Create(sRequestUri);
                if (req == null)
                {
                    throw new Exception("Error");
                }

                FtpWebRequest freq = req as FtpWebRequest;
                if (freq == null)
                {
                    throw new Exception("Error");
                }
                m_req = freq;
                m_req.Credentials = new NetworkCredential(User, Password);
                // A null proxy makes the request connect directly instead of going through the
                // system's default proxy.
                m_req.Proxy = null;
                m_req.KeepAlive = bKeepAlive;
            }
            catch (Exception exception)
            {
                // The exception is logged and rethrown, so the static entry point throws instead
                // of returning a cancel action.
                LoggingHelper.ErrorLog(exception);
                throw exception;
            }
            
        }

        /// <summary>
        ///     소멸자
        /// </summary>
        ~FTPClient()
        {
            // Runs DeleteResource through Dispose if the client is collected while it still holds
            // its timer.
            Dispose();
        }

        /// <summary>
        ///     리소스 해제
        /// </summary>
        public void Dispose()
        {
            DeleteResource();

            // Once resources are released here, the finalizer has nothing left to do.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        ///     리소스 해제
        /// </summary>
        private void DeleteResource()
        {
            // The null checks let DeleteResource run more than once, which happens when
            // OnTimeout's finally follows a callback's own cleanup. Clearing the timer together
            // with m_req keeps it valid for any callback that passes its m_req check.
            if (m_thTimeout != null)
            {
                m_thTimeout.Stop(1);
                m_thTimeout.Close();
                m_thTimeout = null;
            }

            if (m_req != null)
            {
                // With m_req null, any callback still in flight for this request returns at its
                // first check.
                m_req = null;
            }
        }

        #region 타임아웃
        /// <summary>
        ///     타임아웃 처리
        /// </summary>
        /// <param name="sender">이벤트 발생 객체</param>
        /// <param name="e">이벤트</param>
        private void OnTimeout(object sender, EventArgs e)
        {
            // The lock keeps the timeout from interleaving with a response, read or write callback
            // that is mid-step.
            lock (m_objSync)
            try
            {
                try
                {
                    FtpWebRequest req = m_req;
                    if (req == null)
                    {
                        return;
                    }

                    // m_req is cleared before aborting, so the aborted operation's callback returns
                    // without reporting.
                    m_req = null;
                    req.Abort();
                    // On an upload timeout the caller's stream is closed here, because no callback
                    // will reach its own close.
                    if (m_stUpload != null)
                    {
                        m_stUpload.Close();
                    }

                    // Reports failure with IsSuccess false. req.RequestUri is read from the local
                    // copy because m_req is already null.
                    m_dspWPF.BeginInvoke(DispatcherPriority.Send, m_dlgResultCallback, this, new FTPResultEventArgs(req.RequestUri, false));
                }
                catch (Exception exception)
                {
                    LoggingHelper.ErrorLog(exception);
                }
            }
            finally
            {
                // Runs even on the early return, so the timer is always stopped and closed once it
                // has fired.
                DeleteResource();
            }
        }
        #endregion

        #region 서버 응답 처리
        /// <summary>
        ///     서버 응답 처리
        /// </summary>
        /// <param name="ar">비동기 결과</param>
        private void ResponseCallback(IAsyncResult ar)
        {
            lock (m_objSync)
            try
            {
                if (m_req == null)
                {
                    return;
                }

                // The first callback disarms the timeout, and nothing restarts it, so later chunk
                // reads run without a timer.
                m_thTimeout.Stop(1);

                // FTP errors surface as exceptions from EndGetResponse and go to the catch, which
                // reports IsSuccess false.
                FtpWebResponse resp = m_req.EndGetResponse(ar) as FtpWebResponse;
                if (resp == null)
                {
                    return;
                }
                
                // The method string set in BeginGetResponse picks the branch; SIZE and MDTM finish
                // at once, while RETR begins the chunked read loop.
                if (m_req.Method == "SIZE") // 파일 크기
                {
                    m_dspWPF.BeginInvoke(DispatcherPriority.Send, m_dlgResultCallback, this, new FTPResultEventArgs(m_req.RequestUri, true, resp.ContentLength));
                    resp.Close();
                    DeleteResource();
                }
                else if (m_req.Method == "MDTM") // 완료 날짜
                {
                    m_dspWPF.BeginInvoke(DispatcherPriority.Send, m_dlgResultCallback, this, new FTPResultEventArgs(m_req.RequestUri, true, resp.LastModified));
                    resp.Close();
                    DeleteResource();
                }
                else if (m_req.Method == "RETR") // 데이터
                {
                    // The buffer and the accumulator are created only for RETR, because
                    // ReadCallback is the only code that uses them.
                    m_bDataBuff = new byte[5840];
                    m_msRequest = new MemoryStream();

                    Stream st = resp.GetResponseStream();
                    // The response stream travels as AsyncState, so ReadCallback can end the read
                    // and chain the next one on the same stream.
                    st.BeginRead(m_bDataBuff, 0, m_bDataBuff.Length, new AsyncCallback(ReadCallback), st);
                }
            }
            catch (Exception exception)
            {
                LoggingHelper.ErrorLog(exception);
                m_dspWPF.BeginInvoke(DispatcherPriority.Send, m_dlgResultCallback, this, new FTPResultEventArgs(m_req.RequestUri, false));
                DeleteResource();
            }
        }
        #endregion

        #region 데이터 Read
        /// <summary>
        ///     데이터 Read 처리
        /// </summary>
        /// <param name="ar">비동기 결과</param>
        private void ReadCallback(IAsyncResult ar)
        {
            lock (m_objSync)
            try
            {
                if (m_req == null)
                {
                    return;
                }

                m_thTimeout.Stop(1);
                
                Stream st = ar.AsyncState as Stream;
                int nReadSize = st.EndRead(ar);
                // A positive count means more data may follow, so the chunk is appended and
                // another read is queued. For example, a 12000-byte file reads 5840, 5840 and 320
                // bytes, then 0, which ends the loop.
                if (nReadSize > 0)
                {
                    m_msRequest.Write(m_bDataBuff, 0, nReadSize);
                    st.BeginRead(m_bDataBuff, 0, m_bDataBuff.Length, new AsyncCallback(ReadCallback), st);
                }
                else
                {
                    st.Close();

                    // The data is copied into a fresh stream rewound to 0, so the handler can read
                    // it from the start without the accumulator's position or lifetime.
                    MemoryStream ms = new MemoryStream();
                    m_msRequest.WriteTo(ms);
                    ms.Seek(0, SeekOrigin.Begin);
                    m_msRequest.Close();
                    m_msRequest = null;
                    m_bDataBuff = null;
                    m_dspWPF.BeginInvoke(DispatcherPriority.Send, m_dlgResultCallback, this, new FTPResultEventArgs(m_req.RequestUri, true, ms));
                    DeleteResource();
                }
            }
            catch (Exception exception)
            {
                LoggingHelper.ErrorLog(exception);
                m_dspWPF.BeginInvoke(DispatcherPriority.Send, m_dlgResultCallback, this, new FTPResultEventArgs(m_req.RequestUri, false));
                DeleteResource();
            }
        }
        #endregion

        #region 파일 업로드
        /// <summary>
        ///     업로드 스트림 요청
        /// </summary>
        /// <param name="ar">비동기 결과</param>
        private void RequestStreamCallback(IAsyncResult ar)
        {
            lock (m_objSync)
            try
            {
                if (m_req == null)
                {
                    return;
                }

                m_thTimeout.Stop(1);
                // The request stream must be obtained before any bytes are written; getting it can
                // throw, for example when the server refuses the upload.
                Stream st = m_req.EndGetRequestStream(ar);
                m_bDataBuff = new byte[5840];
                // The caller's stream is read synchronously, and only the network write is
                // asynchronous.
                m_nWriteSize = m_stUpload.Read(m_bDataBuff, 0, m_bDataBuff.Length);
                if (m_nWriteSize > 0)
                {
                    st.BeginWrite(m_bDataBuff, 0, m_nWriteSize, new AsyncCallback(WriteCallback), st);
                }
                else
                {
                    // An empty source stream ends here: success is reported after the first read
                    // returns 0, without a write and without calling GetResponse.
                    st.Close();
                    m_stUpload.Close();
                    m_bDataBuff = null;
                    m_dspWPF.BeginInvoke(DispatcherPriority.Send, m_dlgResultCallback, this, new FTPResultEventArgs(m_req.RequestUri, true));
                    DeleteResource();
                }
            }
            catch (Exception exception)
            {
                LoggingHelper.ErrorLog(exception);
                m_stUpload.Close();
                m_dspWPF.BeginInvoke(DispatcherPriority.Send, m_dlgResultCallback, this, new FTPResultEventArgs(m_req.RequestUri, false));
                DeleteResource();
            }
        }

        /// <summary>
        ///     파일 업로드 요청
        /// </summary>
        /// <param name="ar">비동기 결과</param>
        private void WriteCallback(IAsyncResult ar)
        {
            lock (m_objSync)
            try
            {
                if (m_req == null)
                {
                    return;
                }

                // The request stream arrives as AsyncState, so each write can chain the next one
                // on the same stream.
                Stream st = ar.AsyncState as Stream;
                st.EndWrite(ar);
                if (m_dspWPF != null)
                {
                    if (m_dlgProcessCallback != null)
                    {
                        // DataSize is the size of the chunk just written, not a running total. For
                        // example, a 6000-byte source gives reports of 5840 and then 160, and a
                        // handler must sum them to show overall progress.
                        m_dspWPF.BeginInvoke(DispatcherPriority.Send, m_dlgProcessCallback, this, new FTPProcessEventArgs(m_req.RequestUri, true, m_nWriteSize));
                    }
                }
                m_nWriteSize = m_stUpload.Read(m_bDataBuff, 0, m_bDataBuff.Length);
                if (m_nWriteSize > 0)
                {
                    st.BeginWrite(m_bDataBuff, 0, m_nWriteSize, new AsyncCallback(WriteCallback), st);
                }
                else
                {
                    st.Close();
                    m_stUpload.Close();
                    m_bDataBuff = null;
                    // Once the request stream is closed, GetResponse completes the transfer with
                    // the server. It blocks this callback thread while m_objSync is held.
                    FtpWebResponse resp = m_req.GetResponse() as FtpWebResponse;
                    if (resp != null)
                    {
                        resp.Close();
                    }
                    m_dspWPF.BeginInvoke(DispatcherPriority.Send, m_dlgResultCallback, this, new FTPResultEventArgs(m_req.RequestUri, true));
                    DeleteResource();
                }
            }
            catch (Exception exception)
            {
                LoggingHelper.ErrorLog(exception);
                // Any failure while writing also closes the caller's stream before the failure is
                // reported.
                m_stUpload.Close();
                m_dspWPF.BeginInvoke(DispatcherPriority.Send, m_dlgResultCallback, this, new FTPResultEventArgs(m_req.RequestUri, false));
                DeleteResource();
            }
        }
        #endregion

        /// <summary>
        ///     데이터 요청 처리
        /// </summary>
        /// <param name="sMethod">FTP 메소드</param>
        /// <param name="dlgCallback">콜백</param>
        private void BeginGetResponse(string sMethod, Action<object, FTPResultEventArgs> dlgCallback)
        {
            // The method has to be set before BeginGetResponse is called; ResponseCallback later
            // branches on this same string.
            m_req.Method = sMethod;
            m_dlgResultCallback = dlgCallback;
            // The timer is armed before the request begins, so a server that never answers ends in
            // OnTimeout with a failure report.
            m_thTimeout.Start(1, 3000);
            m_req.BeginGetResponse(new AsyncCallback(ResponseCallback), null);
        }

        /// <summary>
        ///     파일 업로드 요청
        /// </summary>
        /// <param name="stUpload">업로드 스트림</param>
        /// <param name="dlgResultUploadFile">결과 콜백</param>
        private void UploadFile(Stream stUpload, Action<object, FTPResultEventArgs> dlgResultUploadFile)
        {
            // STOR through WebRequestMethods; the data is sent from RequestStreamCallback once the
            // request stream is available.
            m_req.Method = WebRequestMethods.Ftp.UploadFile;
            m_stUpload = stUpload;
            m_dlgResultCallback = dlgResultUploadFile;
            m_thTimeout.Start(1, 3000);
            m_req.BeginGetRequestStream(new AsyncCallback(RequestStreamCallback), null);
        }

        /// <summary>
        ///     콜백 처리가 포함된 파일 업로드 요청
        /// </summary>
        /// <param name="stUpload">업로드 스트림</param>
        /// <param name="dlgResultUploadFile">결과 콜백</param>
        /// <param name="dlgProcessUploadFile">진행 콜백</param>
        private void UploadFile(Stream stUpload, Action<object, FTPResultEventArgs> dlgResultUploadFile, Action<object, FTPProcessEventArgs> dlgProcessUploadFile)
        {
            m_req.Method = WebRequestMethods.Ftp.UploadFile;
            m_stUpload = stUpload;
            m_dlgResultCallback = dlgResultUploadFile;
            // The only place a progress callback is stored; WriteCallback skips progress when this
            // stays null.
            m_dlgProcessCallback = dlgProcessUploadFile;
            m_thTimeout.Start(1, 3000);
            m_req.BeginGetRequestStream(new AsyncCallback(RequestStreamCallback), null);
        }
    }

    /// <summary>
    ///     결과에 관한 이벤트 인자
    /// </summary>
    public class FTPResultEventArgs : EventArgs
    {
        /// <summary>
        ///     URI
        /// </summary>
        public Uri RequestUri { get; private set; }

        /// <summary>
        ///     성공 여부
        /// </summary>
        public bool IsSuccess { get; private set; }

        /// <summary>
        ///     데이터 스트림
        /// </summary>
        public MemoryStream ReceivedStream { get; private set; }

        /// <summary>
        ///     파일 크기
        /// </summary>
        public long FileSize { get; private set; }

        /// <summary>
        ///     타임 스탬프
        /// </summary>
        public DateTime TimeStamp { get; private set; }

        /// <summary>
        ///     기본 생성자
        /// </summary>
        /// <param name="uriRequest">요청 URI</param>
        /// <param name="bSuccess">성공 여부</param>
        public FTPResultEventArgs(Uri uriRequest, bool bSuccess)
        {
            // FileSize, TimeStamp and ReceivedStream keep their defaults (0, DateTime.MinValue,
            // null). This constructor is used for failures and for upload success.
            RequestUri = uriRequest;
            IsSuccess = bSuccess;
        }

        /// <summary>
        ///     데이터 스트림 생성자
        /// </summary>
        /// <param name="uriRequest">요청 URI</param>
        /// <param name="bSuccess">성공 여부</param>
        /// <param name="ms">수신 데이터 스트림</param>
        public FTPResultEventArgs(Uri uriRequest, bool bSuccess, MemoryStream ms)
        {
            RequestUri = uriRequest;
            IsSuccess = bSuccess;
            // The handler receives the stream and is responsible for it from then on; nothing in
            // FTPClient closes it.
            ReceivedStream = ms;
        }

        /// <summary>
        ///     파일 크기 생성자
        /// </summary>
        /// <param name="uriRequest">요청 URI</param>
        /// <param name="bSuccess">성공 여부</param>
        /// <param name="nFileSize">파일 크기</param>
        public FTPResultEventArgs(Uri uriRequest, bool bSuccess, long nFileSize)
        {
            RequestUri = uriRequest;
            IsSuccess = bSuccess;
            // Used only for SIZE results, where the value comes from the response's ContentLength.
            FileSize = nFileSize;
        }

        /// <summary>
        ///     타임스탬프 생성자
        /// </summary>
        /// <param name="uriRequest">요청 URI</param>
        /// <param name="bSuccess">성공 여부</param>
        /// <param name="ts">타임 스탬프</param>
        public FTPResultEventArgs(Uri uriRequest, bool bSuccess, DateTime ts)
        {
            RequestUri = uriRequest;
            IsSuccess = bSuccess;
            // Used only for MDTM results, where the value comes from the response's LastModified.
            TimeStamp = ts;
        }
    }

    /// <summary>
    ///     진행에 관한 이벤트 인자
    /// </summary>
    public class FTPProcessEventArgs : EventArgs
    {
        /// <summary>
        ///     URI
        /// </summary>
        public Uri RequestUri { get; private set; }

        /// <summary>
        ///     성공 여부
        /// </summary>
        public bool IsSuccess { get; private set; }

        /// <summary>
        ///     데이터 크기
        /// </summary>
        public int DataSize { get; private set; }

        /// <summary>
        ///     생성자
        /// </summary>
        /// <param name="uriRequest">요청 URI</param>
        /// <param name="bSuccess">성공 여부</param>
        /// <param name="nDataSize">데이터 크기</param>
        public FTPProcessEventArgs(Uri uriRequest, bool bSuccess, int nDataSize)
        {
            // FTPClient always passes true for bSuccess and the byte count of one written chunk
            // for nDataSize.
            RequestUri = uriRequest;
            IsSuccess = bSuccess;
            DataSize = nDataSize;
        }
    }
}

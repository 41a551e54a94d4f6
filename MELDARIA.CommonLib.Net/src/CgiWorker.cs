/*
 * Sends HTTP GET and POST requests to a CGI host without blocking the caller and reports the
 * results to registered ICgiCallback listeners. Get and Post store the host and any timeout in
 * fields, then run each step through delegates started with BeginInvoke. A GET runs
 * GetWebResponse, then GetResponseCallback, then EndGetProcess. A POST first writes its body with
 * WriteData or WriteAuthenticatedData, and its callback then starts the same response chain.
 * Listeners get the status first and then the body, decoded as Shift_JIS. Failures reach them as
 * CgiWebException or CgiException along with the stored host.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MELDARIA.CommonLib.Net.Interface;
using System.Net;
using System.IO;
using System.Text;

namespace MELDARIA.CommonLib.Net 
{
	/// <summary>
	/// Cgiクライアント機能
	/// </summary>
	public class CgiWorker : ICgiResponsibility
	{
		/// <summary>
		/// Listeners notified of statuses, bodies and exceptions; RegisterCallback keeps duplicates
		/// out.
		/// </summary>
		private ObservableCollection<ICgiCallback> _iCgiCallback;
		/// <summary>
		/// Code page used to decode every response body in EndGetProcess; any charset the server
		/// sends is not read.
		/// </summary>
		private string encodingCodepage = "Shift_JIS";

		/// <summary>
		/// Host of the latest Get or Post. Exception callbacks report this field's value when they
		/// run, which may be on another thread after a later call has replaced it.
		/// </summary>
		private ICgiHostInfo _host;
		private bool _useOfProxy;
		/// <summary>
		/// Set by the timeout overloads and kept for later calls. A value of 0 or less leaves the
		/// request's own timeout in place.
		/// </summary>
		private int _timeout;
		
		/// <summary>
		/// デフォルトタイムアウト時間
		/// </summary>
		int _defaultTimeout = 10000;

		/// <summary>
		/// Signatures for the steps run through BeginInvoke; each callback gets its delegate back
		/// from AsyncState so it can call EndInvoke.
		/// </summary>
		private delegate HttpWebResponse GetResponseAsyncDelegate(WebRequest webRequest);
		private delegate WebRequest WriteDataAsyncDelegate(WebRequest webRequest, byte[] data);
		private delegate WebRequest WriteAuthenticatedDataAsyncDelegate(WebRequest webRequest, ICgiPostDataCreator data, string userName, string password);

		public CgiWorker()
		{
			_iCgiCallback = new ObservableCollection<ICgiCallback>();
			_host = null;
			//デフォルトはProxyあり
			_useOfProxy = true;
			_timeout = _defaultTimeout;
			this.optionalObject = null;
		}

		/// <summary>
		/// オプション情報格納用プロパティ
		/// </summary>
		public object optionalObject
		{
			get;
			set;
		}

		#region private

		/// <summary>
		/// HTTP Get処理
		/// </summary>
		/// <param name="requestUrl">接続先のURL文字列</param>
		/// <param name="userName">BASIC認証のユーザ名</param>
		/// <param name="password">BASIC認証のパスワード</param>
		private void BeginGetProcess(string requestUrl, string userName, string password)
		{
			try
			{
				HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(requestUrl);

				SetAuthentication(webRequest, userName, password);
				SetTimeoutAndProxy(webRequest);

				// Asks for the connection to be closed after the response instead of kept open.
				webRequest.KeepAlive = false;
				// リクエストに GetResponse メソッドを装着したデリゲートを作成
				GetResponseAsyncDelegate asyncDelegate = new GetResponseAsyncDelegate(GetWebResponse);
				// Passing the delegate as the state object lets GetResponseCallback call EndInvoke
				// on it; this method returns at once.
				asyncDelegate.BeginInvoke(webRequest, new AsyncCallback(GetResponseCallback), asyncDelegate);
			}
			catch (WebException exception)
			{
				CatchWebException(exception);
			}
			catch (Exception exception)
			{
				CatchException(exception);
			}
		}

		/// <summary>
		/// HTTP Get処理(End処理)
		/// </summary>
		/// <param name="httpWebResponse"></param>
		private void EndGetProcess(HttpWebResponse httpWebResponse)
		{
			Stream resStream = null;
			StreamReader responseBodyStream = null;
			
			// Read once so that both rounds of listener calls report the same host.
			ICgiHostInfo host = this._host;
			try
			{
				HttpStatusCode responseStatusCode = httpWebResponse.StatusCode;
				string responseMsg = httpWebResponse.StatusDescription;

				// The status goes out before the body is read, so listeners see it even if reading
				// the body then fails.
				foreach (ICgiCallback callback in _iCgiCallback)
				{
					callback.ReceiveCgiStatus(host, responseStatusCode, responseMsg);
				}

				resStream = httpWebResponse.GetResponseStream();
				responseBodyStream = new StreamReader(resStream, Encoding.GetEncoding(encodingCodepage));
				{
					// Reads the whole body into one string before any listener is called.
					String responseBodyMsg = responseBodyStream.ReadToEnd();

					foreach (ICgiCallback callback in _iCgiCallback)
					{
						callback.ReceiveCgiMessage(host, responseStatusCode, responseMsg, responseBodyMsg);
					}
				}
			}
			catch (WebException exception)
			{
				CatchWebException(exception);
			}
			catch (Exception exception)
			{
				CatchException(exception);
			}
			finally
			{
				//ストリームクローズ
				if (resStream != null)
				{
					resStream.Close();
				}
			
				if (responseBodyStream != null)
				{
					responseBodyStream.Close();
				}
			}
		}

		/// <summary>
		/// HTTPリスエストから返却(HTTPResponse)を返却する関数
		/// </summary>
		/// <param name="request"></param>
		private HttpWebResponse GetWebResponse(WebRequest request)
		{
			try
			{
				// GetResponse throws WebException for an error status such as 404. That path
				// reports to the listeners and returns null, so GetResponseCallback stops without
				// calling EndGetProcess.
				return (HttpWebResponse)request.GetResponse();
			}
			catch (WebException exception)
			{
				CatchWebException(exception);
				return null;
			}
			catch (Exception exception)
			{
				CatchException(exception);
				return null;
			}
		}

		/// <summary>
		/// HTTPリスエストから返却(HTTPResponse)を返却する関数
		/// </summary>
		/// <param name="ar"></param>
		private void GetResponseCallback(IAsyncResult ar)
		{
			try
			{
				GetResponseAsyncDelegate asyncDelegate = (GetResponseAsyncDelegate)ar.AsyncState;
				HttpWebResponse httpWebResponse = asyncDelegate.EndInvoke(ar);
				// Null means GetWebResponse has already reported the failure.
				if (httpWebResponse == null)
				{
					return;
				}

				EndGetProcess(httpWebResponse);
			}
			catch (WebException exception)
			{
				CatchWebException(exception);
			}
			catch (Exception exception)
			{
				CatchException(exception);
			}
		}

		/// <summary>
		/// HTTP Post処理
		/// </summary>
		/// <param name="requestUrl">接続先のURL文字列</param>
		/// <param name="data">Cgiのヘッダーと送信データ</param>
		/// <param name="userName">BASIC認証のユーザ名</param>
		/// <param name="password">BASIC認証のパスワード</param>
		private void BeginPostProcess(string requestUrl, ICgiPostDataCreator data, string userName, string password)
		{
			try
			{
				HttpWebRequest webRequest = null;
				// Credentials are used only when both user name and password are non-null; if
				// either is null, the plain POST path below runs.
				if (userName == null || password == null)
				{
					webRequest = (HttpWebRequest)WebRequest.Create(requestUrl);
				}
				else
				{
					// Built from GetHostAddress, the host's IP and port. If that address is null,
					// Create throws and the failure reaches the listeners as CgiException.
					webRequest = (HttpWebRequest)WebRequest.Create(GetHostAddress());
				}

				SetAuthentication(webRequest, userName, password);
				SetTimeoutAndProxy(webRequest);
				webRequest.KeepAlive = false;

				// データを送る場合
				if (userName == null || password == null)
				{
					// GetPostData empties the creator's queue, so the same creator has to be
					// refilled before it is posted again.
					byte[] buf = data.GetPostData();
					// メソッドの指定
					webRequest.Method = "POST";
					// ContentType and ContentLength are set here, before WriteData opens the
					// request stream.
					webRequest.ContentType = data.GetContentType();
					//送信するサイズを伝える.
					webRequest.ContentLength = buf.Length;

					// リクエストに WriteData メソッドを装着したデリゲートを作成
					WriteDataAsyncDelegate asyncDelegate = new WriteDataAsyncDelegate(WriteData);
					// Writing runs on a pool thread; WriteDataCallback then starts the response
					// step.
					asyncDelegate.BeginInvoke(webRequest, buf, new AsyncCallback(WriteDataCallback), asyncDelegate);
				}
				//認証ありのHttpPost実現するため.
				else
				{
					// Only this request's URI is used later; its method and other settings are not
					// carried over.
					webRequest = (HttpWebRequest)WebRequest.Create(requestUrl);
					webRequest.Method = "GET";
					// リクエストに WriteData メソッドを装着したデリゲートを作成
					WriteAuthenticatedDataAsyncDelegate asyncDelegate = new WriteAuthenticatedDataAsyncDelegate(WriteAuthenticatedData);
					// The body is built inside WriteAuthenticatedData on the pool thread, not
					// here.
					asyncDelegate.BeginInvoke(webRequest, data, userName, password, new AsyncCallback(WriteAuthenticatedDataCallback), asyncDelegate);
				}
			}
			catch (WebException exception)
			{
				CatchWebException(exception);
			}
			catch (Exception exception)
			{
				CatchException(exception);
			}
		}

		/// <summary>
		/// HTTP Post処理(End処理)
		/// </summary>
		/// <param name="httpWebRequest"></param>
		private void EndPostProcess(HttpWebRequest httpWebRequest)
		{
			try
			{
				// リクエストに GetResponse メソッドを装着したデリゲートを作成
				GetResponseAsyncDelegate asyncDelegate = new GetResponseAsyncDelegate(GetWebResponse);
				// Chains into the same response handling as GET, so POST results reach listeners
				// through EndGetProcess.
				asyncDelegate.BeginInvoke(httpWebRequest, new AsyncCallback(GetResponseCallback), asyncDelegate);
			}
			catch (WebException exception)
			{
				CatchWebException(exception);
			}
			catch (Exception exception)
			{
				CatchException(exception);
			}
		}

		/// <summary>
		/// HTTPリクエストにデータを書き出す関数
		/// </summary>
		/// <param name="request"></param>
		/// <param name="data"></param>
		private WebRequest WriteData(WebRequest request, byte[] data)
		{
			try
			{
				// Closing the stream before returning completes the body before GetResponse is
				// called.
				Stream stream = request.GetRequestStream();
				stream.Write(data, 0, data.Length);
				stream.Close();
				return request;
			}
			catch (WebException exception)
			{
				CatchWebException(exception);
				// Null tells the caller that the failure has already been reported.
				return null;
			}
			catch (Exception exception)
			{
				CatchException(exception);
				return null;	
			}
		}

		/// <summary>
		/// HTTPリクエストにデータを書き出す関数( CGIで認証が必要な場合排他処理のため出力)
		/// </summary>
		/// <param name="request"></param>
		/// <param name="data"></param>
		/// <param name="userName"></param>
		/// <param name="password"></param>
		private WebRequest WriteAuthenticatedData(WebRequest request, ICgiPostDataCreator data, string userName, string password)
		{
			try
			{
				byte[] buffer = data.GetPostData();
				// Replaces the passed placeholder with a fresh request for the same URL, the host's
				// full URL as it was when Post was called.
				request = (HttpWebRequest)WebRequest.Create(request.RequestUri);
				(request as HttpWebRequest).PreAuthenticate = true;
				(request as HttpWebRequest).KeepAlive = false;

				// Credentials, timeout and proxy are applied again because the new request does
				// not carry over any of the earlier settings.
				SetAuthentication(request, userName, password);
				SetTimeoutAndProxy(request);
				//ヘッダ部の出力
				// メソッドの指定
				request.Method = "POST";
				request.ContentType = data.GetContentType();
				//送信するサイズを伝える.
				request.ContentLength = buffer.Length;

				// WriteData returns null on failure, and this method passes that null on
				// unchanged.
				request = WriteData(request, buffer);
				return request;
			}
			catch (WebException exception)
			{
				CatchWebException(exception);
				return null;
			}
			catch (Exception exception)
			{
				CatchException(exception);
				return null;	
			}
		}


		/// <summary>
		/// HTTPリクエストにデータを書き出す関数
		/// </summary>
		/// <param name="ar"></param>
		private void WriteDataCallback(IAsyncResult ar)
		{
			try
			{
				WriteDataAsyncDelegate asyncDelegate = (WriteDataAsyncDelegate)ar.AsyncState;
				HttpWebRequest httpWebRequest = (HttpWebRequest)asyncDelegate.EndInvoke(ar);

				if (httpWebRequest == null)
				{
					//何らかのExceptionが発生した為、何もしない.
					return;
				}

				EndPostProcess(httpWebRequest);
			}
			catch (WebException exception)
			{
				CatchWebException(exception);
			}
			catch (Exception exception)
			{
				CatchException(exception);
			}
		}

		/// <summary>
		/// HTTPリクエストにデータを書き出す関数(認証必要Cgi対応版)
		/// </summary>
		/// <param name="ar"></param>
		private void WriteAuthenticatedDataCallback(IAsyncResult ar)
		{
			try
			{
				WriteAuthenticatedDataAsyncDelegate asyncDelegate = (WriteAuthenticatedDataAsyncDelegate)ar.AsyncState;
				HttpWebRequest httpWebRequest = (HttpWebRequest)asyncDelegate.EndInvoke(ar);
				if (httpWebRequest == null)
				{
					//何らかのExceptionが発生した為、何もしない.
					return;
				}

				// From here the authenticated POST follows the same response path as the plain
				// one.
				EndPostProcess(httpWebRequest);
			}
			catch (WebException exception)
			{
				CatchWebException(exception);
			}
			catch (Exception exception)
			{
				CatchException(exception);
			}
		}

		/// <summary>
		/// BASIC認証のセット
		/// </summary>
		private void SetAuthentication(WebRequest request, string userName, string password)
		{
			// With either value null no credentials are set, and the request goes out without
			// authentication.
			if (userName != null && password != null)
			{
				request.Credentials = new NetworkCredential(userName, password);
			}
		}

		/// <summary>
		/// タイムアウト期間のセット
		/// </summary>
		/// <param name="request"></param>
		private void SetTimeoutAndProxy(WebRequest request)
		{
			// A value of 0 or less keeps the request's default timeout; 10000 means ten seconds,
			// since WebRequest.Timeout is in milliseconds.
			if (_timeout > 0)
			{
				// タイムアウト時間設定
				request.Timeout = _timeout;
			}

			//プロキシ通信を行わないように指定
			if (!_useOfProxy)
			{
				// A null Proxy makes the request connect directly instead of through the system
				// proxy.
				request.Proxy = null;
			}
		}

		/// <summary>
		/// HTTPPostの送信先URLの作成
		/// </summary>
		/// <returns></returns>
		private string GetHostAddress()
		{
			// Returns null when no host is stored, when its address does not parse, or when it is
			// neither IPv4 nor IPv6.
			if (_host == null)
			{
				return null;
			}

			String address = null;
			IPAddress ipAddress = null;
			if (!IPAddress.TryParse(_host.GetIPAddress(), out ipAddress))
			{
				return null;
			}

			switch (ipAddress.AddressFamily)
			{
				case System.Net.Sockets.AddressFamily.InterNetwork:
					address = "http://" + _host.GetIPAddress() + ":" + _host.GetPort().ToString() + "/";
					break;
				case System.Net.Sockets.AddressFamily.InterNetworkV6:
					address = "http://[" + _host.GetIPAddress() + "]:" + _host.GetPort().ToString() + "/";
					break;
				default:
					break;
			}
			return address;
		}
		#endregion

		#region コールバック送信
		/// <summary>
		/// Web例外発生時のコールバック
		/// </summary>
		/// <param name="e"></param>
		private void CatchWebException(WebException e)
		{
			// Listeners are called in registration order on the thread that caught the failure:
			// the caller's thread for setup errors, a pool thread after that.
			if (_iCgiCallback != null)
			{
				foreach (ICgiCallback callback in _iCgiCallback)
				{
					callback.CgiWebException(_host, e);
				}
			}
		}
		#endregion

		/// <summary>Exception発生時のコールバック
		/// </summary>
		/// <param name="e"></param>
		private void CatchException(Exception e) {
			// Same dispatch as CatchWebException, used for failures of any other type.
			if (this._iCgiCallback != null) {
				foreach (ICgiCallback callback in this._iCgiCallback) {
					callback.CgiException(this._host, e);
				}
			}
		}

		#region CoreApi機能
		/// <summary>
		/// コールバックの登録
		/// </summary>
		/// <param name="obj"></param>
		public void RegisterCallback(ICgiCallback obj)
		{
			// Duplicates are ignored, so a listener added twice is still notified once per event.
			if (!_iCgiCallback.Contains(obj))
			{
				_iCgiCallback.Add(obj);
			}
		}

		/// <summary>
		/// コールバックの削除
		/// </summary>
		/// <param name="obj"></param>
		public void ReleaseCallback(ICgiCallback obj)
		{
			// Removing a listener that is not registered does nothing.
			if (_iCgiCallback.Contains(obj))
			{
				_iCgiCallback.Remove(obj);
			}
		}
		#endregion CoreApi機能

		#region API機能追加
		/// <summary>
		/// ICgiResponsibility.Get実装用
		/// </summary>
		/// <param name="host"></param>
		public void Get(ICgiHostInfo host)
		{
			Get(host, null, null);
		}

		/// <summary>
		/// ICgiResponsibility.Get実装用
		/// </summary>
		/// <param name="host"></param>
		/// <param name="timeout"></param>
		public void Get(ICgiHostInfo host, int timeout)
		{
			Get(host, null, null, timeout);
		}

		/// <summary>
		/// ICgiResponsibility.Get実装用
		/// </summary>
		/// <param name="host"></param>
		/// <param name="userName"></param>
		/// <param name="password"></param>
		public void Get(ICgiHostInfo host, string userName, string password)
		{
			// Stored before the request starts, so exceptions raised while building the request
			// also report this host.
			_host = host;
			// The request goes to the host's full URL from GetUrl, not to its IP and port.
			BeginGetProcess(host.GetUrl(), userName, password);
		}

		/// <summary>
		/// ICgiResponsibility.Get実装用
		/// </summary>
		/// <param name="host"></param>
		/// <param name="userName"></param>
		/// <param name="password"></param>
		/// <param name="timeout"></param>
		public void Get(ICgiHostInfo host, string userName, string password, int timeout)
		{
			// Stays in effect for later calls on this worker that pass no timeout.
			_timeout = timeout;
			Get(host, userName, password);
		}

		/// <summary>
		/// ICgiResponsibility.Post実装用
		/// </summary>
		/// <param name="host"></param>
		/// <param name="data"></param>
		public void Post(ICgiHostInfo host, ICgiPostDataCreator data)
		{
			Post(host, data, null, null);
		}

		/// <summary>
		/// ICgiResponsibility.Post実装用
		/// </summary>
		/// <param name="host"></param>
		/// <param name="data"></param>
		/// <param name="timeout"></param>
		public void Post(ICgiHostInfo host, ICgiPostDataCreator data, int timeout)
		{
			Post(host, data, null, null, timeout);
		}

		/// <summary>
		/// ICgiResponsibility.Post実装用
		/// </summary>
		/// <param name="host"></param>
		/// <param name="data"></param>
		/// <param name="userName"></param>
		/// <param name="password"></param>
		public void Post(ICgiHostInfo host, ICgiPostDataCreator data, string userName, string password)
		{
			_host = host;
			// Both the plain and the authenticated path end up sending the body to the URL from
			// GetUrl.
			BeginPostProcess(host.GetUrl(), data, userName, password);
		}

		/// <summary>
		/// ICgiResponsibility.Post実装用
		/// </summary>
		/// <param name="host"></param>
		/// <param name="data"></param>
		/// <param name="userName"></param>
		/// <param name="password"></param>
		/// <param name="timeout"></param>
		public void Post(ICgiHostInfo host, ICgiPostDataCreator data, string userName, string password, int timeout)
		{
			// As with the Get overload, this timeout is kept for later calls.
			_timeout = timeout;
			Post(host, data, userName, password);
		}

		/// <summary>
		/// プロキシをつかうかどうかを設定する(変更が無ければコンストラクタのみ)
		/// </summary>
		/// <param name="value"></param>
		public void SetProxy(bool value)
		{
			// Read each time a request is built, so it affects only requests started afterwards.
			_useOfProxy = value;
		}
		#endregion API機能追加

	}
}

using System;
using System.Net;
using System.IO;
using System.Text;
using System.Windows;

namespace MySocket
{
	/// <summary>
	/// このクラスは、各機器へのHTTP通信バッファとして使用される
	/// </summary>
    public class HTTPSocket
    {
        #region メンバー変数
			/// <summary>
			/// Caller-supplied identifier; 0 when the three-argument constructor is used. It is
			/// read only by GetID.
			/// </summary>
			private int			m_id;
			/// <summary>
			/// Timeout in milliseconds. Zero means the request keeps its framework default.
			/// </summary>
			private int			m_timeout;
			private int			m_port;

			private string		m_ipaddress;
			private string		m_url;
			/// <summary>
			/// Full request URL combining the host, port and path.
			/// </summary>
			private string		m_address;
			private string		m_userName;
			private string		m_password;
			/// <summary>
			/// Post parameters and request results are kept separately for each instance.
			/// </summary>
			private string[][]	m_postParam;
			/// <summary>
			/// When non-null, these bytes form the body of the "file" part instead of bytes read
			/// from a path.
			/// </summary>
			private byte[]		m_postDataBuf;
			/// <summary>
			/// Credentials are attached to requests only while this is true.
			/// </summary>
			private bool		m_authOnOff;
			
			/// <summary>
			/// Body text of the last successful response. It is protected so derived classes can
			/// reach it.
			/// </summary>
			protected string	m_receiveString;
			/// <summary>
			/// Text name of the HTTP status, such as "OK" or "Unauthorized". It is empty after a
			/// failure with no HTTP response.
			/// </summary>
			private string	m_statusCode;
			private string	m_description;
        #endregion

        #region コンストラクタ
        public HTTPSocket(string ipaddress, int port, string url)
        {
            this.Initialization();
            this.PutAddress(ipaddress, port, url);
        }
        public HTTPSocket(int id, string ipaddress, int port, string url)
        {
            this.Initialization();
            this.m_id = id;
            this.PutAddress(ipaddress, port, url);
        }
        #endregion
        #region 初期化
        private void Initialization()
        {
            this.m_id = 0;
            this.m_timeout = 0;
            // Default port 80, overwritten by every constructor through PutAddress.
            this.m_port = 80;

            this.m_ipaddress = String.Empty;
            this.m_url = String.Empty;
            this.m_address = String.Empty;
            this.m_userName = String.Empty;
            this.m_password = String.Empty;
            m_receiveString = String.Empty;

            this.m_authOnOff = false;
            this.m_postDataBuf = null;

            m_statusCode = String.Empty;
            m_description = String.Empty;
        }
        #endregion
        #region public 関数郡
        /// <summary>
        /// 接続先IPの設定の方法の一つ。
        /// (IPAddress, Port, URL)
        /// </summary>
        /// <param name="address">アドレス</param>
        private void PutAddress(string address)
        {
            if (address.ToLower().StartsWith("http://"))
            {
                this.m_address = address;
            }
            else{
                this.m_address = "http://" + address;
            }
            // Only one trailing slash is removed.
            if(this.m_address.EndsWith("/")){
                this.m_address = this.m_address.Substring(0, this.m_address.Length - 1);
            }
            this.m_ipaddress = this.m_address;
        }
        /// <summary>
        /// 接続先IPの設定の方法の一つ。
        /// (IPAddress, Port, URL)
        /// </summary>
        /// <param name="ipaddress"></param>
        /// <param name="port"></param>
        /// <param name="url"></param>
		private void PutAddress(string ipaddress, int port, string url)
		{
            this.PutAddress(ipaddress);
            this.m_port = port;
            this.m_url = url;
			this.m_address = this.m_address + ":" + this.m_port.ToString() + "/" + this.m_url;
        }

        /// <summary>
        /// ID取得
        /// </summary>
        /// <returns></returns>
        public int GetID() {
            return this.m_id;
        }
        /// <summary>
        /// 取得した文字列
        /// </summary>
        /// <returns></returns>
		public string GetReceiveData()
        {
			return m_receiveString;
		}
        /// <summary>
        /// 取得したステータスコード取得
        /// </summary>
        /// <returns></returns>
        public string GetStatusCode()
        {
            return m_statusCode;
        }
        /// <summary>
        /// ステータスコードの詳細内容
        /// </summary>
        /// <returns></returns>
        public string GetDescription()
        {
            return m_description;
        }

        /// <summary>
        /// URLアドレスの変更
        /// </summary>
        /// <param name="url"></param>
        public void ChangeTargetURL(string url){
            this.m_url = url;
            // The stored host is already normalised, so PutAddress leaves it as it is. The address
            // is rebuilt with the new path on the same host and port.
            this.PutAddress(this.m_ipaddress, this.m_port, this.m_url);
        }
        /// <summary>
        /// 認証を使用するかを設定
        /// </summary>
        /// <param name="onoff">ON/OFF</param>
        public void SetAuthentication(bool onoff) {
            this.m_authOnOff = onoff;
        }
        /// <summary>
        /// 認証の設定
        /// </summary>
        /// <param name="onoff">ON/OFF</param>
        /// <param name="username">ユーザー名</param>
        /// <param name="password">パスワード</param>
        public void SetAuthentication(bool onoff, string username, string password)
        {
            this.m_userName = username;
            this.m_password = password;
            // Credentials are stored even when onoff is false. They are simply not sent until
            // authentication is switched on.
            this.SetAuthentication(onoff);
        }
        /// <summary>
        /// 通信時のタイムアウト時間を設定する
        /// </summary>
        /// <param name="timeout">非同期のタイムアウト時間(ミリ秒)</param>
        public void SetTimeoutTime(int timeout)
        {
            // Negative values are clamped to 0, which the request methods treat as using the
            // default timeout.
            if (timeout < 0)
            {
                this.m_timeout = 0;
            }
            else
            {
                this.m_timeout = timeout;
            }
        }
        /// <summary>
        /// Post用の送信データセット
        /// </summary>
        /// <param name="array">string型の2次元配列</param>
        public void SetPostParam(string[][] array)
        {
            m_postParam?.Initialize();
            // Dropping the buffer makes a later Post read the "file" part from the path in the
            // parameters.
            this.m_postDataBuf = null;
            // Each row holds a field name followed by its values; a "file" row holds the name and
            // a file path. The array is stored as a reference, so changes the caller makes before
            // Post are sent.
            m_postParam = array;
        }
        /// <summary>
        /// Post用の送信データセット
        /// </summary>
        /// <param name="array">string型の2次元配列</param>
        /// <param name="data">byte配列</param>
        public void SetPostParam(string[][] array, byte[] data)
        {
            m_postParam?.Initialize();
            this.m_postDataBuf = data;
            m_postParam = array;
        }
        #endregion
        #region 通信用の関数
        /// <summary>
        /// Httpリクエストを使い、文字列を取得する。
        /// 文字列でのレスポンス期待の場合はこっち
        /// </summary>
        public void Get()
        {
            try{
                WebRequest wr = WebRequest.Create(this.m_address);
                if (this.m_authOnOff)
                {
                    wr.Credentials = new NetworkCredential(this.m_userName, this.m_password);
                }
                // The timeout applies only when positive; otherwise the framework default stays.
                if (this.m_timeout > 0){
                    wr.Timeout = this.m_timeout;
                }
                WebResponse ws = wr.GetResponse ();
                HttpWebResponse hw = (HttpWebResponse)ws;
                m_statusCode = hw.StatusCode.ToString();
                if (hw.StatusDescription != null) {
                    m_description = hw.StatusDescription.ToString();
                }
                Stream s = ws.GetResponseStream();
                // The body is decoded as Shift_JIS whatever charset the response declares. Post
                // and PostTime instead use the StreamReader default of UTF-8.
                StreamReader receiveStream = new StreamReader(s, Encoding.GetEncoding("Shift_JIS"));
                m_receiveString = receiveStream.ReadToEnd();
                receiveStream.Close();
                s.Close();
            }catch(WebException e){
                // ProtocolError means the server replied with a non-success status, such as 401
                // when credentials are refused. Its response still carries that status, while
                // m_receiveString keeps the earlier body.
                if(e.Status == WebExceptionStatus.ProtocolError){
                    HttpWebResponse errorResponse = (HttpWebResponse)e.Response;
                    m_statusCode = errorResponse.StatusCode.ToString();
                    if(errorResponse.StatusDescription != null){
                        m_description = errorResponse.StatusDescription.ToString();
                    }
                    errorResponse.Close();
                }else{
                    // Failures with no HTTP reply, such as timeouts or refused connections, leave
                    // no status. The message is kept as the description.
                    m_statusCode = String.Empty;
                    m_description = e.Message;
                }
            }
        }
        /// <summary>
        /// Httpリクエストを使い、SendDataを送信する。
        /// URLの途中に値を入力して通信したい場合は、あらかじめ 
        /// 通信URLにセットしておくこと。
        /// </summary>
        public void Post()
		{
            // With no rows the method returns without any request, leaving the previous results
            // untouched.
            if(m_postParam.Length == 0){
                return;
            }
			// The tick count's digits serve as the boundary. The same text must appear in the
			// Content-Type header and in every delimiter in the body.
			string boundary		= Environment.TickCount.ToString();
			try                     
			{                       
				// POST送信先のString HttpWebRequestの作成Nstanceは HttpWebRequest
	
                HttpWebRequest wr   = (HttpWebRequest)WebRequest.Create(this.m_address);
                if (this.m_authOnOff)
                {
                    wr.Credentials = new NetworkCredential(this.m_userName, this.m_password);
                }
                if (this.m_timeout > 0)
                {
                    wr.Timeout = this.m_timeout;
                }
				string	sendData;
				sendData			= String.Empty;
				MemoryStream ms		= new MemoryStream();
				wr.Method			= "POST";
				// Each part is followed by a boundary line; the last one becomes the closing delimiter.
				wr.ContentType		= "multipart/form-data; boundary=" + boundary;
				// The body opens with a delimiter. Each part then writes the next delimiter after
				// itself, so the stream always ends with "--boundary" and CRLF.
				sendData			= "--" + boundary + "\r\n";
				byte[] bytes		= System.Text.Encoding.UTF8.GetBytes(sendData);
                
				ms.Write(bytes, 0, bytes.Length);
				//送信データセット
                for (int i = 0; i < m_postParam.Length; i++){
                    string content = m_postParam[i][0];
                    // A "file" row with at most two elements sends raw bytes. A "file" row with
                    // more elements writes nothing at all.
                    if(content == "file"){
                        if(m_postParam[i].Length <= 2){
                            //受渡し完了
                            sendData = "Content-Disposition: form-data; name=\"" + content + "\"" + "\r\n\r\n";
                            bytes = System.Text.Encoding.UTF8.GetBytes(sendData);
                            ms.Write(bytes, 0, bytes.Length);
                            // A buffer given to SetPostParam takes priority over the file path in
                            // the row.
                            if(this.m_postDataBuf != null){
                                ms.Write(this.m_postDataBuf, 0, this.m_postDataBuf.Length);
                            }else{
                                // The file is copied into memory in 4096-byte chunks until Read
                                // returns 0.
                                FileStream fs = new FileStream(m_postParam[i][1], FileMode.Open, FileAccess.Read);
                                byte[] dataBuff = new byte[4096];
                                int len = 0;

                                while (true)
                                {
                                    len = fs.Read(dataBuff, 0, dataBuff.Length);
                                    if (len == 0)
                                    {
                                        break;
                                    }
                                    ms.Write(dataBuff, 0, len);
                                }
                                fs.Close();
                            }
                            // Binary data has no trailing newline, so the CRLF that belongs to the
                            // delimiter is written here.
                            sendData = "\r\n--" + boundary + "\r\n";
                            bytes = System.Text.Encoding.UTF8.GetBytes(sendData);
                            ms.Write(bytes, 0, bytes.Length);
                        }
                    }else{
                        // Every value is followed by CRLF, so several values become lines of one
                        // part. {"mode","1"} gives the header, a blank line, "1", CRLF and the
                        // next delimiter; the CRLF before "--" belongs to the delimiter.
                        sendData = "Content-Disposition: form-data; name=\"" + content + "\"" + "\r\n\r\n";
                        for (int j = 1; j < m_postParam[i].Length; j++){
                            sendData += m_postParam[i][j] + "\r\n";
                        }
                        sendData += "--" + boundary + "\r\n";
                        bytes = System.Text.Encoding.UTF8.GetBytes(sendData);
                        ms.Write(bytes, 0, bytes.Length);
                    }
                }

                // The last boundary line ends in "--", closing the body.
                ms.SetLength(ms.Length - 2);
                // The last two bytes are first trimmed away. With boundary 12345, the tail
                // "--12345" plus CRLF is cut to "--12345" and then becomes "--12345--" plus CRLF.
                bytes = System.Text.Encoding.UTF8.GetBytes("--\r\n");
                ms.Write(bytes, 0, bytes.Length);

				// POST送信する文字列をバイト配列に格納（あとで任意のストリームに書き込むため）
				bytes				= null;
                // The whole body is copied out of the memory stream so its length is known up
                // front.
                bytes = new byte[ms.Length];
                ms.Seek(0, SeekOrigin.Begin);
                ms.Read(bytes, 0, (int)ms.Length);
                // POSTデータを送信するストリームを取得
                wr.ContentLength	= bytes.Length;   // 送信するデータの長さを指定
				// ContentLength must be set before the request stream is opened, because the
				// request then sends exactly that many bytes.
				Stream newStream	= wr.GetRequestStream();
				// POST送信する文字列をストリームに書き込む
				newStream.Write(bytes, 0, bytes.Length);
                ms.Close();
				newStream.Close();
				// 応答（受信）用のインスタンスを取得
				WebResponse wRes	= wr.GetResponse();

                HttpWebResponse hw  = (HttpWebResponse)wRes;
                m_statusCode        = hw.StatusCode.ToString();
                if (hw.StatusDescription != null) {
                    m_description = hw.StatusDescription.ToString();
                }
                Stream resStream    = wRes.GetResponseStream();
                // The StreamReader default decoding applies here, not the Shift_JIS used by Get.
                StreamReader sr     = new StreamReader(resStream);
                m_receiveString     = sr.ReadToEnd();

                hw.Close();
                wRes.Close();
                sr.Close();
                resStream.Close();
                }
                catch (WebException e){
                    // Same handling as Get: an error status is recorded from the attached
                    // response, and other web failures keep only the message.
                    if(e.Status == WebExceptionStatus.ProtocolError){
                        HttpWebResponse errorResponse = (HttpWebResponse)e.Response;
                        m_statusCode = errorResponse.StatusCode.ToString();
                        if(errorResponse.StatusDescription != null){
                            m_description = errorResponse.StatusDescription.ToString();
                        }
                        errorResponse.Close();
                    }else{
                        m_statusCode = String.Empty;
                        m_description = e.Message;
                    }
                }
				catch (Exception ex)
				{                               
                    // Any other failure, such as a missing file, is shown to the user in a message
                    // box. The status and description keep their previous values.
                    MessageBox.Show(ex.Message); 
				}   
		}
        /// <summary>
        /// NC-8000S、NC-8500で動作中
        /// NC-8500本体の時刻に対して、PCと同じ時刻を送信します。
        /// </summary>
        public void PostTime()
        {
            // Sends the PC's local clock as a url-encoded form. t_yy carries month/day/year, t_hh
            // the hour and t_mm the minute.
            try
            {
                // POST送信先のString HttpWebRequestの作成Nstanceは HttpWebRequest

                HttpWebRequest wr = (HttpWebRequest)WebRequest.Create(this.m_address);
                if (this.m_authOnOff)
                {
                    wr.Credentials = new NetworkCredential(this.m_userName, this.m_password);
                }
                if (this.m_timeout > 0)
                {
                    wr.Timeout = this.m_timeout;
                }
                string sendData;
                sendData = String.Empty;
                MemoryStream ms = new MemoryStream();
                wr.Method = "POST";
                wr.ContentType = @"application/x-www-form-urlencoded";
                // Now is read once, so all fields come from the same instant.
                DateTime time = DateTime.Now;
                int wkint;
                // "MM" yields the two-digit month. The switch maps it to a fixed English
                // abbreviation, so the text does not depend on the culture's month names.
                if(int.TryParse(time.ToString("MM"), out wkint)){
                    sendData = "t_yy=";
                    switch (wkint)
                    {
                        case 1: sendData += "Jan"; break;
                        case 2: sendData += "Feb"; break;
                        case 3: sendData += "Mar"; break;
                        case 4: sendData += "Apr"; break;
                        case 5: sendData += "May"; break;
                        case 6: sendData += "Jun"; break;
                        case 7: sendData += "Jul"; break;
                        case 8: sendData += "Aug"; break;
                        case 9: sendData += "Sep"; break;
                        case 10: sendData += "Oct"; break;
                        case 11: sendData += "Nov"; break;
                        case 12: sendData += "Dec"; break;
                    }
                    // Example: the 5th of March at 09:07 gives "t_yy=Mar/05/" plus the four-digit
                    // year, then "&t_hh=09&t_mm=07".
                    sendData += "/" + time.ToString("dd") + "/" + time.ToString("yyyy") + "&";
                    // "HH" is the 24-hour clock with a leading zero.
                    sendData += "t_hh=" + time.ToString("HH") + "&";
                    sendData += "t_mm=" + time.ToString("mm");
                }else{
                    // If the month does not parse, nothing is sent and the previous results stay.
                    ms.Close();
                    return;
                }
                // The fields contain only ASCII letters, digits, "/", "=" and "&", so the UTF-8
                // bytes match the characters one to one.
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(sendData);

                ms.Write(bytes, 0, bytes.Length);

                // POST送信する文字列をバイト配列に格納（あとで任意のストリームに書き込むため）
                bytes = null;
                // Copied back out of the memory stream as in Post, so ContentLength can be set
                // from the array's length.
                bytes = new byte[ms.Length];
                ms.Seek(0, SeekOrigin.Begin);
                ms.Read(bytes, 0, (int)ms.Length);
                // POSTデータを送信するストリームを取得
                wr.ContentLength = bytes.Length;   // 送信するデータの長さを指定
                // ContentLength is set before the request stream is opened, as the request
                // requires.
                Stream newStream = wr.GetRequestStream();
                // POST送信する文字列をストリームに書き込む
                newStream.Write(bytes, 0, bytes.Length);
                ms.Close();
                newStream.Close();
                // 応答（受信）用のインスタンスを取得
                WebResponse wRes = wr.GetResponse();

                HttpWebResponse hw = (HttpWebResponse)wRes;
                m_statusCode = hw.StatusCode.ToString();
                if (hw.StatusDescription != null)
                {
                    m_description = hw.StatusDescription.ToString();
                }
                Stream resStream = wRes.GetResponseStream();
                StreamReader sr = new StreamReader(resStream);
                m_receiveString = sr.ReadToEnd();

                hw.Close();
                wRes.Close();
                sr.Close();
                resStream.Close();
            }
            catch (WebException e)
            {
                // Handled as in Get. Unlike Post, exceptions other than WebException are not
                // caught here and reach the caller.
                if (e.Status == WebExceptionStatus.ProtocolError)
                {
                    HttpWebResponse errorResponse = (HttpWebResponse)e.Response;
                    m_statusCode = errorResponse.StatusCode.ToString();
                    if (errorResponse.StatusDescription != null)
                    {
                        m_description = errorResponse.StatusDescription.ToString();
                    }
                    errorResponse.Close();
                }
                else
                {
                    m_statusCode = String.Empty;
                    m_description = e.Message;
                }
            }
        }
        #endregion
    }
}

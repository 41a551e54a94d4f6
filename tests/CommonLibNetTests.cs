/*
 * Exercises the CGI, TCP and UDP helpers of CommonLib.Net against real loopback endpoints:
 * HttpListener echo servers, a TcpListener that never answers, and the library's own TCP and UDP
 * servers. Each test registers callback objects that record what the library reports into lists or
 * fields. It then starts requests and polls those records with TestSupport.Pump or
 * SpinWait.SpinUntil, because results arrive on other threads. The echo server writes back method,
 * path, content type and body, so assertions check the exact bytes a request put on the wire.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MELDARIA.CommonLib.Net;
using MELDARIA.CommonLib.Net.CgiPostData;
using MELDARIA.CommonLib.Net.CgiPostData.PostDataConverter;
using MELDARIA.CommonLib.Net.Interface;
using Xunit;

namespace ConfigurationSoft.Tests
{
    public class CommonLibNetTests
    {
        class CgiHost : HostInfo, ICgiHostInfo
        {
            private readonly string url;
            public CgiHost(int port, string path) : base("127.0.0.1", port) { url = "http://127.0.0.1:" + port + "/" + path; }
            public string GetUrl() { return url; }
        }

        /// <summary>
        /// Keeps the reply bodies and web exceptions the CGI worker reports and ignores the other
        /// callbacks; Messages is locked because callbacks arrive on worker threads while tests
        /// read it.
        /// </summary>
        class CgiListener : ICgiCallback
        {
            public readonly List<string> Messages = new List<string>();
            public readonly List<WebException> WebErrors = new List<WebException>();
            public void ReceiveCgiStatus(ICgiHostInfo host, HttpStatusCode code, string description) { }
            public void ReceiveCgiMessage(ICgiHostInfo host, HttpStatusCode code, string description, string recvMessage) { lock (Messages) Messages.Add(recvMessage); }
            public void CgiException(ICgiHostInfo host, Exception e) { }
            public void CgiWebException(ICgiHostInfo host, WebException e) { WebErrors.Add(e); }
        }

        /// <summary>An HTTP server on 127.0.0.1 with Basic authentication that echoes each request.</summary>
        static HttpListener EchoServer(int port)
        {
            HttpListener server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.Start();
            // Serves one request at a time on a background thread, so it cannot keep the test
            // process alive; Close makes GetContext throw, which ends the loop.
            new Thread(() =>
            {
                while (server.IsListening)
                {
                    HttpListenerContext context;
                    try { context = server.GetContext(); } catch { return; }
                    byte[] reply;
                    // Only an exact match with "Basic " plus Base64 of admin:secret passes, so any
                    // other user or password gets 401 with a challenge and an empty body.
                    if (context.Request.Headers["Authorization"] != "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("admin:secret")))
                    {
                        context.Response.StatusCode = 401;
                        context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"unit\"");
                        reply = new byte[0];
                    }
                    else
                    {
                        // Decoding the body as Shift_JIS returns Japanese text unchanged only if
                        // the client encoded it the same way; the reply reads "METHOD path
                        // content-type", a newline, then the body, and a GET has an empty content
                        // type.
                        string body = new System.IO.StreamReader(context.Request.InputStream, Encoding.GetEncoding("Shift_JIS")).ReadToEnd();
                        reply = Encoding.GetEncoding("Shift_JIS").GetBytes(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " " + context.Request.ContentType + "\n" + body);
                    }
                    context.Response.OutputStream.Write(reply, 0, reply.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
            return server;
        }

        [Fact]
        public void CgiController_GetAndBothPostKinds_WithBasicCredentials()
        {
            int port = TestSupport.FreePort();
            HttpListener server = EchoServer(port);
            try
            {
                ICgiResponsibility cgi = new CgiCreator(2).GetCgiWorker();
                cgi.SetProxy(false);
                CgiListener listener = new CgiListener();
                cgi.RegisterCallback(listener);

                cgi.Get(new CgiHost(port, "index.html"), "admin", "secret");
                // Requests finish asynchronously, so each assertion first waits for the message
                // count to grow by one, which keeps Messages indices in request order.
                Assert.True(TestSupport.Pump(() => listener.Messages.Count == 1));
                Assert.StartsWith("GET /index.html", listener.Messages[0]);

                CgiMultipartFormPostDataCreator multipart = new CgiMultipartFormPostDataCreator();
                multipart.AddPostData(new CgiStringToMultipartForm("access", "APP"));
                // Only the file part is given Shift_JIS, so the check below matching "放送1" shows
                // the library wrote that part in that encoding.
                multipart.AddPostData(new CgiStringToMultipartForm("file", "[system]\r\nname=放送1", Encoding.GetEncoding("Shift_JIS")));
                cgi.Post(new CgiHost(port, "file_upload.cgi"), multipart, "admin", "secret");
                Assert.True(TestSupport.Pump(() => listener.Messages.Count == 2));
                Assert.StartsWith("POST /file_upload.cgi multipart/form-data", listener.Messages[1]);
                Assert.Contains("name=\"access\"\r\n\r\nAPP", listener.Messages[1]);
                Assert.Contains("name=\"file\"\r\n\r\n[system]\r\nname=放送1", listener.Messages[1]);
                // The body must end with the closing boundary's "--" and CRLF.
                Assert.EndsWith("--\r\n", listener.Messages[1]);

                CgiFormUrlEncodedPostDataCreator form = new CgiFormUrlEncodedPostDataCreator();
                form.AddPostData(new CgiStringToFormUrlEncoded("t_yy", "Mar/05/2024"));
                form.AddPostData(new CgiStringToFormUrlEncoded("t_hh", "14"));
                cgi.Post(new CgiHost(port, "time.cgi"), form, "admin", "secret");
                Assert.True(TestSupport.Pump(() => listener.Messages.Count == 3));
                // The slashes in the date become %2F, and the fields are joined with & in the
                // order they were added.
                Assert.Equal("POST /time.cgi application/x-www-form-urlencoded\nt_yy=Mar%2F05%2F2024&t_hh=14", listener.Messages[2]);

                // With the wrong password, the 401 reaches the callback as a WebException whose
                // Response carries the status code.
                cgi.Get(new CgiHost(port, "index.html"), "admin", "wrong");
                Assert.True(TestSupport.Pump(() => listener.WebErrors.Count == 1));
                Assert.Equal(HttpStatusCode.Unauthorized, ((HttpWebResponse)listener.WebErrors[0].Response).StatusCode);
            }
            finally
            {
                server.Close();
            }
        }

        /// <summary>Post data that is built only once the gate opens.</summary>
        class GatedPostData : ICgiPostDataCreator
        {
            public readonly ManualResetEvent Gate = new ManualResetEvent(false);
            public string Body;
            public byte[] GetPostData() { Gate.WaitOne(5000); return Encoding.ASCII.GetBytes(Body); }
            public string GetContentType() { return "text/plain"; }
        }

        [Fact]
        public void Cgi_RequestsKeepTheirWorkersAndHosts()
        {
            int port = TestSupport.FreePort();
            HttpListener server = EchoServer(port);
            TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            try
            {
                // A request that gets no answer holds one of two workers. The dispatches queued
                // for it while the dispatcher was busy leave the other worker free.
                ICgiResponsibility cgi = new CgiCreator(2).GetCgiWorker();
                cgi.SetProxy(false);
                CgiListener listener = new CgiListener();
                cgi.RegisterCallback(listener);
                CgiHost silentHost = new CgiHost(((IPEndPoint)silent.LocalEndpoint).Port, "x");
                cgi.Get(silentHost, "admin", "secret", 20000);
                // The sleep and a Pump whose condition never holds give the dispatcher time to
                // hand the first request to a worker before the second is queued.
                Thread.Sleep(200);
                TestSupport.Pump(() => false, 100);
                cgi.Get(new CgiHost(port, "index.html"), "admin", "secret");
                // The echo reply arriving within five seconds shows the other worker was free
                // while the first one waited on the silent host.
                Assert.True(TestSupport.Pump(() => listener.Messages.Count == 1, 5000));
                // A second request with the same host object waits for the first one to end.
                using (silent.AcceptTcpClient())
                {
                    cgi.Get(silentHost, "admin", "secret", 20000);
                    TestSupport.Pump(() => false, 500);
                    // Pending stays false because no second connection reached the listener while
                    // the using block still holds the first, accepted connection.
                    Assert.False(silent.Pending());
                }

                // An authenticated post goes to its own host, though the next one starts before
                // its body is built.
                CgiWorker worker = new CgiWorker();
                worker.SetProxy(false);
                CgiListener posts = new CgiListener();
                worker.RegisterCallback(posts);
                GatedPostData first = new GatedPostData { Body = "A" };
                GatedPostData second = new GatedPostData { Body = "B" };
                // The second body is ready at once, while the first blocks in GetPostData until
                // its gate opens after both posts are queued; A must still reach a.cgi.
                second.Gate.Set();
                worker.Post(new CgiHost(port, "a.cgi"), first, "admin", "secret");
                worker.Post(new CgiHost(port, "b.cgi"), second, "admin", "secret");
                first.Gate.Set();
                // The count is read under the same lock that ReceiveCgiMessage takes.
                Assert.True(SpinWait.SpinUntil(() => { lock (posts.Messages) return posts.Messages.Count == 2; }, 10000));
                Assert.Contains("POST /a.cgi text/plain\nA", posts.Messages);
            }
            finally
            {
                silent.Stop();
                server.Close();
            }
        }

        /// <summary>
        /// Records each event as a string, "Received " plus the ASCII data for received bytes or
        /// the event type name otherwise, so tests match strings such as "Received ping" or
        /// "Connected".
        /// </summary>
        class TcpListenerCallback : ITcpCallback
        {
            public readonly List<string> Events = new List<string>();
            public void TcpException(IHostInfo host, Exception e) { lock (Events) Events.Add("error " + e.Message); }
            public void TcpNotifyEvent(IHostInfo host, TcpCallbackType type, object data)
            {
                lock (Events) Events.Add(type == TcpCallbackType.Received ? "Received " + Encoding.ASCII.GetString((byte[])data) : type.ToString());
            }
            public bool Has(string e) { lock (Events) return Events.Contains(e); }
        }

        /// <summary>A listener that releases itself on its first event.</summary>
        class OneEventCallback : ITcpCallback
        {
            /// <summary>
            /// Releases itself from inside its own notification, so later listeners are delivered
            /// events while the listener set changes.
            /// </summary>
            private readonly ISubject subject;
            public OneEventCallback(ISubject subject) { this.subject = subject; }
            public void TcpException(IHostInfo host, Exception e) { subject.ReleaseCallback(this); }
            public void TcpNotifyEvent(IHostInfo host, TcpCallbackType type, object data) { subject.ReleaseCallback(this); }
        }

        [Fact]
        public void Tcp_ClientAndServerExchangeData_AndCloseIsSeen()
        {
            int port = TestSupport.FreePort();
            TcpCreator creator = new TcpCreator(1);
            ITcpServerResponsibility server = creator.GetTcpServer();
            // Registered before serverEvents, so the release happens during the first delivery,
            // which the Connected check below depends on.
            server.RegisterCallback(new OneEventCallback(server));
            TcpListenerCallback serverEvents = new TcpListenerCallback();
            server.RegisterCallback(serverEvents);
            server.Listen(port);

            ITcpClientResponsibility client = creator.GetTcpClient();
            client.RegisterCallback(new OneEventCallback(client));
            TcpListenerCallback clientEvents = new TcpListenerCallback();
            client.RegisterCallback(clientEvents);
            HostInfo host = new HostInfo("127.0.0.1", port);
            client.Send(host, Encoding.ASCII.GetBytes("ping"));
            Assert.True(SpinWait.SpinUntil(() => serverEvents.Has("Received ping"), 10000));
            // The listeners after one that released itself still had the first events.
            Assert.True(serverEvents.Has("Connected") && clientEvents.Has("Connected"));

            // GetHostInfo()[0] is the client connection the server accepted, the only one it has
            // here.
            server.Send(server.GetHostInfo()[0], Encoding.ASCII.GetBytes("pong"));
            Assert.True(SpinWait.SpinUntil(() => clientEvents.Has("Received pong"), 10000));

            client.Disconnect(host);
            Assert.True(SpinWait.SpinUntil(() => serverEvents.Has("Disconnected"), 10000));
            server.Close();

            // A worker whose listener is released gives its port back, and one whose connect
            // was refused connects when asked again.
            port = TestSupport.FreePort();
            host = new HostInfo("127.0.0.1", port);
            TcpWorker worker = new TcpWorker();
            worker.Listen(port);
            // The plain TcpListener below binds the same port afterwards, which only works if the
            // release gave the port back.
            worker.ReleaseTcpWorker();
            TcpListener again = new TcpListener(IPAddress.Loopback, port);
            TcpListenerCallback workerEvents = new TcpListenerCallback();
            worker.RegisterCallback(workerEvents);
            // Nothing listens on the port yet, so this connect is refused; the wait only needs any
            // event to show that the attempt ended.
            worker.Connect(host);
            Assert.True(SpinWait.SpinUntil(() => { lock (workerEvents.Events) return workerEvents.Events.Count > 0; }, 10000));
            // The listener starts only now, so the send below has to connect again, and Pending
            // shows that connection arrived.
            again.Start();
            try
            {
                worker.Send(host, Encoding.ASCII.GetBytes("ping"));
                Assert.True(SpinWait.SpinUntil(() => again.Pending(), 10000));
            }
            finally
            {
                again.Stop();
            }
        }

        /// <summary>
        /// Keeps the last datagram, its sender and the last exception in plain fields, since each
        /// test waits for one of each.
        /// </summary>
        class UdpListenerCallback : IUdpCallback
        {
            public byte[] Received;
            public IHostInfo From;
            public Exception Error;
            public void UdpException(IHostInfo host, Exception e) { Error = e; }
            public void UdpNotifyEvent(IHostInfo host, UdpCallbackType type, object data)
            {
                if (type == UdpCallbackType.Received) { From = host; Received = (byte[])data; }
            }
        }

        [Fact]
        public void Udp_SendIsReceivedByBoundServer()
        {
            int port = TestSupport.FreePort();
            UdpCreator creator = new UdpCreator();
            IUdpServerResponsibility server = creator.GetUdpServer();
            UdpListenerCallback events = new UdpListenerCallback();
            server.RegisterCallback(events);
            server.Bind(port);

            creator.GetUdpClient().Send(new HostInfo("127.0.0.1", port), new byte[] { 1, 2, 3 });
            Assert.True(SpinWait.SpinUntil(() => events.Received != null, 10000));
            Assert.Equal(new byte[] { 1, 2, 3 }, events.Received);
            // From is the sender as the server saw it, here the loopback address.
            Assert.Equal("127.0.0.1", events.From.GetIPAddress());
            server.Close();
            // A send that fails once started, as a datagram over the UDP limit does, is reported.
            IUdpClientResponsibility client = creator.GetUdpClient();
            UdpListenerCallback clientEvents = new UdpListenerCallback();
            client.RegisterCallback(clientEvents);
            // 70000 bytes exceeds the 65507-byte largest UDP payload over IPv4, so the send fails;
            // the test expects that failure to reach UdpException rather than be thrown from Send.
            client.Send(new HostInfo("127.0.0.1", port), new byte[70000]);
            Assert.True(SpinWait.SpinUntil(() => clientEvents.Error != null, 5000));
        }
    }
}

/*
 * Integration tests that exercise the MELDARIA.WPFHelper utilities against real local resources:
 * an FTP server started as a python3 pyftpdlib process on a free port, a loopback TCP server and
 * client, profile storage and named timers. Asynchronous results are caught by callbacks into
 * local variables. Each test asserts that TestSupport.Pump reports the awaited condition as true
 * before it checks those values. FTP credentials are set on static FTPClient properties, so they
 * persist beyond this test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using MELDARIA.WPFHelper;
using Xunit;

namespace ConfigurationSoft.Tests
{
    public class WPFHelperTests
    {
        [Fact]
        public void FTPClient_DownloadsAndUploads_AgainstLocalServer()
        {
            string root = TestSupport.TempFolder();
            File.WriteAllText(Path.Combine(root, "unit.cfg"), "[system]\r\nname=A\r\n");
            int port = TestSupport.FreePort();
            Process server = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                "-m pyftpdlib -i 127.0.0.1 -p " + port + " -w -d " + root + " -u unit -P pass")
            { UseShellExecute = false, RedirectStandardError = true });
            try
            {
                // Blocks until the server writes its first stderr line, so the client does not
                // connect before the server has started.
                server.StandardError.ReadLine();
                FTPClient.User = "unit";
                FTPClient.Password = "pass";
                string baseUri = "ftp://127.0.0.1:" + port + "/";

                FTPResultEventArgs download = null;
                FTPClient.DownloadFile(baseUri + "unit.cfg", (s, e) => download = e, false);
                Assert.True(TestSupport.Pump(() => download != null));
                Assert.True(download.IsSuccess);
                Assert.Equal("[system]\r\nname=A\r\n", Encoding.ASCII.GetString(download.ReceivedStream.ToArray()));

                FTPResultEventArgs upload = null;
                int progress = 0;
                FTPClient.UploadFile(baseUri + "new.cfg", new MemoryStream(Encoding.ASCII.GetBytes("uploaded")),
                    (s, e) => upload = e, (s, e) => progress += e.DataSize, false);
                Assert.True(TestSupport.Pump(() => upload != null));
                Assert.True(upload.IsSuccess);
                // "uploaded" is 8 ASCII bytes, so the summed progress must equal the full payload
                // length.
                Assert.Equal(8, progress);
                Assert.Equal("uploaded", File.ReadAllText(Path.Combine(root, "new.cfg")));
            }
            finally
            {
                // Kill runs in finally so the python process is stopped even when an assertion
                // fails.
                server.Kill();
            }
        }

        [Fact]
        public void TCPServerAndAsyncClient_ExchangeData()
        {
            int port = TestSupport.FreePort();
            string serverGot = null, clientGot = null;
            bool connected = false;
            TCPServer server = new TCPServer(c => { });
            // On each accepted connection the server reads up to 256 bytes, records them and
            // answers with "pong".
            server.BeginAccept(port, accepted =>
                accepted.BeginReceive(256, (c, data) =>
                {
                    serverGot = Encoding.ASCII.GetString(data);
                    c.BeginSend(Encoding.ASCII.GetBytes("pong"), x => { });
                }));

            TCPAsyncClient client = new TCPAsyncClient(c => { });
            client.BeginConnect("127.0.0.1", port, (c, ok) =>
            {
                connected = ok;
                // The read is posted before "ping" is sent, so a read is already pending when the
                // reply arrives.
                c.BeginReceive(256, (x, data) => clientGot = Encoding.ASCII.GetString(data));
                c.BeginSend(Encoding.ASCII.GetBytes("ping"), x => { });
            });
            // The test waits only for clientGot because "pong" is sent after serverGot is set and
            // after connected is assigned.
            Assert.True(TestSupport.Pump(() => clientGot != null));
            Assert.True(connected);
            Assert.Equal("ping", serverGot);
            Assert.Equal("pong", clientGot);
            client.Close();
        }

        [Fact]
        public void ProfileHelper_RegistryAndAppConfig_ValuesReadBack()
        {
            // A new GUID-based application name keeps stored values from earlier runs from
            // colliding with this one.
            string app = "Tests" + Guid.NewGuid().ToString("N");
            ProfileHelper.WriteProfileString(app, "Network", "Address", "127.0.0.1");
            ProfileHelper.WriteProfileInt(app, "Network", "Port", 8080);
            Assert.Equal("127.0.0.1", ProfileHelper.GetProfileString(app, "Network", "Address", "none"));
            Assert.Equal(8080, ProfileHelper.GetProfileInt(app, "Network", "Port", 0));
            // A key that was never written yields the supplied default.
            Assert.Equal("none", ProfileHelper.GetProfileString(app, "Network", "Missing", "none"));

            string exe = Path.Combine(TestSupport.TempFolder(), "app.exe");
            // An empty file is enough here because the app profile is addressed by this executable
            // path.
            File.WriteAllBytes(exe, new byte[0]);
            Assert.True(ProfileHelper.WriteAppProfileString("Language", "ja", exe));
            Assert.Equal("ja", ProfileHelper.GetAppProfileString("Language", "en", exe));
            Assert.Equal("en", ProfileHelper.GetAppProfileString("Other", "en", exe));
        }

        [Fact]
        public void TimerHelper_TicksUntilStopped()
        {
            TimerHelper timers = new TimerHelper();
            int ticks = 0;
            timers.RegisterTimer("poll", (s, e) => ticks++);
            timers.Start("poll", 20);
            Assert.True(timers.IsEnabled("poll"));
            // Two or more ticks show that the timer repeats rather than firing once.
            Assert.True(TestSupport.Pump(() => ticks >= 2));
            timers.Stop("poll");
            Assert.False(timers.IsEnabled("poll"));
            timers.Close();
        }
    }
}

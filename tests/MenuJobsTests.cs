using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using DeviceStandIn;
using MELDARIA.CommonLib.Net;
using MELDARIA.CommonLib.Net.CgiPostData;
using MELDARIA.CommonLib.Net.CgiPostData.PostDataConverter;
using MELDARIA.CommonLib.Net.Interface;
using Xunit;

namespace ConfigurationSoft.Tests
{
    /// <summary>
    /// The jobs of 001's start and menu whose logic lies outside WPF types: the upload and download
    /// requests that Menu builds, sent through 009 to a stand-in unit on 127.0.0.1; the clock post of HTTPSocket; the systems the main window reads at start. The
    /// stand-in binds the fixed UDP port 35286 too.
    /// </summary>
    [Collection("fixed ports")]
    public class MenuJobsTests : IDisposable
    {
        readonly Unit unit = new Unit { WebPort = TestSupport.FreePort(), UserName = "SYSA" };

        public MenuJobsTests()
        {
            // DBConfig takes the system language from the current culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ja-JP");
        }

        public void Dispose()
        {
            unit.Stop();
        }

        /// <summary>What 009 tells 001's CgiController, the last notice kept.</summary>
        class Listener : ICgiCallback
        {
            public int Count;
            public string Url;
            public string Message;
            public Exception Error;

            public void ReceiveCgiStatus(ICgiHostInfo host, HttpStatusCode code, string description)
            {
            }

            public void ReceiveCgiMessage(ICgiHostInfo host, HttpStatusCode code, string description, string recvMessage)
            {
                Url = host.GetUrl();
                Message = recvMessage;
                Error = null;
                Count++;
            }

            public void CgiException(ICgiHostInfo host, Exception e)
            {
                Message = null;
                Error = e;
                Count++;
            }

            public void CgiWebException(ICgiHostInfo host, WebException e)
            {
                CgiException(host, e);
            }
        }

        /// <summary>
        /// Sends a request as 001's CgiController.SendRequest does, and waits for its notice. That
        /// controller cannot be loaded here: one of its fields is a WPF window.
        /// </summary>
        static void Send(ICgiResponsibility cgi, Listener listener, CgiRequestParam request)
        {
            int count = listener.Count;
            if (request.Type == CgiMethodType.GET)
            {
                cgi.Get(request, request.SystemName, request.Password, 20000);
            }
            else
            {
                cgi.Post(request, request.DataCreator, request.SystemName, request.Password, 20000);
            }
            Assert.True(TestSupport.Pump(() => listener.Count > count));
        }

        /// <summary>A new system with one AF unit at the stand-in's address, as the LAN sees it.</summary>
        ConfigDataSet NewSystemWithUnit()
        {
            ConfigDataSet db = ConfigDataSet.CreateEmpty();
            Assert.True(new DBConfig().MakeNewSystem(db, "SYSA"));
            Assert.True(new DBDataConverter(db, "SYSA").AddData("N-8000AF", 1, 11));
            DataRow equipment = db.Equipment.Select("id = 1")[0];
            equipment["ip_address"] = "127.0.0.1";
            equipment["webs_port"] = unit.WebPort;
            return db;
        }

        [Fact]
        public void UploadedCfgIsHeldByTheUnitAndDownloadedIntoTheSystem()
        {
            ConfigDataSet db = NewSystemWithUnit();
            db.Equipment.Select("id = 1")[0]["ex_name"] = "受付";
            db.AF.Select("id = 1")[0]["input_level"] = 7;
            unit.Start();
            ICgiResponsibility cgi = new CgiCreator(8).GetCgiWorker();
            Listener listener = new Listener();
            cgi.RegisterCallback(listener);

            // menu2010_Click: the unit's LAN address and web port, the system name and its decoded
            // password; CreateCfgData: access=APP and the unit's cfg in Shift_JIS.
            DataRow equipment = db.Equipment.Select("system_name = 'SYSA' and ex_id = 11")[0];
            string password = new N8000.CommonFunctions().PasswordDecorder(db.SystemInfo.Rows[0]["passwd"].ToString(), "SYSA");
            CgiHostParam host = new CgiHostParam(equipment["ip_address"].ToString(), (int)equipment["webs_port"], "file_upload.cgi");
            CgiAuthItem auth = new CgiAuthItem("SYSA", password);
            string cfg = new DBDataConverter(db, "SYSA").GetConfigFileDataByString(11, null, null, null);
            CgiMultipartFormPostDataCreator postData = new CgiMultipartFormPostDataCreator();
            postData.AddPostData(new CgiStringToMultipartForm("access", "APP"));
            postData.AddPostData(new CgiStringToMultipartForm("file", cfg, Encoding.GetEncoding("Shift_JIS")));

            // The upload first reads the unit's page. Other credentials are answered 401, on which
            // Menu tries the next ones.
            Send(cgi, listener, new CgiRequestParam(host, new CgiAuthItem("SYSA", "other"), postData));
            Assert.Equal(HttpStatusCode.Unauthorized, ((HttpWebResponse)((WebException)listener.Error).Response).StatusCode);
            CgiRequestParam upload = new CgiRequestParam(host, auth, postData);
            Send(cgi, listener, upload);
            Assert.Equal(host.GetHost(), listener.Url);
            Assert.Equal("", unit.CfgText);

            // The read's reply turns the request into the post (CgiController.ReceiveCgiMessage);
            // its RESET reply has Menu reset the unit.
            upload.Type = CgiMethodType.POST;
            Send(cgi, listener, upload);
            Assert.Equal(host.GetUrl(), listener.Url);
            Assert.Contains("RESET", listener.Message.ToUpper());
            Assert.Equal(cfg, unit.CfgText);
            Send(cgi, listener, new CgiRequestParam(new CgiHostParam(host.GetIPAddress(), host.GetPort(), "reset.cgi?access=APP"), auth, null));
            Assert.Equal(1, unit.ResetCount);

            // menu2020_Click and CheckReceivedSettingData: the unit's cfg, split at CRLF, read into
            // a system that holds the unit with its defaults.
            ConfigDataSet target = NewSystemWithUnit();
            Send(cgi, listener, new CgiRequestParam(new CgiHostParam(host.GetIPAddress(), host.GetPort(), "file_download.cgi"), auth, null));
            List<string> lines = listener.Message.Split(new[] { "\r\n" }, StringSplitOptions.None).ToList();
            if (lines.Last().Length == 0)
            {
                lines.RemoveAt(lines.Count - 1);
            }
            ObservableCollection<string> cfgData = new ObservableCollection<string>(lines);
            DBDataConverter converter = new DBDataConverter(target, "SYSA");
            converter.SetCfgData(cfgData, true);
            converter.SetCfgData_remort(cfgData);
            Assert.Equal("受付", target.Equipment.Select("id = 1")[0]["ex_name"]);
            Assert.Equal(7, Convert.ToInt32(target.AF.Select("id = 1")[0]["input_level"]));

            // The firmware check's sockets each keep their own reply.
            MySocket.HTTPSocket reset = new MySocket.HTTPSocket("127.0.0.1", unit.WebPort, "reset.cgi");
            reset.SetAuthentication(true, "SYSA", password);
            reset.Get();
            new MySocket.HTTPSocket("127.0.0.1", unit.WebPort, "file_upload.cgi");
            Assert.Equal("OK", reset.GetReceiveData());
        }

        [Fact]
        public void StartReadsEverySystemSavedInItsFolder()
        {
            string folder = TestSupport.TempFolder();
            foreach (string name in new[] { "SYSA", "SYSB" })
            {
                ConfigDataSet db = ConfigDataSet.CreateEmpty();
                Assert.True(new DBConfig().MakeNewSystem(db, name));
                // Where Save writes it: <folder>\<name>\<name>.pi8.
                System.IO.Directory.CreateDirectory(folder + "\\" + name);
                Assert.True(new DBDataConverter(db, name).MakePI8File(folder + "\\" + name + "\\" + name + ".pi8", null, null, null));
            }
            System.IO.Directory.CreateDirectory(folder + "\\NOFILE");

            ConfigDataSet opened = ConfigDataSet.CreateEmpty();
            List<string> names = new DBConfig().ReadSystems(opened, folder);

            Assert.Equal(new[] { "SYSA", "SYSB" }, names.OrderBy(n => n));
            Assert.Equal(new[] { "SYSA", "SYSB" }, opened.SystemInfo.Select("", "system_name").Select(r => r["system_name"].ToString()));
            Assert.Equal(2 * 192, opened.Paging.Rows.Count);
        }
    }
}

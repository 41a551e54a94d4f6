// Stand-in for one intercom unit, for tests and tries on this machine, where no unit is.
// It answers the HTTP CGI pages that 001 calls (through 009 or MySocket.HTTPSocket) and the UDP
// IP-configuration protocol of 007 (IPConfig.Search, Write and Ctrl), from settings and state
// kept in memory. The packet layouts are those that 007's own classes build and parse.
// Start it by hand with `mono DeviceStandIn.exe [options]`, or in-process through Unit.Start.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using MELDARIA.IPConfigHelper;

namespace DeviceStandIn
{
    public class Unit
    {
        static readonly Encoding ShiftJIS = Encoding.GetEncoding("Shift_JIS");

        // Identifier 0x9F38A581 and version 0x0100, big-endian, as IPConfig sends them.
        static readonly byte[] Header = { 0x9F, 0x38, 0xA5, 0x81, 0x01, 0x00 };

        #region Settings
        public IPAddress ListenAddress = IPAddress.Loopback;
        /// <summary>True: answers the NX format on port 15000; false: the other format on 35286.</summary>
        public bool NX;
        public string UserName = "admin";
        public string Password = "guest";
        /// <summary>How long a firmware takes to write after prg_upload.cgi?access=APP starts it.</summary>
        public int FirmwareMilliseconds = 2000;

        // What a search reports and a write changes. HTTP listens on WebPort from Start on.
        public ulong MACAddress = 0x00123456789A;
        public string ModelName = "MODEL-1";
        public byte DHCPMode = (byte)DHCPMODE.DHCP_OFF;
        public IPAddress HostAddress = IPAddress.Parse("198.51.100.10");
        public IPAddress SubnetMask = IPAddress.Parse("255.255.255.0");
        public IPAddress DefaultGW = IPAddress.Parse("198.51.100.1");
        public IPAddress DNSPri = IPAddress.Any;
        public IPAddress DNSSec = IPAddress.Any;
        public int WebPort = 8080;
        public string UnitName = "UNIT-1";
        public string SystemName = "SYSTEM-1";
        #endregion

        #region State
        public string CfgText = "";
        public int ResetCount;
        public bool Testing;
        public byte[] Firmware;
        DateTime firmwareDone = DateTime.MinValue;
        #endregion

        readonly object sync = new object();
        HttpListener http;
        Socket udp;

        public void Start()
        {
            http = new HttpListener();
            http.Prefixes.Add("http://" + ListenAddress + ":" + WebPort + "/");
            http.Start();
            udp = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            udp.Bind(new IPEndPoint(ListenAddress, NX ? 15000 : 35286));
            new Thread(ServeHttp) { IsBackground = true }.Start();
            new Thread(ServeUdp) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            http?.Close();
            udp?.Close();
        }

        #region UDP
        void ServeUdp()
        {
            byte[] buffer = new byte[1024];
            while (true)
            {
                EndPoint sender = new IPEndPoint(IPAddress.Any, 0);
                int length;
                try { length = udp.ReceiveFrom(buffer, ref sender); }
                catch (Exception) { return; }
                byte[] rx = new byte[length];
                Array.Copy(buffer, rx, length);
                byte[] reply;
                lock (sync) reply = NX ? AnswerNX(rx) : Answer(rx);
                if (reply != null) udp.SendTo(reply, sender);
            }
        }

        /// <summary>
        /// The other format: identifier and version in bytes 0..5, command at 6, payload from 7
        /// (IPConfig.CreateQueryPacket, CreateWritePacket, CreateCtrlPacket). Replies are laid
        /// out as the other format's IPCFG, IPWRIACK and IPCTRLACK classes read them. A write or
        /// control for another MAC is not answered.
        /// </summary>
        byte[] Answer(byte[] rx)
        {
            if (rx.Length < 9) return null;
            for (int i = 0; i < Header.Length; i++) if (rx[i] != Header[i]) return null;
            byte[] p;
            switch (rx[6])
            {
                case 0x90:
                    p = Reply(134, 0x91);
                    PutMAC(p, 8);
                    p[14] = DHCPMode;
                    Put(p, 15, HostAddress);
                    Put(p, 19, SubnetMask);
                    Put(p, 23, DefaultGW);
                    p[27] = (byte)(DNSPri.Equals(IPAddress.Any) ? 0 : 1);
                    Put(p, 28, DNSPri);
                    Put(p, 32, DNSSec);
                    PutPort(p, 36);
                    PutText(p, 38, 32, ModelName);
                    PutText(p, 70, 32, UnitName);
                    PutText(p, 102, 32, SystemName);
                    return p;
                case 0xA0:
                    // The other format's IPCFG.CreateWritePacket payload, 7 bytes further on.
                    if (rx.Length != 102 || GetMAC(rx, 7) != MACAddress) return null;
                    DHCPMode = rx[13];
                    HostAddress = GetAddress(rx, 14);
                    SubnetMask = GetAddress(rx, 18);
                    DefaultGW = GetAddress(rx, 22);
                    DNSPri = GetAddress(rx, 26);
                    DNSSec = GetAddress(rx, 30);
                    WebPort = rx[34] << 8 | rx[35];
                    UnitName = GetText(rx, 36, 32);
                    SystemName = GetText(rx, 68, 32);
                    p = Reply(14, 0xA1);
                    p[7] = (byte)WRITESTATUS.WSOK;
                    PutMAC(p, 8);
                    return p;
                case 0xB0:
                    if (rx.Length != 16 || GetMAC(rx, 8) != MACAddress) return null;
                    Control((CTRLCMD)rx[7]);
                    p = Reply(15, 0xB1);
                    p[7] = rx[7];
                    p[8] = (byte)CTRLSTATUS.CSOK;
                    PutMAC(p, 9);
                    return p;
            }
            return null;
        }

        /// <summary>
        /// The NX format: command at byte 0, payload from 1. Replies follow NXIPCFG (68 bytes,
        /// with the model), NXIPWRIACK and NXIPCTRLACK. The control payload is the MAC alone, which
        /// 004 sends to reset a unit.
        /// </summary>
        byte[] AnswerNX(byte[] rx)
        {
            if (rx.Length < 3) return null;
            byte[] p = new byte[rx[0] == 0x90 ? 68 : 8];
            p[0] = (byte)(rx[0] + 1);
            PutMAC(p, 2);
            switch (rx[0])
            {
                case 0x90:
                    Put(p, 8, HostAddress);
                    Put(p, 12, SubnetMask);
                    Put(p, 16, DefaultGW);
                    PutText(p, 20, 32, UnitName);
                    PutPort(p, 52);
                    PutText(p, 54, 14, ModelName);
                    return p;
                case 0xA0:
                    // NXIPCFG.CreateWritePacket's payload, 1 byte further on.
                    if (rx.Length != 75 || GetMAC(rx, 1) != MACAddress) return null;
                    HostAddress = GetAddress(rx, 7);
                    SubnetMask = GetAddress(rx, 11);
                    DefaultGW = GetAddress(rx, 15);
                    UnitName = GetText(rx, 19, 32);
                    WebPort = rx[71] << 8 | rx[72];
                    p[1] = (byte)WRITESTATUS.WSOK;
                    return p;
                case 0xB0:
                    if (rx.Length != 9 || GetMAC(rx, 1) != MACAddress) return null;
                    Control(CTRLCMD.CC_RESET);
                    p[1] = (byte)CTRLSTATUS.CSOK;
                    return p;
            }
            return null;
        }

        void Control(CTRLCMD command)
        {
            if (command == CTRLCMD.CC_RESET) ResetCount++;
            else Testing = command == CTRLCMD.CC_TEST_START;
        }

        byte[] Reply(int length, byte response)
        {
            byte[] p = new byte[length];
            Array.Copy(Header, p, Header.Length);
            p[6] = response;
            return p;
        }

        // MAC, port and addresses are big-endian; names are Shift_JIS padded with NULs.
        void PutMAC(byte[] p, int at)
        {
            for (int i = 0; i < 6; i++) p[at + i] = (byte)(MACAddress >> (40 - 8 * i));
        }

        static ulong GetMAC(byte[] rx, int at)
        {
            ulong mac = 0;
            for (int i = 0; i < 6; i++) mac = mac << 8 | rx[at + i];
            return mac;
        }

        void PutPort(byte[] p, int at)
        {
            p[at] = (byte)(WebPort >> 8);
            p[at + 1] = (byte)WebPort;
        }

        static void Put(byte[] p, int at, IPAddress address)
        {
            Array.Copy(address.GetAddressBytes(), 0, p, at, 4);
        }

        static IPAddress GetAddress(byte[] rx, int at)
        {
            byte[] address = new byte[4];
            Array.Copy(rx, at, address, 0, 4);
            return new IPAddress(address);
        }

        static void PutText(byte[] p, int at, int size, string text)
        {
            byte[] bytes = ShiftJIS.GetBytes(text);
            Array.Copy(bytes, 0, p, at, Math.Min(size, bytes.Length));
        }

        static string GetText(byte[] rx, int at, int size)
        {
            return ShiftJIS.GetString(rx, at, size).TrimEnd('\0');
        }
        #endregion

        #region HTTP
        void ServeHttp()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = http.GetContext(); }
                catch (Exception) { return; }
                try { Answer(context); }
                catch (Exception) { context.Response.StatusCode = 500; }
                context.Response.Close();
            }
        }

        /// <summary>
        /// Every page asks for Basic credentials. The replies suit every caller: an upload that
        /// says access=APP (Menu) gets "RESET", on which Menu sends reset.cgi?access=APP; any other
        /// upload (ConfigFileUpload) gets exactly "OK", on which it resets by itself. reset.cgi
        /// answers "OK", or "<!--NG-->" while a firmware is still being written, which
        /// FirmwareUpload retries; prg_upload.cgi?access=APP starts writing the firmware posted to
        /// prg_upload.cgi and answers "BUSY" until it is written, then "OK".
        /// </summary>
        void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            MemoryStream body = new MemoryStream();
            request.InputStream.CopyTo(body);
            if (request.Headers["Authorization"] != UserHeader())
            {
                context.Response.StatusCode = 401;
                context.Response.AddHeader("WWW-Authenticate", "Basic realm=\"" + ModelName + "\"");
                return;
            }
            string page = request.Url.AbsolutePath.TrimStart('/');
            bool post = request.HttpMethod == "POST";
            string reply;
            lock (sync)
            {
                if (page == "")
                    reply = "<html><head><title>" + UnitName + "</title></head><body>" + ModelName + "</body></html>";
                else if (page == "file_upload.cgi" && post)
                {
                    Dictionary<string, byte[]> form = Multipart(request.ContentType, body.ToArray());
                    CfgText = ShiftJIS.GetString(form["file"]);
                    reply = form.ContainsKey("access") && Encoding.ASCII.GetString(form["access"]) == "APP" ? "RESET" : "OK";
                }
                else if (page == "file_download.cgi")
                    reply = CfgText;
                else if (page == "reset.cgi")
                {
                    if (DateTime.Now < firmwareDone) reply = "<!--NG-->";
                    else { ResetCount++; reply = "OK"; }
                }
                else if (page == "prg_upload.cgi" && post)
                {
                    Firmware = Multipart(request.ContentType, body.ToArray())["file"];
                    firmwareDone = DateTime.MaxValue;
                    reply = "OK";
                }
                else if (page == "prg_upload.cgi")
                {
                    if (Firmware == null) reply = "<!--NG-->";
                    else
                    {
                        if (firmwareDone == DateTime.MaxValue) firmwareDone = DateTime.Now.AddMilliseconds(FirmwareMilliseconds);
                        reply = DateTime.Now < firmwareDone ? "BUSY" : "OK";
                    }
                }
                else
                {
                    context.Response.StatusCode = 404;
                    return;
                }
            }
            byte[] bytes = ShiftJIS.GetBytes(reply);
            context.Response.ContentType = "text/html; charset=Shift_JIS";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        string UserHeader()
        {
            return "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(UserName + ":" + Password));
        }

        /// <summary>
        /// Parts as 009's CgiMultipartFormPostDataCreator and HTTPSocket.Post write them: each
        /// follows a boundary line, its headers end at an empty line, and its value runs to the
        /// next boundary, less the CRLF before it.
        /// </summary>
        static Dictionary<string, byte[]> Multipart(string contentType, byte[] body)
        {
            Dictionary<string, byte[]> form = new Dictionary<string, byte[]>();
            string boundary = contentType.Substring(contentType.IndexOf("boundary=") + 9).Trim('"');
            byte[] mark = Encoding.ASCII.GetBytes("--" + boundary);
            List<int> marks = new List<int>();
            for (int i = 0; i + mark.Length <= body.Length; i++)
            {
                int j = 0;
                while (j < mark.Length && body[i + j] == mark[j]) j++;
                if (j == mark.Length) { marks.Add(i); i += j - 1; }
            }
            marks.Add(body.Length);
            for (int m = 0; m + 1 < marks.Count; m++)
            {
                string part = Encoding.UTF8.GetString(body, marks[m], marks[m + 1] - marks[m]);
                int headersEnd = part.IndexOf("\r\n\r\n");
                int name = part.IndexOf("name=\"");
                if (headersEnd < 0 || name < 0 || name > headersEnd) continue;
                string key = part.Substring(name + 6, part.IndexOf('"', name + 6) - name - 6);
                // The headers are ASCII, so their length in characters is their length in bytes.
                int start = marks[m] + headersEnd + 4;
                int end = marks[m + 1];
                if (end - start >= 2 && body[end - 2] == '\r' && body[end - 1] == '\n') end -= 2;
                byte[] value = new byte[end - start];
                Array.Copy(body, start, value, 0, value.Length);
                form[key] = value;
            }
            return form;
        }
        #endregion

        public static void Main(string[] args)
        {
            Unit unit = new Unit();
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--listen": unit.ListenAddress = IPAddress.Parse(args[++i]); break;
                    case "--port": unit.WebPort = int.Parse(args[++i]); break;
                    case "--user": unit.UserName = args[++i]; break;
                    case "--password": unit.Password = args[++i]; break;
                    case "--nx": unit.NX = true; break;
                    default:
                        Console.WriteLine("options: --listen ADDRESS (127.0.0.1) --port HTTP-PORT (8080) --user NAME (admin) --password WORD (guest) --nx");
                        return;
                }
            }
            unit.Start();
            Console.WriteLine("Unit {0} on http://{1}:{2}/ and UDP {1}:{3}; Enter stops it.",
                unit.UnitName, unit.ListenAddress, unit.WebPort, unit.NX ? 15000 : 35286);
            Console.ReadLine();
            unit.Stop();
        }
    }
}

/*
 * Finds units on the network, rewrites their settings and sends them control commands over UDP, in
 * two packet formats. The MELDARIA format opens with a 4-byte identifier, a version and a command
 * byte, and the NX format opens with a single command byte. Each public static Search, Write or
 * Ctrl call builds a new instance, which binds a socket to the chosen local IPv4 address, starts
 * an asynchronous receive, arms timer 1 and sends one packet to TargetAddress. OnReceive sorts
 * each reply by its leading byte and length, or by identifier and response byte, wraps it in a
 * config or acknowledgement object and posts it through the dispatcher captured from the caller. A
 * write or control reply, a timeout or any error ends the session through DeleteResource, while
 * search replies keep it open for more units. The NetworkInterface helpers list the local IPv4
 * addresses a caller can choose from and find the mask and gateway for one of them.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Windows.Threading;

namespace MELDARIA.IPConfigHelper
{
    #region 設定種別
    public enum DHCPMODE : int 
    { 
        DHCP_UNSUP = 0,
        DHCP_OFF = 1,
        DHCP_ON_1 = 2,
        DHCP_ON_2 = 3
    }
    #endregion

    #region 状態種別
    /// <summary>
    /// The values are explicit and not contiguous, jumping from 1 to 0xB, so a new member needs its
    /// own explicit value rather than the next one in sequence.
    /// </summary>
    public enum WRITESTATUS : int 
    { 
        WSOK = 0,
        WSDISABLED = 1,
        WSNG = 0xb,
        WSGWIPNG = 0xc,
        WSGWNG = 0xd
    }
    #endregion

    #region 制御コマンド種別
    /// <summary>
    /// The members take the values 0, 1 and 2 from their declaration order, so inserting a member
    /// anywhere but the end renumbers the ones after it.
    /// </summary>
    public enum CTRLCMD : int 
    { 
        CC_RESET,
        CC_TEST_START,
        CC_TEST_STOP
    }
    #endregion

    #region 制御ステータス状態種別
    public enum CTRLSTATUS : int 
    { 
        CSOK = 0,
        CSFORBIDDEN = 1
    }
    #endregion

    /// <summary>
    /// IP設定クラス
    /// </summary>
    /// <remarks>
    /// UDPブロードキャストパケットにより
    /// 接続装置のIP情報を収集/設定します
    /// </remarks>
    public class IPConfig : System.IDisposable
    {
        #region 定数
        /// <summary>
        /// ターゲットポート番号
        /// </summary>
        private static readonly ushort g_nTargetPortNo = 0x89D6;

        /// <summary>
        /// 識別子(0x9F38A581)
        /// </summary>
        private static readonly uint g_nCmdIdentifier = 0x9F38A581;

        /// <summary>
        /// バージョン番号
        /// </summary>
        private static readonly ushort g_nVersionNo = 0x100;

        /// <summary>
        /// 検索コマンド($90)
        /// </summary>
        private static readonly byte g_bCmndSearch = 0x90;

        /// <summary>
        /// 書込みコマンド($A0)
        /// </summary>
        private static readonly byte g_bCmndWrite = 0xA0;

        /// <summary>
        /// 制御コマンド($B0)
        /// </summary>
        private static readonly byte g_bCmndCtrl = 0xB0;

        /// <summary>
        /// 検索応答($91)
        /// </summary>
        private static readonly byte g_bRespSearch = 0x91;

        /// <summary>
        /// 書込み応答($A1)
        /// </summary>
        private static readonly byte g_bRespWrite = 0xA1;

        /// <summary>
        /// 制御応答($B1)
        /// </summary>
        private static readonly byte g_bRespCtrl = 0xB1;

        /// <summary>
        /// 送信検索パケット長(9 bytes)
        /// </summary>
        private static readonly int g_nTxSearchLen = 9;

        /// <summary>
        /// 送信書き込みパケット長(102 bytes)
        /// </summary>
        private static readonly int g_bTxWriteLen = 102;

        /// <summary>
        /// 送信制御パケット長(16 bytes)
        /// </summary>
        private static readonly int g_bTxCtrlLen = 16;

        /// <summary>
        /// 受信検索パケット長(134 bytes)
        /// </summary>
        private static readonly int g_nRxSearchLen = 134;

        /// <summary>
        /// 受信書き込みパケット長(14 bytes)
        /// </summary>
        private static readonly int g_bRxWriteLen = 14;

        /// <summary>
        /// 受信制御パケット長(15 bytes)
        /// </summary>
        private static readonly int g_bRxCtrlLen = 15;

        /// <summary>
        /// ターゲットポート番号(CNX11-001)
        /// </summary>
        private static readonly ushort g_nTargetPortNo_NX = 15000;

        /// <summary>
        /// 送信検索パケット長(3 bytes)(CNX11-001)
        /// </summary>
        private static readonly int g_nTxSearchLen_NX = 3;

        /// <summary>
        /// 送信書き込みパケット長(75 bytes)(CNX11-001)
        /// </summary>
        private static readonly int g_bTxWriteLen_NX = 75;

        /// <summary>
        /// 送信制御パケット長(9 bytes)(CNX11-001)
        /// </summary>
        private static readonly int g_bTxCtrlLen_NX = 9;

        /// <summary>
        /// 受信検索パケット長1(68 bytes)(CNX11-001)
        /// </summary>
        private static readonly int g_nRxSearchLen_NX1 = 68;

        /// <summary>
        /// 受信検索パケット長2(70 bytes)(CNX11-001)
        /// </summary>
        private static readonly int g_nRxSearchLen_NX2 = 70;

        /// <summary>
        /// 受信検索パケット長3(54 bytes)(任意装置)(CNX11-001)
        /// </summary>
        private static readonly int g_nRxSearchLen_NX100 = 54;

        /// <summary>
        /// 受信書き込みパケット長(8 bytes)(CNX11-001)
        /// </summary>
        private static readonly int g_bRxWriteLen_NX = 8;

        /// <summary>
        /// 受信制御パケット長(8 bytes)(CNX11-001)
        /// </summary>
        private static readonly int g_bRxCtrlLen_NX = 8;

        /// <summary>
        /// LAN接続 応答受信タイムアウト時間(ms)
        /// </summary>
        private static readonly int g_nTimeout1 = 5000;

        /// <summary>
        /// USB接続 応答受信タイムアウト時間(ms)
        /// </summary>
        private static readonly int g_nTimeout2 = 3000;

        /// <summary>
        /// 応答受信タイムアウト時間(ms)(CNX11-001)
        /// </summary>
        private static readonly int g_nTimeout3 = 20000;
        #endregion

        #region 設定
        /// <summary>
        /// 送信先アドレス
        /// </summary>
        /// <remarks>
        /// The limited broadcast 255.255.255.255 unless the appSettings key
        /// "IPConfigTargetAddress", or a caller, names one address instead, such as 127.0.0.1
        /// where a stand-in unit listens.
        /// </remarks>
        public static IPAddress TargetAddress { get; set; } = IPAddress.Parse(
            System.Configuration.ConfigurationManager.AppSettings["IPConfigTargetAddress"] ?? "255.255.255.255");
        #endregion

        #region インスタンス変数
        /// <summary>
        /// Owned by this instance; DeleteResource closes it and sets it to null, and closing it
        /// completes the pending BeginReceiveFrom.
        /// </summary>
        private Socket m_sock;
        private IPEndPoint m_ipRxEndPoint;
        
        /// <summary>
        /// Captured on the thread that called the static entry point; each result and timeout
        /// notice is posted through it, so the delegates run on that thread and not on the socket
        /// callback thread.
        /// </summary>
        private Dispatcher m_dspResultCallback;
        /// <summary>
        /// Each static entry point sets exactly one of these six delegates on the instance it
        /// creates.
        /// </summary>
        private Action<TOAIPCFG> m_dlgResultSearch;
        private Action<NXIPCFG> m_dlgResultSearch_NX;
        private Action<TOAIPWRIACK> m_dlgResultWrite;
        private Action<NXIPWRIACK> m_dlgResultWrite_NX;
        private Action<TOAIPCTRLACK> m_dlgResultCtrl;
        private Action<NXIPCTRLACK> m_dlgResultCtrl_NX;

        /// <summary>
        /// Timer 1 bounds the wait for replies; DeleteResource sets this field to null, and
        /// OnReceive treats null as the sign that the session is over.
        /// </summary>
        private WPFHelper.TimerHelper m_thTimeout;
        #endregion

        #region IPConfig Class対応関数

        /// <summary>
        /// 装置探索
        /// </summary>
        /// <param name="ipNIC"></param>
        /// <param name="dlgResultCallback"></param>
        public static void Search(
            IPAddress ipNIC, 
            Action<TOAIPCFG> dlgResultCallback
            )
        {
            // On success the instance is not disposed here; it lives until a reply, the timer or
            // an error calls DeleteResource.
            IPConfig tmp = null;

            try
            {
                tmp = new IPConfig(ipNIC);

                // The capture must happen here, on the caller's thread, because OnReceive runs on
                // an I/O thread where CurrentDispatcher would be a different dispatcher.
                tmp.m_dspResultCallback = Dispatcher.CurrentDispatcher;
                tmp.m_dlgResultSearch = dlgResultCallback;

                byte[] aryTxPkt = CreateQueryPacket(ipNIC);
                IPEndPoint ipTgt = new IPEndPoint(TargetAddress, g_nTargetPortNo);

                // If no reply arrives, OnTimeout fires after 5000 ms and posts null to the
                // delegate.
                tmp.m_thTimeout.Start(1, g_nTimeout1);
                tmp.m_sock.SendTo(aryTxPkt, ipTgt);
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, and the caller's delegate is never invoked,
                // neither with a result nor with null.
                if (tmp != null) tmp.Dispose();
                WPFHelper.LoggingHelper.ErrorLog(ex);
            }
        }

        /// <summary>
        /// 装置探索(CNX11-001)
        /// </summary>
        /// <param name="ipNIC"></param>
        /// <param name="dlgResultCallback"></param>
        public static void Search(
            IPAddress ipNIC,
            Action<NXIPCFG> dlgResultCallback
            )
        {
            IPConfig tmp = null;

            try
            {
                tmp = new IPConfig(ipNIC);

                tmp.m_dspResultCallback = Dispatcher.CurrentDispatcher;
                tmp.m_dlgResultSearch_NX = dlgResultCallback;

                // Passing "NX" selects the 3-byte search packet, which goes to port 15000 instead
                // of the MELDARIA port.
                byte[] aryTxPkt = CreateQueryPacket(ipNIC, "NX");
                IPEndPoint ipTgt = new IPEndPoint(TargetAddress, g_nTargetPortNo_NX);

                // The first wait is the same 5000 ms as the MELDARIA search; each reply then
                // rearms the timer at 3000 ms in OnReceive.
                tmp.m_thTimeout.Start(1, g_nTimeout1);
                tmp.m_sock.SendTo(aryTxPkt, ipTgt);
            }
            catch (Exception ex)
            {
                if (tmp != null) tmp.Dispose();
                WPFHelper.LoggingHelper.ErrorLog(ex);
            }
        }

        /// <summary>
        /// MELDARIA Format
        /// </summary>
        /// <param name="ipNIC"></param>
        /// <param name="cfg"></param>
        /// <param name="dlgResultCallback"></param>
        public static void Write(
            IPAddress ipNIC, 
            TOAIPCFG cfg, 
            Action<TOAIPWRIACK> dlgResultCallback)
        {
            IPConfig tmp = null;

            try
            {
                tmp = new IPConfig(ipNIC);

                tmp.m_dspResultCallback = Dispatcher.CurrentDispatcher;
                tmp.m_dlgResultWrite = dlgResultCallback;

                // The check value in this packet is seeded with cfg.LocalAddress, so ipNIC only
                // chooses the socket's local address.
                byte[] aryTxPkt = CreateWritePacket(cfg);
                IPEndPoint ipTgt = new IPEndPoint(TargetAddress, g_nTargetPortNo);

                // A write session ends at the first matching acknowledgement, which OnReceive
                // posts before it frees the resources.
                tmp.m_thTimeout.Start(1, g_nTimeout1);
                tmp.m_sock.SendTo(aryTxPkt, ipTgt);
            }
            catch (Exception ex)
            {
                if (tmp != null) tmp.Dispose();
                WPFHelper.LoggingHelper.ErrorLog(ex);
            }
        }
        
        /// <summary>
        /// NX Format
        /// </summary>
        /// <param name="ipNIC"></param>
        /// <param name="cfg"></param>
        /// <param name="dlgResultCallback"></param>
        public static void Write(
            IPAddress ipNIC, 
            NXIPCFG cfg, 
            Action<NXIPWRIACK> dlgResultCallback)
        {
            IPConfig tmp = null;

            try
            {
                tmp = new IPConfig(ipNIC);

                tmp.m_dspResultCallback = Dispatcher.CurrentDispatcher;
                tmp.m_dlgResultWrite_NX = dlgResultCallback;

                byte[] aryTxPkt = CreateWritePacket(cfg, "NX");
                IPEndPoint ipTgt = new IPEndPoint(TargetAddress, g_nTargetPortNo_NX);

                // NX writes wait 20000 ms, four times the 5000 ms that every other request uses.
                tmp.m_thTimeout.Start(1, g_nTimeout3);
                tmp.m_sock.SendTo(aryTxPkt, ipTgt);
            }
            catch (Exception ex)
            {
                if (tmp != null) tmp.Dispose();
                WPFHelper.LoggingHelper.ErrorLog(ex);
            }
        }
        
        /// <summary>
        /// MELDARIA Format
        /// </summary>
        /// <param name="ipNIC"></param>
        /// <param name="ctrl"></param>
        /// <param name="dlgResultCallback"></param>
        public static void Ctrl(
            IPAddress ipNIC, 
            TOAIPCTRLACK ctrl, 
            Action<TOAIPCTRLACK> dlgResultCallback)
        {
            IPConfig tmp = null;

            try
            {
                tmp = new IPConfig(ipNIC);

                tmp.m_dspResultCallback = Dispatcher.CurrentDispatcher;
                tmp.m_dlgResultCtrl = dlgResultCallback;

                // The request body comes from the same TOAIPCTRLACK type that later wraps the
                // reply; unlike Write, the check value is seeded with ipNIC.
                byte[] aryTxPkt = CreateCtrlPacket(ipNIC, ctrl);
                IPEndPoint ipTgt = new IPEndPoint(TargetAddress, g_nTargetPortNo);

                tmp.m_thTimeout.Start(1, g_nTimeout1);
                tmp.m_sock.SendTo(aryTxPkt, ipTgt);
            }
            catch (Exception ex)
            {
                if (tmp != null) tmp.Dispose();
                WPFHelper.LoggingHelper.ErrorLog(ex);
            }
        }

        /// <summary>
        /// NX Format
        /// </summary>
        /// <param name="ipNIC"></param>
        /// <param name="ctrl"></param>
        /// <param name="dlgResultCallback"></param>
        public static void Ctrl(
            IPAddress ipNIC, 
            NXIPCTRLACK ctrl, 
            Action<NXIPCTRLACK> dlgResultCallback)
        {
            IPConfig tmp = null;

            try
            {
                tmp = new IPConfig(ipNIC);

                tmp.m_dspResultCallback = Dispatcher.CurrentDispatcher;
                tmp.m_dlgResultCtrl_NX = dlgResultCallback;

                byte[] aryTxPkt = CreateCtrlPacket(ipNIC, ctrl, "NX");
                IPEndPoint ipTgt = new IPEndPoint(TargetAddress, g_nTargetPortNo_NX);

                // NX control requests keep the 5000 ms wait; only NX writes use the longer one.
                tmp.m_thTimeout.Start(1, g_nTimeout1);
                tmp.m_sock.SendTo(aryTxPkt, ipTgt);
            }
            catch (Exception ex)
            {
                if (tmp != null) tmp.Dispose();
                WPFHelper.LoggingHelper.ErrorLog(ex);
            }
        }

        #endregion

        #region NetworkInterface Class対応関数
        /// <summary>
        /// 使用可能なネットワーク・インターフェイスから
        ///  Ethernet及び無線LANインターフェイスのみを抽出して返す
        /// </summary>
        /// <returns>選別済み有線無線ネットワーク・インターフェイス一覧</returns>
        private static NetworkInterface[] GetTargetNetworkInterfaces()
        {
            // コールバックを作成
            Predicate<NetworkInterface> condNetIntf = new
                Predicate<NetworkInterface>(
                    delegate(NetworkInterface netIntf)
                    {
                        // Only Ethernet and Wireless80211 pass, so loopback, tunnel and other
                        // types are dropped; operational status is not tested, so interfaces that
                        // are down still pass.
                        NetworkInterfaceType netIntfType = netIntf.NetworkInterfaceType;

                        if ((netIntfType == NetworkInterfaceType.Ethernet) ||
                            (netIntfType == NetworkInterfaceType.Wireless80211))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    );

            // フィルタを作成
            // 有線及び無線インターフェイス以外は除外
            NetworkInterface[] ary = Array.FindAll<NetworkInterface>(
                                        NetworkInterface.GetAllNetworkInterfaces(),
                                        condNetIntf);

            return ary;
        }

        /// <summary>
        /// ローカルに登録されたIPアドレス一覧を返します
        /// </summary>
        /// <returns>有線無線ネットワークに対応するIPアドレス(IPv4)一覧</returns>
        public static IPAddress[] EnumLocalAddress()
        {
            // Collects every IPv4 unicast address with a non-null mask, in interface order; an
            // interface with several such addresses contributes each one, and the result is an
            // empty array when none qualify.
            NetworkInterface[] allNetIntf = GetTargetNetworkInterfaces();
            List<IPAddress> listAddr = new List<IPAddress>();

            foreach (NetworkInterface netIntf in allNetIntf)
            {
                UnicastIPAddressInformationCollection enumUnicastAddr = netIntf.GetIPProperties().UnicastAddresses;

                foreach (UnicastIPAddressInformation unicast in enumUnicastAddr)
                {
                    if ((unicast.Address.AddressFamily == AddressFamily.InterNetwork) &&
                        (unicast.IPv4Mask != null))
                    {
                        listAddr.Add(unicast.Address);
                    }
                }
            }

            return listAddr.ToArray();
        }

        /// <summary>
        /// IPアドレスに対応するネットワーク・インターフェイス情報を取得
        /// </summary>
        /// <param name="ipAddress">取得対象IPアドレス</param>
        /// <returns>指定IPアドレスに該当するネットワーク・インターフェイス情報</returns>
        public static NetworkInterface GetLocalNICInfo(IPAddress ipAddress)
        {
            // Every kind of interface, so that a search bound to the loopback address, where a
            // stand-in unit listens, finds its mask too.
            NetworkInterface[] allNetIntf = NetworkInterface.GetAllNetworkInterfaces();

            // Returns the first interface that holds the address; IPv6 entries never match because
            // of the family test.
            foreach (NetworkInterface netIntf in allNetIntf)
            {
                UnicastIPAddressInformationCollection enumUnicastAddr = netIntf.GetIPProperties().UnicastAddresses;

                foreach (UnicastIPAddressInformation unicast in enumUnicastAddr)
                {
                    if ((unicast.Address.AddressFamily == AddressFamily.InterNetwork) &&
                        (unicast.Address.Equals(ipAddress)))
                    {
                        return netIntf;
                    }
                }
            }

            // Returns null when the address is on no interface.
            return null;
        }

        /// <summary>
        /// IPアドレスに対応するユニキャストIPアドレス情報を取得
        /// </summary>
        /// <param name="netIntf"></param>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        public static UnicastIPAddressInformation GetUnicastIPAddressInformation(
            NetworkInterface netIntf,
            IPAddress ipAddress)
        {
            // netIntf is dereferenced directly and must not be null; the result is the IPv4 entry
            // equal to ipAddress, or null.
            UnicastIPAddressInformationCollection enumUnicastAddr = netIntf.GetIPProperties().UnicastAddresses;

            foreach (UnicastIPAddressInformation unicast in enumUnicastAddr)
            {
                if ((unicast.Address.AddressFamily == AddressFamily.InterNetwork) &&
                    (unicast.Address.Equals(ipAddress)))
                {
                    return unicast;
                }
            }

            return null;
        }

        /// <summary>
        /// デフォルトゲートウェイに対応するIPアドレス情報を取得
        /// </summary>
        /// <param name="netIntf"></param>
        /// <returns></returns>
        public static GatewayIPAddressInformation GetGatewayIPAddressInformation(NetworkInterface netIntf)
        {
            // Only the first IPv4 gateway in the order the interface reports them is returned, and
            // null when there is none.
            GatewayIPAddressInformationCollection enumGatewayAddr = netIntf.GetIPProperties().GatewayAddresses;
            
            foreach (GatewayIPAddressInformation gateway in enumGatewayAddr)
            {
                if (gateway.Address.AddressFamily == AddressFamily.InterNetwork)
                {
                    return gateway;
                }
            }

            return null;
        }

        #endregion

        #region リソース確保/開放関数

        /// <summary>
        /// IPConfigクラスのインスタンス化
        /// </summary>
        /// <param name="ipNIC"></param>
        private IPConfig(IPAddress ipNIC)
        {
            try
            {
                // タイマーオブジェクト
                m_thTimeout = new WPFHelper.TimerHelper();
                // Every Start call in this class uses this same id 1, so each wait ends in
                // OnTimeout.
                m_thTimeout.RegisterTimer(1, new EventHandler(OnTimeout));
                
                m_ipRxEndPoint = new IPEndPoint(0, 0);
                // Port 0 lets the OS pick a free local port, so each instance has its own socket
                // and replies to one session never reach another.
                IPEndPoint epPoint = new IPEndPoint(ipNIC, 0);
    
                // UDPブロードキャストパケット送受信用ソケット
                m_sock = new Socket(
                    AddressFamily.InterNetwork,
                    SocketType.Dgram,
                    ProtocolType.Udp);
                m_sock.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, true);
                m_sock.Bind(epPoint);

                // The 1024-byte buffer is well above the longest reply this class accepts, 134
                // bytes.
                WPFHelper.SockState pkt = new WPFHelper.SockState(m_sock, 1024);
                EndPoint rcvTmp = m_ipRxEndPoint;
                // Receiving starts here, before anything is sent, so even an immediate reply has a
                // pending receive to land in; the callback keeps this instance reachable for the
                // whole session.
                m_sock.BeginReceiveFrom(pkt.GetBuffer(), 0, pkt.GetBufferSize(), SocketFlags.None,
                    ref rcvTmp, new AsyncCallback(this.OnReceive), pkt);
            }
            catch (Exception ex)
            {
                // Whatever was already created is released and the exception is thrown on, so the
                // static caller's catch logs it.
                Dispose();
                throw ex;
            }
        }

        /// <summary>
        /// IPConfigクラスのファイナライズ
        /// </summary>
        ~IPConfig()
        {
            Dispose();
        }
        /// <summary>
        /// 資源の開放およびメモリの解放
        /// </summary>
        public void Dispose()
        {
            // DeleteResource does nothing further once both fields are null, so calling Dispose
            // after a finished session, or from the finalizer, repeats no close.
            DeleteResource();
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// リソースを削除
        /// </summary>
        private void DeleteResource()
        {
            // The null timer is the end-of-session flag that OnReceive tests; closing the socket
            // completes the pending receive, and its callback then stops at that test.
            if (m_thTimeout != null)
            {
                m_thTimeout.Close();
                m_thTimeout = null;
            }

            if (m_sock != null)
            {
                m_sock.Close();
                m_sock = null;
            }
        }
        #endregion

        #region コールバック関数
        /// <summary>
        /// パケット受信完了時に受信操作の完成を保留するために使用
        /// </summary>
        /// <param name="ar"></param>
        private void OnReceive(IAsyncResult ar)
        {
            try
            {
                WPFHelper.SockState pkt = ar.AsyncState as WPFHelper.SockState;
                Socket sock = pkt.GetSocket();

                // After DeleteResource the closed socket still completes its pending receive;
                // returning here keeps EndReceiveFrom from being called on it.
                if (m_thTimeout == null) return;

                EndPoint tmpRmtPoint = m_ipRxEndPoint;
                // A socket error makes EndReceiveFrom throw, and the catch then ends the session.
                int nRxLen = sock.EndReceiveFrom(ar, ref tmpRmtPoint);

                if (nRxLen < 1) throw new Exception("受信データが不正です\n");

                // The datagram is copied out first because the BeginReceiveFrom just below reuses
                // the same buffer; rearming before dispatch lets a search collect replies from
                // several units.
                byte[] aryRx = new byte[nRxLen];
                Array.Copy(pkt.GetBuffer(), 0, aryRx, 0, nRxLen);

                // 次の受信要求に備える
                sock.BeginReceiveFrom(pkt.GetBuffer(), 0, pkt.GetBufferSize(), SocketFlags.None,
                    ref tmpRmtPoint, new AsyncCallback(OnReceive), pkt);

                // (CNX-11-001)専用処理
                if (aryRx[0] == g_bRespSearch)
                {
                    // NX responses are recognised by byte 0 together with the exact length. A
                    // MELDARIA packet starts with the identifier byte 0x9F, so it never matches
                    // 0x91, 0xA1 or 0xB1 here. A packet whose byte 0 matches but whose length
                    // differs falls through to the MELDARIA check.
                    if ((nRxLen == g_nRxSearchLen_NX1) || (nRxLen == g_nRxSearchLen_NX2) || (nRxLen == g_nRxSearchLen_NX100))
                    {
                        // The local endpoint holds the address the constructor bound to, that is,
                        // the NIC the caller chose.
                        IPEndPoint localEndPoint = sock.LocalEndPoint as IPEndPoint;
                        // This relies on the bound local address still belonging to an interface.
                        // The mask found for it is handed to the config object together with the
                        // packet.
                        UnicastIPAddressInformation unicast =
                            GetUnicastIPAddressInformation(GetLocalNICInfo(localEndPoint.Address), localEndPoint.Address);
                        NXIPCFG cfg = new NXIPCFG(localEndPoint.Address, unicast.IPv4Mask, aryRx);

                        // 元々のスレッドに復帰して控える
                        m_dspResultCallback.BeginInvoke(DispatcherPriority.Normal, m_dlgResultSearch_NX, cfg);

                        // A search reply rearms timer 1 at 3000 ms instead of ending the session,
                        // so the session stays open for further replies and closes only through
                        // OnTimeout or an error.
                        if (m_thTimeout != null) m_thTimeout.Start(1, g_nTimeout2);
                        return;
                    }
                }
                else if (aryRx[0] == g_bRespWrite)
                {
                    // Write and control replies end the session right after posting, so a later
                    // datagram stops at the null-timer test.
                    if (nRxLen == g_bRxWriteLen_NX)
                    {
                        NXIPWRIACK ack = new NXIPWRIACK(aryRx);

                        // 元々のスレッドに復帰して控える
                        m_dspResultCallback.BeginInvoke(DispatcherPriority.Normal, m_dlgResultWrite_NX, ack);

                        // リソース解放
                        DeleteResource();
                        return;
                    }
                }
                else if (aryRx[0] == g_bRespCtrl)
                {
                    if (nRxLen == g_bRxCtrlLen_NX)
                    {
                        NXIPCTRLACK ack = new NXIPCTRLACK(aryRx);

                        // 元々のスレッドに復帰して控える
                        m_dspResultCallback.BeginInvoke(DispatcherPriority.Normal, m_dlgResultCtrl_NX, ack);

                        // リソース解放
                        DeleteResource();
                        return;
                    }
                }
                
                // TOA専用処理
                if (BitConverter.IsLittleEndian)
                {
                    // 受信した識別子部を反転する
                    Array.Reverse(aryRx, 0, 4);
                }

                // On little-endian hosts bytes 0 to 3 were reversed in place, so this read yields
                // the big-endian identifier; a packet shorter than four bytes makes Array.Reverse
                // throw, which ends the session through the catch.
                uint nIdentifier = BitConverter.ToUInt32(aryRx, 0);

                if (nIdentifier == g_nCmdIdentifier)
                {
                    // MELDARIA layout: identifier at bytes 0 to 3, version at 4 to 5, response
                    // code at 6. The lengths 134, 14 and 15 accept search, write and control
                    // replies.
                    if (aryRx[6] == g_bRespSearch)
                    {
                        // Search Response
                        if (nRxLen == g_nRxSearchLen)
                        {
                            IPEndPoint localEndPoint = sock.LocalEndPoint as IPEndPoint;
                            UnicastIPAddressInformation unicast =
                                GetUnicastIPAddressInformation(GetLocalNICInfo(localEndPoint.Address), localEndPoint.Address);
                            TOAIPCFG cfg = new TOAIPCFG(localEndPoint.Address, unicast.IPv4Mask, aryRx);

                            // 元々のスレッドに復帰して控える
                            m_dspResultCallback.BeginInvoke(DispatcherPriority.Normal, m_dlgResultSearch, cfg);

                            // This is the same 3000 ms rearm as on the NX search path.
                            if (m_thTimeout != null) m_thTimeout.Start(1, g_nTimeout2);
                            return;
                        }
                    }
                    else if (aryRx[6] == g_bRespWrite)
                    {
                        // Write Response
                        if (nRxLen == g_bRxWriteLen)
                        {
                            TOAIPWRIACK ack = new TOAIPWRIACK(aryRx);

                            // 元々のスレッドに復帰して控える
                            m_dspResultCallback.BeginInvoke(DispatcherPriority.Normal, m_dlgResultWrite, ack);

                            // リソース解放
                            DeleteResource();
                            return;
                        }
                    }
                    else if (aryRx[6] == g_bRespCtrl)
                    {
                        // Control Response
                        if (nRxLen == g_bRxCtrlLen)
                        {
                            TOAIPCTRLACK ack = new TOAIPCTRLACK(aryRx);

                            // 元々のスレッドに復帰して控える
                            m_dspResultCallback.BeginInvoke(DispatcherPriority.Normal, m_dlgResultCtrl, ack);

                            // リソース解放
                            DeleteResource();
                            return;
                        }
                    }
                }

                // A datagram that matches neither format, or matches a header with the wrong
                // length, ends up here and closes the whole session without notifying the caller,
                // even in the middle of a search.
                throw new Exception("受信データが不正です\n");

            }
            catch (Exception ex)
            {
                // Errors end the session quietly: the resources are freed and the exception is
                // logged, but no delegate is called, not even with null.
                DeleteResource();
                WPFHelper.LoggingHelper.ErrorLog(ex);
            }
        }

        /// <summary>
        /// デリゲート用関数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTimeout(Object sender, EventArgs e)
        {
            // Only one delegate is non-null, so this chain just finds it and posts null, the value
            // that marks a timeout.
            try
            {
                // タイムアウトは呼出元スレッドに復帰して通知する
                if (m_dlgResultSearch != null)
                {
                    m_dspResultCallback.BeginInvoke(DispatcherPriority.Normal,
                        m_dlgResultSearch, null);
                }
                else if (m_dlgResultWrite != null)
                {
                    m_dspResultCallback.BeginInvoke(DispatcherPriority.Normal,
                        m_dlgResultWrite, null);
                }
                else if (m_dlgResultCtrl != null)
                {
                    m_dspResultCallback.BeginInvoke(DispatcherPriority.Normal,
                        m_dlgResultCtrl, null);
                }
                else if (m_dlgResultSearch_NX != null)
                {
                    m_dspResultCallback.BeginInvoke(DispatcherPriority.Normal,
                        m_dlgResultSearch_NX, null);
                }
                else if (m_dlgResultWrite_NX != null)
                {
                    m_dspResultCallback.BeginInvoke(DispatcherPriority.Normal,
                        m_dlgResultWrite_NX, null);
                }
                else if (m_dlgResultCtrl_NX != null)
                {
                    m_dspResultCallback.BeginInvoke(DispatcherPriority.Normal,
                         m_dlgResultCtrl_NX, null);
                }

                // BeginInvoke does not wait for the delegate, so the resources are freed before
                // the caller receives the null.
                DeleteResource();
            }
            catch (Exception ex)
            {
                WPFHelper.LoggingHelper.ErrorLog(ex);
            }
        }
        #endregion

        /// <summary>
        /// マジックナンバー演算
        /// </summary>
        /// <param name="ipNICLocal"></param>
        /// <param name="aryData"></param>
        /// <param name="nLength"></param>
        /// <returns></returns>
        private static ushort CalcMagicNumber(
            System.Net.IPAddress ipNICLocal,
            byte[] aryData,
            int nLength)
        {
            // The work buffer is the four local address bytes followed by the first nLength packet
            // bytes, which leaves out the two trailing check-value bytes.
            byte[] aryWork = new byte[nLength + 4];

            Array.Copy(ipNICLocal.GetAddressBytes(), 0, aryWork, 0, 4);
            Array.Copy(aryData, 0, aryWork, 4, nLength);

            // The seed is the plain sum of the four address bytes, and the loop then processes
            // those same bytes again before the packet bytes.
            uint nVal = Convert.ToUInt32(aryWork[0] + aryWork[1] + aryWork[2] + aryWork[3]);

            foreach (byte tmp in aryWork)
            {
                // By precedence this is (nVal * 11035 + tmp) & 0xFFFF, and with nVal under 65536
                // the sum stays below 2^32 before masking. Example: address bytes summing to 371
                // and a first byte of 192 give 371 * 11035 + 192 = 4094177, which masks to 30945.
                nVal = nVal * 11035 + tmp & 0xFFFF;
            }

            // The mask keeps the value within 16 bits, so this conversion cannot throw.
            return Convert.ToUInt16(nVal);
        }

        /// <summary>
        /// 探索シーケンス用パケット作成
        /// </summary>
        /// <param name="ipNICLocal"></param>
        private static byte[] CreateQueryPacket(IPAddress ipNICLocal)
        {
            // The 9 bytes hold the identifier at 0 to 3, the version at 4 to 5, the command at 6
            // and the check value at 7 to 8.
            byte[] aryTxPkt = new byte[g_nTxSearchLen];
            byte[] aryIdentifier = BitConverter.GetBytes(g_nCmdIdentifier);
            byte[] aryVersion = BitConverter.GetBytes(g_nVersionNo);

            // GetBytes returns host byte order; reversing on little-endian hosts puts both fields
            // high byte first, the order the receive path reads with its own reversal.
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(aryIdentifier);
                Array.Reverse(aryVersion);
            }

            Array.Copy(aryIdentifier, 0, aryTxPkt, 0, aryIdentifier.Length);
            Array.Copy(aryVersion, 0, aryTxPkt, 4, aryVersion.Length);
            aryTxPkt[6] = g_bCmndSearch;

            // The check value covers every byte but its own two, here bytes 0 to 6, seeded with
            // the local NIC address.
            ushort nMgkVal = CalcMagicNumber(ipNICLocal, aryTxPkt, aryTxPkt.Length - 2);
            byte[] aryMgcVal = BitConverter.GetBytes(nMgkVal);

            // Written high byte first, like the header fields.
            if (BitConverter.IsLittleEndian)
                Array.Reverse(aryMgcVal);

            Array.Copy(aryMgcVal, 0, aryTxPkt, g_nTxSearchLen - 2, aryMgcVal.Length);
            return aryTxPkt;
        }

        /// <summary>
        /// 探索シーケンス用パケット作成
        /// </summary>
        /// <param name="ipNICLocal"></param>
        /// <param name="type"></param>
        private static byte[] CreateQueryPacket(IPAddress ipNICLocal, string type)
        {
            byte[] aryTxPkt;
            // ToUpper makes the match case-insensitive. Any other value builds the MELDARIA
            // format, and type must not be null.
            string format = type.ToUpper();

            switch (format)
            {
                case "NX":
                    // The NX search is 3 bytes: the 0x90 command at 0 and the check value at 1 to
                    // 2, computed over that single byte.
                    aryTxPkt = new byte[g_nTxSearchLen_NX];
                    aryTxPkt[0] = g_bCmndSearch;
                    ushort nMgkVal = CalcMagicNumber(ipNICLocal, aryTxPkt, aryTxPkt.Length - 2);
                    byte[] aryMgcVal = BitConverter.GetBytes(nMgkVal);
                    if (BitConverter.IsLittleEndian) Array.Reverse(aryMgcVal);
                    Array.Copy(aryMgcVal, 0, aryTxPkt, g_nTxSearchLen_NX - 2, aryMgcVal.Length);
                    break;

                default:
                    aryTxPkt = CreateQueryPacket(ipNICLocal);
                    break;
            }

            return aryTxPkt;
        }

        /// <summary>
        /// 書込みシーケンス用パケット作成
        /// </summary>
        private static byte[] CreateWritePacket(TOAIPCFG cfg)
        {
            // The 102 bytes hold the same 7-byte header as a search, the config's write data from
            // byte 7 and the check value in the last two bytes. The write data must be at most 93
            // bytes: at 94 or 95 the check value overwrites its tail, and beyond 95 Array.Copy
            // throws.
            byte[] aryTxPkt = new byte[g_bTxWriteLen];
            byte[] aryIdentifier = BitConverter.GetBytes(g_nCmdIdentifier);
            byte[] aryVersion = BitConverter.GetBytes(g_nVersionNo);

            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(aryIdentifier);
                Array.Reverse(aryVersion);
            }

            Array.Copy(aryIdentifier, 0, aryTxPkt, 0, aryIdentifier.Length);
            Array.Copy(aryVersion, 0, aryTxPkt, 4, aryVersion.Length);
            aryTxPkt[6] = g_bCmndWrite;

            byte[] aryWrite = cfg.CreateWritePacket();

            Array.Copy(aryWrite, 0, aryTxPkt, 7, aryWrite.Length);

            // Seeded with cfg.LocalAddress rather than the socket's address.
            ushort nMgkVal = CalcMagicNumber(cfg.LocalAddress, aryTxPkt, aryTxPkt.Length - 2);
            byte[] aryMgcVal = BitConverter.GetBytes(nMgkVal);

            if (BitConverter.IsLittleEndian)
                Array.Reverse(aryMgcVal);

            Array.Copy(aryMgcVal, 0, aryTxPkt, g_bTxWriteLen - 2, aryMgcVal.Length);
            return aryTxPkt;
        }

        /// <summary>
        /// 書込みシーケンス用パケット作成
        /// </summary>
        /// <param name="cfg"></param>
        /// <param name="type"></param>
        private static byte[] CreateWritePacket(object cfg, string type)
        {
            byte[] aryTxPkt;
            string format = type.ToUpper();

            switch (format)
            {
                case "NX":
                    // A cfg of another type throws InvalidCastException here, which Write's catch
                    // logs; the default branch casts to TOAIPCFG in the same way.
                    NXIPCFG cfgNX = (NXIPCFG)cfg;
                    // The 75 bytes hold the command at 0, the write data from byte 1 (at most 72
                    // bytes) and the check value in bytes 73 to 74.
                    aryTxPkt = new byte[g_bTxWriteLen_NX];
                    aryTxPkt[0] = g_bCmndWrite;
                    byte[] aryWriteNX = cfgNX.CreateWritePacket();
                    Array.Copy(aryWriteNX, 0, aryTxPkt, 1, aryWriteNX.Length);
                    ushort nMgkVal = CalcMagicNumber(cfgNX.LocalAddress, aryTxPkt, aryTxPkt.Length - 2);
                    byte[] aryMgcVal = BitConverter.GetBytes(nMgkVal);
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(aryMgcVal);
                    Array.Copy(aryMgcVal, 0, aryTxPkt, g_bTxWriteLen_NX - 2, aryMgcVal.Length);
                    break;

                default:
                    aryTxPkt = CreateWritePacket((TOAIPCFG)cfg);
                    break;
            }

            return aryTxPkt;
        }

        /// <summary>
        /// 制御シーケンス用パケット作成
        /// </summary>
        /// <param name="ipNICLocal"></param>
        /// <param name="ctrl"></param>
        private static byte[] CreateCtrlPacket(IPAddress ipNICLocal, TOAIPCTRLACK ctrl)
        {
            // The 16 bytes hold the 7-byte header, the control data from byte 7 (at most 7 bytes
            // before it reaches the check value) and the check value in bytes 14 to 15.
            byte[] aryTxPkt = new byte[g_bTxCtrlLen];
            byte[] aryIdentifier = BitConverter.GetBytes(g_nCmdIdentifier);
            byte[] aryVersion = BitConverter.GetBytes(g_nVersionNo);

            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(aryIdentifier);
                Array.Reverse(aryVersion);
            }

            Array.Copy(aryIdentifier, 0, aryTxPkt, 0, aryIdentifier.Length);
            Array.Copy(aryVersion, 0, aryTxPkt, 4, aryVersion.Length);
            aryTxPkt[6] = g_bCmndCtrl;

            byte[] aryCtrl = ctrl.CreateCtrlPacket();

            Array.Copy(aryCtrl, 0, aryTxPkt, 7, aryCtrl.Length);

            ushort nMgkVal = CalcMagicNumber(ipNICLocal, aryTxPkt, aryTxPkt.Length - 2);
            byte[] aryMgcVal = BitConverter.GetBytes(nMgkVal);

            if (BitConverter.IsLittleEndian)
                Array.Reverse(aryMgcVal);

            Array.Copy(aryMgcVal, 0, aryTxPkt, g_bTxCtrlLen - 2, aryMgcVal.Length);

            return aryTxPkt;
        }

        /// <summary>
        /// 制御シーケンス用パケット作成
        /// </summary>
        /// <param name="ipNICLocal"></param>
        /// <param name="ctrl"></param>
        /// <param name="type"></param>
        private static byte[] CreateCtrlPacket(IPAddress ipNICLocal, Object ctrl, string type)
        {
            byte[] aryTxPkt;
            string format = type.ToUpper();

            switch (format)
            {
                case "NX":
                    NXIPCTRLACK ctrlNX = (NXIPCTRLACK)ctrl;
                    // The 9 bytes hold the command at 0, the control data from byte 1 (at most 6
                    // bytes) and the check value in bytes 7 to 8.
                    aryTxPkt = new byte[g_bTxCtrlLen_NX];
                    aryTxPkt[0] = g_bCmndCtrl;
                    byte[] aryCtrlNX = ctrlNX.CreateCtrlPacket();
                    Array.Copy(aryCtrlNX, 0, aryTxPkt, 1, aryCtrlNX.Length);
                    ushort nMgkVal = CalcMagicNumber(ipNICLocal, aryTxPkt, aryTxPkt.Length - 2);
                    byte[] aryMgcVal = BitConverter.GetBytes(nMgkVal);
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(aryMgcVal);
                    Array.Copy(aryMgcVal, 0, aryTxPkt, g_bTxCtrlLen_NX - 2, aryMgcVal.Length);
                    break;

                default:
                    aryTxPkt = CreateCtrlPacket(ipNICLocal, (TOAIPCTRLACK)ctrl);
                    break;
            }

            return aryTxPkt;
        }
    }
}

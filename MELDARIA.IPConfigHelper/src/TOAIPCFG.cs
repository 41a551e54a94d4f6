/*
 * Reads one N-8000 series broadcast reply into a settings object holding DHCP mode, DNS servers,
 * and the model, unit and system names. The caller can edit the host address, mask, gateway, web
 * port and unit name, and CreateWritePacket packs the settings into a 93-byte write packet. As in
 * the NX form, the gateway is kept raw in m_ipaDefaultGW and filtered by the DefaultGW getter on
 * every read, including the read during CreateWritePacket. Multi-byte fields are big-endian on the
 * wire and are reversed on little-endian hosts. The write packet also needs DNSPri, DNSSec and
 * SystemName, which only the receive and copy constructors set.
 */
using System;
using System.Linq;
using System.Text;

using MELDARIA.WPFHelper;

using System.Net;


namespace MELDARIA.IPConfigHelper {
    // N-8000シリーズのIPアドレス設定
    public class TOAIPCFG {

        //----- 引数その他

        private IPAddress m_ipaDefaultGW;

        //----- インスタンス群

        // 複製
        public TOAIPCFG( TOAIPCFG org ) {
            // Every property is copied, including the private-set ones that callers cannot change
            // any other way.
            LocalAddress = org.LocalAddress;
            IPv4Mask = org.IPv4Mask;
            WriteProtected = org.WriteProtected;
            MACAddress = org.MACAddress;
            DHCPMode = org.DHCPMode;
            HostAddress = org.HostAddress;
            SubnetMask = org.SubnetMask;
            // Takes the raw stored gateway, so the copy filters it again on each read.
            DefaultGW = org.m_ipaDefaultGW;
            DNSEnabled = org.DNSEnabled;
            DNSPri = org.DNSPri;
            DNSSec = org.DNSSec;
            WEBPort = org.WEBPort;
            ModelName = org.ModelName;
            UnitName = org.UnitName;
            SystemName = org.SystemName;
        }

        // ブロードキャストパケット受信データ
        public TOAIPCFG( IPAddress ipaLocal, IPAddress ipaIPv4Mask, byte[] aryBuffer ) {

            // The buffer must be at least 134 bytes, up to the end of the system name at 133. A
            // shorter one throws partway through and is reported as invalid data after logging.
            try {
                LocalAddress = ipaLocal;
                IPv4Mask = ipaIPv4Mask;

                // ライトプロテクト情報
                WriteProtected = ( aryBuffer[7] != 0 ) ? true : false;

                // MACアドレス
                Byte[] aryMAC = new Byte[ 8 ];
                // The MAC at 8–13 fills the low six bytes of a 64-bit value read big-endian, so
                // 00-1A-2B-3C-4D-5E gives 0x001A2B3C4D5E.
                Array.Copy( aryBuffer, 8, aryMAC, 2, 6 );
                if ( BitConverter.IsLittleEndian == true ) {
                    Array.Reverse( aryMAC );
                }
                MACAddress = BitConverter.ToUInt64( aryMAC, 0 );

                // DHCPモード
                switch ( aryBuffer[14] ) {
                case 0:     // 非対応
                    DHCPMode = DHCPMODE.DHCP_UNSUP;
                    break;
                case 1:     // 使用しない
                    DHCPMode = DHCPMODE.DHCP_OFF;
                    break;
                case 2:     // 使用する
                    DHCPMode = DHCPMODE.DHCP_ON_1;
                    break;
                case 3:     // オルタネートモード
                    DHCPMode = DHCPMODE.DHCP_ON_2;
                    break;
                // Codes above 3 are read as unsupported rather than rejected.
                default:
                    DHCPMode = DHCPMODE.DHCP_UNSUP;
                    break;
                }

                // 固定アドレス
                Byte[] aryIP = new Byte[ 4 ];
                // The address fields follow back to back from offset 15: host 15–18, mask 19–22,
                // gateway 23–26.
                Array.Copy( aryBuffer, 15, aryIP, 0, 4 );
                HostAddress = new IPAddress( aryIP );

                // サブネットマスク
                Array.Copy( aryBuffer, 19, aryIP, 0, 4 );
                SubnetMask = new IPAddress( aryIP );

                // デフォルトゲートウェイ
                Array.Copy( aryBuffer, 23, aryIP, 0, 4 );
                DefaultGW = new IPAddress( aryIP );

                // DNSモード
                DNSEnabled = ( aryBuffer[27] != 0 ) ? true : false;

                // DNS(Prim)
                Array.Copy( aryBuffer, 28, aryIP, 0, 4 );
                // Both DNS addresses are read even when the flag byte at 27 is zero.
                DNSPri = new IPAddress( aryIP );

                // DNS(Sec)
                Array.Copy( aryBuffer, 32, aryIP, 0, 4 );
                DNSSec = new IPAddress( aryIP );

                // WEBページポート
                if ( BitConverter.IsLittleEndian == true ) {
                    // Reverses the port bytes inside the caller's buffer, which holds the port in
                    // host order afterwards.
                    Array.Reverse( aryBuffer, 36, 2 );
                }
                WEBPort = BitConverter.ToUInt16( aryBuffer, 36 );
                // モデル名
                // Shift_JIS 32Byte
                string strModel = Encoding.GetEncoding( "Shift_JIS" ).GetString( aryBuffer, 38, 32 );
                // Each name field is 32 Shift_JIS bytes with trailing NUL padding removed: model
                // 38–69, unit 70–101, system 102–133.
                ModelName = strModel.TrimEnd( new char[] { '\0' } );
                // ユニット名
                // Shift_JIS 32Byte
                string strName = Encoding.GetEncoding( "Shift_JIS" ).GetString( aryBuffer, 70, 32 );
                UnitName = strName.TrimEnd( new char[] { '\0' } );
                // システム名
                // Shift_JIS 32Byte
                string strSystem = Encoding.GetEncoding( "Shift_JIS" ).GetString( aryBuffer, 102, 32 );
                SystemName = strSystem.TrimEnd( new char[] { '\0' } );
            }
            catch ( Exception e ) {
                LoggingHelper.ErrorLog( e );
                throw new Exception( "受信データが不正です\n" );
            }
        }

        // ブロードキャストパケット送信要求データ
        public TOAIPCFG( IPAddress argIPHostAddress ) {
            // Only HostAddress is set. DefaultGW needs SubnetMask and a gateway assigned first,
            // and CreateWritePacket also needs the DNS and system-name values, which this
            // constructor leaves unset.
            HostAddress = argIPHostAddress;
        }


        /// <summary>
        /// ローカルアドレス
        /// </summary>
        public IPAddress LocalAddress { get; private set; }

        /// <summary>
        /// ネットマスク
        /// </summary>
        public IPAddress IPv4Mask { get; private set; }

        /// <summary>
        /// プロテクトモード
        /// </summary>
        public Boolean WriteProtected { get; private set; }

        /// <summary>
        /// DHCPモード
        /// </summary>
        public DHCPMODE DHCPMode { get; private set; }

        /// <summary>
        /// MACアドレス
        /// </summary>
        public UInt64 MACAddress { get; set; }

        /// <summary>
        /// ホストアドレス
        /// </summary>
        public IPAddress HostAddress { get; set; }

        /// <summary>
        /// サブネットマスク
        /// </summary>
        public IPAddress SubnetMask { get; set; }


        /// <summary>
        /// デフォルトゲートウェイ
        /// </summary>
        public IPAddress DefaultGW {
            // クロスルータ対策
            get {
                // Mask and gateway go through the same byte-order conversion, so the masking test
                // works on either host byte order.
                Byte[] subnet = SubnetMask.GetAddressBytes();
                UInt32 dwSubnet = BitConverter.ToUInt32( subnet, 0 );
                Byte[] gw = m_ipaDefaultGW.GetAddressBytes();
                UInt32 dwGW = BitConverter.ToUInt32( gw, 0 );
                if ( ( dwGW & ~dwSubnet ) == 0 ) {
                    Byte[] bip = new Byte[ 4 ] { 0, 0, 0, 0 };
                    return new IPAddress( bip );
                }
                else {
                    return m_ipaDefaultGW;
                }
            }
            set {
                // Stored as given; only the getter filters.
                m_ipaDefaultGW = value;
            }
        }

        /// <summary>
        /// DNSモード
        /// </summary>
        public Boolean DNSEnabled { get; private set; }

        /// <summary>
        /// DNS(Prim)
        /// </summary>
        public IPAddress DNSPri { get; private set; }

        /// <summary>
        /// DNS(Sec)
        /// </summary>
        public IPAddress DNSSec { get; private set; }

        /// <summary>
        /// WEBサーバポート
        /// </summary>
        public UInt16 WEBPort { get; set; }

        /// <summary>
        /// モデル名
        /// </summary>
        public String ModelName { get; private set; }

        /// <summary>
        /// ユニット名
        /// </summary>
        public String UnitName { get; set; }


        /// <summary>
        /// システム名
        /// </summary>
        public String SystemName { get; private set; }


        // 書き込み用データ生成
        public byte[] CreateWritePacket() {
            // Layout: MAC 0–5, DHCP mode 6, host 7–10, mask 11–14, filtered gateway 15–18, DNS
            // 19–22 and 23–26, port 27–28, unit name 29–60, system name 61–92. The DNS flag and
            // the model name are not written.
            Byte[] aryNetData = new byte[ 93 ];

            // MACアドレス
            Byte[] aryMAC = BitConverter.GetBytes( MACAddress );
            if ( BitConverter.IsLittleEndian == true ) {
                Array.Reverse( aryMAC );
            }
            // The MAC goes out in network order; indices 2–7 of the reversed 8-byte array are its
            // low six bytes.
            Array.Copy( aryMAC, 2, aryNetData, 0, 6 );
            // DHCPモード
            aryNetData[ 6 ] = Convert.ToByte( DHCPMode );
            // ホストアドレス
            Array.Copy( HostAddress.GetAddressBytes(), 0, aryNetData, 7, 4 );
            // サブネットマスク
            Array.Copy( SubnetMask.GetAddressBytes(), 0, aryNetData, 11, 4 );
            // デフォルトゲートウエイ
            Array.Copy( DefaultGW.GetAddressBytes(), 0, aryNetData, 15, 4 );
            // DNS(Prim)
            Array.Copy( DNSPri.GetAddressBytes(), 0, aryNetData, 19, 4 );
            // DNS(Sec)
            Array.Copy( DNSSec.GetAddressBytes(), 0, aryNetData, 23, 4 );
            // WEBポート
            Byte[] aryWeb = BitConverter.GetBytes( WEBPort );
            // The port is written big-endian, so 8080 (0x1F90) becomes 1F 90 at offsets 27–28.
            if ( BitConverter.IsLittleEndian == true ) {
                Array.Reverse( aryWeb );
            }
            Array.Copy( aryWeb, 0, aryNetData, 27, 2 );
            // ユニット名称
            // Shift_JIS 32Byte
            Byte[] aryUnitName = Encoding.GetEncoding( "Shift_JIS" ).GetBytes( UnitName );
            // The encoded unit name is cut to 32 bytes so it does not overlap the system name at
            // 61. A null name makes GetBytes throw.
            Array.Copy( aryUnitName, 0, aryNetData, 29, Math.Min( aryUnitName.Length, 32 ) );
            // システム名称
            // Shift_JIS 32Byte
            Byte[] arySystemName = Encoding.GetEncoding( "Shift_JIS" ).GetBytes( SystemName );
            // The encoded system name must fit in the 32 bytes from 61 to the end of the packet; a
            // longer one makes Array.Copy throw.
            Array.Copy( arySystemName, 0, aryNetData, 61, arySystemName.Length );

            // Bytes past the end of a shorter name stay zero, giving the NUL padding the receive
            // side trims.
            return aryNetData;
        }
    }

}

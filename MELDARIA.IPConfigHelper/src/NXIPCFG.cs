/*
 * Turns one received NX-5000/NX-3000 broadcast reply into a settings object. The caller can then
 * edit the host address, mask, gateway, web port and unit name, and CreateWritePacket packs those
 * values into a 72-byte write packet. The gateway is stored unfiltered in m_ipaDefaultGW and
 * passes through the DefaultGW getter on every read, including the read that CreateWritePacket
 * makes. Multi-byte fields travel big-endian, so on little-endian hosts the MAC and port bytes are
 * reversed on the way in and on the way out. SubnetMask and the gateway must be set before
 * DefaultGW is read or a packet is built.
 */
using System;
using System.Linq;
using System.Text;

using MELDARIA.WPFHelper;

using System.Net;


namespace MELDARIA.IPConfigHelper {
    // NX-5000/NX-3000のIPアドレス設定
    public class NXIPCFG {

        //----- 引数その他

        private IPAddress m_ipaDefaultGW;

        //----- インスタンス群

        // 複製
        public NXIPCFG( NXIPCFG org ) {
            LocalAddress = org.LocalAddress;
            IPv4Mask = org.IPv4Mask;
            WriteProtected = org.WriteProtected;
            MACAddress = org.MACAddress;
            HostAddress = org.HostAddress;
            SubnetMask = org.SubnetMask;
            // Copies the raw stored gateway, not the filtered getter value, so the copy applies
            // the same subnet check itself each time it is read.
            DefaultGW = org.m_ipaDefaultGW;
            WEBPort = org.WEBPort;
            ModelName = org.ModelName;
            UnitName = org.UnitName;
            ModelName = org.ModelName;
        }

        // ブロードキャストパケット受信データ
        public NXIPCFG( IPAddress ipaLocal, IPAddress ipaIPv4Mask, byte[] aryBuffer ) {

            // Any failure below, such as an index past the end of a short buffer, is logged and
            // replaced by one generic exception, so callers cannot tell which field was bad.
            try {
                LocalAddress = ipaLocal;
                IPv4Mask = ipaIPv4Mask;

                // ライトプロテクト情報
                WriteProtected = ( aryBuffer[1] != 0 ) ? true : false;

                // MACアドレス
                Byte[] aryMAC = new Byte[ 8 ];
                // The six MAC bytes at offsets 2–7 go into slots 2–7 of an 8-byte array, which
                // leaves the two high bytes zero. Reversing on little-endian hosts lets ToUInt64
                // read them big-endian, so 00-1A-2B-3C-4D-5E becomes 0x001A2B3C4D5E.
                Array.Copy( aryBuffer, 2, aryMAC, 2, 6 );
                if ( BitConverter.IsLittleEndian == true ) {
                    Array.Reverse( aryMAC );
                }
                MACAddress = BitConverter.ToUInt64( aryMAC, 0 );

                // 固定アドレス
                Byte[] aryIP = new Byte[ 4 ];
                // Host, mask and gateway are read from consecutive 4-byte fields at offsets 8, 12
                // and 16.
                Array.Copy( aryBuffer, 8, aryIP, 0, 4 );
                HostAddress = new IPAddress( aryIP );

                // サブネット
                Array.Copy( aryBuffer, 12, aryIP, 0, 4 );
                SubnetMask = new IPAddress( aryIP );

                // デフォルトゲートウェイ
                Array.Copy( aryBuffer, 16, aryIP, 0, 4 );
                DefaultGW = new IPAddress( aryIP );

                // WEBページポート
                if ( BitConverter.IsLittleEndian == true ) {
                    // Swaps the two port bytes inside aryBuffer itself, so after this constructor
                    // the caller's buffer holds the port in host byte order.
                    Array.Reverse( aryBuffer, 52, 2 );
                }
                WEBPort = BitConverter.ToUInt16( aryBuffer, 52 );
                // ユニット名
                // Shift_JIS 32Byte
                string strName = Encoding.GetEncoding( "Shift_JIS" ).GetString( aryBuffer, 20, 32 );
                // Trailing NUL padding is stripped; a name that fills all 32 bytes keeps every
                // character.
                UnitName = strName.TrimEnd( new char[] { '\0' } );
                // MODEL名
                // Shift_JIS 14Byte
                if ( aryBuffer.Length > 54 ) {
                    // A buffer longer than 54 bytes must hold the whole 14-byte model field, up to
                    // offset 67. Otherwise GetString throws and the catch below reports invalid
                    // data.
                    string strModel = Encoding.GetEncoding( "Shift_JIS" ).GetString( aryBuffer, 54, 14 );
                    ModelName = strModel.TrimEnd( new char[] { '\0' } );
                }
                else {
                    // Buffers of 54 bytes or fewer carry no model field and get this fixed model
                    // name.
                    ModelName = "NX-100";
                }
            }
            catch ( Exception e ) {
                LoggingHelper.ErrorLog( e );
                throw new Exception( "受信データが不正です\n" );
            }
        }

        // ブロードキャストパケット送信要求データ
        public NXIPCFG( IPAddress argIPHostAddress ) {
            // Only HostAddress is set. SubnetMask and the gateway stay null, so DefaultGW and
            // CreateWritePacket need both assigned first.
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
                // Subnet and gateway are converted with the same byte order, so the bitwise test
                // below gives the same answer on either host byte order.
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
                // Stored as given; filtering happens only in the getter.
                m_ipaDefaultGW = value;
            }
        }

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


        // 書き込み用データ生成
        public byte[] CreateWritePacket() {
            // Layout: MAC 0–5, host 6–9, mask 10–13, filtered gateway 14–17, unit name 18–49,
            // write time from 50, web port 70–71. Any byte not written stays zero.
            Byte[] aryNetData = new byte[ 72 ];

            // MACアドレス
            Byte[] aryMAC = BitConverter.GetBytes( MACAddress );
            if ( BitConverter.IsLittleEndian == true ) {
                Array.Reverse( aryMAC );
            }
            Array.Copy( aryMAC, 2, aryNetData, 0, 6 );
            // ホストアドレス
            Array.Copy( HostAddress.GetAddressBytes(), 0, aryNetData, 6, 4 );
            // サブネットマスク
            Array.Copy( SubnetMask.GetAddressBytes(), 0, aryNetData, 10, 4 );
            // デフォルトゲートウエイ
            Array.Copy( DefaultGW.GetAddressBytes(), 0, aryNetData, 14, 4 );
            // ユニット名称
            // Shift_JIS 32Byte
            Byte[] aryUnitName = Encoding.GetEncoding( "Shift_JIS" ).GetBytes( UnitName );
            // The encoded name is cut to 32 Shift_JIS bytes so it does not run into the timestamp
            // at offset 50. Full-width characters take 2 bytes each.
            Array.Copy( aryUnitName, 0, aryNetData, 18, Math.Min( aryUnitName.Length, 32 ) );
            // 書込日時
            string strDateTime = DateTime.Now.ToString( "yyyy/MM/dd HH:mm:ss" );
            // The local time of the call is written as text starting at offset 50, and it must end
            // before the port field at 70.
            Byte[] aryDate = Encoding.GetEncoding( "Shift_JIS" ).GetBytes( strDateTime );
            Array.Copy( aryDate, 0, aryNetData, 50, aryDate.Length );
            // WEBポート
            Byte[] aryWeb = BitConverter.GetBytes( WEBPort );
            // The port goes out big-endian, so 8080 (0x1F90) is written as 1F 90.
            if ( BitConverter.IsLittleEndian == true ) {
                Array.Reverse( aryWeb );
            }
            Array.Copy( aryWeb, 0, aryNetData, 70, 2 );

            return aryNetData;
        }
    }

}

/*
 * Handles control-command acknowledgements for two device families. NXIPCTRLACK reads the result
 * and MAC from offset 1 onward, while TOAIPCTRLACK reads the command at offset 7 and the result
 * and MAC from offset 8 onward. Each class can also be built from a command and a MAC and turned
 * by CreateCtrlPacket into a short packet holding the MAC in network order; the TOA form puts the
 * command byte in front. Unknown status bytes read as CSFORBIDDEN, replies too short to carry a
 * status count as CSOK, and parse errors are logged and rethrown as one generic exception.
 */
using System;
using System.Linq;
using System.Text;

using MELDARIA.WPFHelper;

using System.Net.NetworkInformation;


namespace MELDARIA.IPConfigHelper {
    // NX-5000/NX-3000制御コマンド受付結果受信データ

    public class NXIPCTRLACK {

        /// <summary>
        /// 制御受付結果
        /// </summary>
        public CTRLSTATUS nStatus;

        /// <summary>
        /// 回答送信先MACアドレス
        /// </summary>
        public UInt64 nMACAddress;


        /// <summary>
        /// Builds an outgoing request. The status starts as CSFORBIDDEN, and only the MAC goes into
        /// CreateCtrlPacket.
        /// </summary>
        public NXIPCTRLACK( CTRLCMD nCmnd, UInt64 nMACAdrs ) {

            nMACAddress = nMACAdrs;
            nStatus = CTRLSTATUS.CSFORBIDDEN;
        }
        // ブロードキャスト受信データ
        public NXIPCTRLACK( byte[] aryBuffer ) {

            try {

                // A reply of 0 or 1 bytes has no status or MAC, so it is taken as accepted with
                // nMACAddress left 0. Any longer reply must reach offset 7 for the MAC copy, or
                // the copy throws.
                if ( aryBuffer.Length > 1 ) {

                    // NX-5000/NX-3000の制御受付結果
                    switch ( (CTRLSTATUS)aryBuffer[1] ) {
                    case CTRLSTATUS.CSOK:
                        nStatus = CTRLSTATUS.CSOK;
                        break;
                    case CTRLSTATUS.CSFORBIDDEN:
                        nStatus = CTRLSTATUS.CSFORBIDDEN;
                        break;
                    // Any byte other than the two known codes is treated as refused.
                    default:
                        nStatus = CTRLSTATUS.CSFORBIDDEN;
                        break;
                    }

                    // MACアドレス
                    Byte[] aryMAC = new Byte[ 8 ];
                    // Bytes 2–7 fill the low six bytes of a 64-bit value read big-endian, the same
                    // unpacking the config classes use.
                    Array.Copy( aryBuffer, 2, aryMAC, 2, 6 );
                    if ( BitConverter.IsLittleEndian == true ) {
                        Array.Reverse( aryMAC );
                    }
                    nMACAddress = BitConverter.ToUInt64( aryMAC, 0 );

                }
                else {
                    nStatus = CTRLSTATUS.CSOK;
                }
            }
            catch ( Exception e ) {
                LoggingHelper.ErrorLog( e );
                throw new Exception( "受信データが不正です\n" );
            }
        }

        /// <summary>
        /// バイトデータ取得
        /// </summary>
        /// <returns>バイトデータ</returns>
        public byte[] CreateCtrlPacket() {
            // The packet is the low 48 bits of nMACAddress in network order. For example,
            // 0x001A2B3C4D5E yields 00 1A 2B 3C 4D 5E, and the two high bytes are dropped.
            Byte[] aryNetData = new byte[ 6 ];

            // MACアドレス
            Byte[] aryMAC = BitConverter.GetBytes( nMACAddress );
            if ( BitConverter.IsLittleEndian == true ) {
                Array.Reverse( aryMAC );
            }
            Array.Copy( aryMAC, 2, aryNetData, 0, 6 );

            return aryNetData;
        }

        /// <summary>
        /// ステータス取得
        /// </summary>
        /// <returns>処理結果</returns>
        public CTRLSTATUS GetStatus() {
            return nStatus;
        }
    }

    // N-8000シリーズ制御コマンド受付結果受信データ

    public class TOAIPCTRLACK {

        /// <summary>
        /// 制御コマンド種別
        /// </summary>
        public CTRLCMD nCommand;

        /// <summary>
        /// 制御受付結果
        /// </summary>
        public CTRLSTATUS nStatus;

        /// <summary>
        /// 回答送信先MACアドレス
        /// </summary>
        public UInt64 nMACAddress;


        /// <summary>
        /// The command is kept for CreateCtrlPacket; the status starts as CSFORBIDDEN.
        /// </summary>
        public TOAIPCTRLACK( CTRLCMD nCmnd, UInt64 nMACAdrs ) {

            nCommand = nCmnd;
            nMACAddress = nMACAdrs;
            nStatus = CTRLSTATUS.CSFORBIDDEN;
        }
        // ブロードキャスト受信データ
        public TOAIPCTRLACK( byte[] aryBuffer ) {

            // Byte 7 must exist; a shorter buffer throws at the switch and reaches the catch.
            try {

                // 制御コマンド種別
                switch ( (CTRLCMD)aryBuffer[7] ) {
                case CTRLCMD.CC_RESET:
                    nCommand = CTRLCMD.CC_RESET;
                    break;
                case CTRLCMD.CC_TEST_START:
                    nCommand = CTRLCMD.CC_TEST_START;
                    break;
                case CTRLCMD.CC_TEST_STOP:
                    nCommand = CTRLCMD.CC_TEST_STOP;
                    break;
                // Unknown command bytes fall back to CC_RESET, so the parsed command can differ
                // from the byte the device sent.
                default:
                    nCommand = CTRLCMD.CC_RESET;
                    break;
                }

                // A reply of exactly 8 bytes ends after the command and counts as accepted. A
                // longer one must reach offset 14 for the MAC copy.
                if ( aryBuffer.Length > 8 ) {

                    // 制御受付結果
                    switch ( (CTRLSTATUS)aryBuffer[8] ) {
                    case CTRLSTATUS.CSOK:
                        nStatus = CTRLSTATUS.CSOK;
                        break;
                    case CTRLSTATUS.CSFORBIDDEN:
                        nStatus = CTRLSTATUS.CSFORBIDDEN;
                        break;
                    default:
                        nStatus = CTRLSTATUS.CSFORBIDDEN;
                        break;
                    }

                    // MACアドレス
                    Byte[] aryMAC = new Byte[ 8 ];
                    // The MAC starts at offset 9, right after the status byte.
                    Array.Copy( aryBuffer, 9, aryMAC, 2, 6 );
                    if ( BitConverter.IsLittleEndian == true ) {
                        Array.Reverse( aryMAC );
                    }
                    nMACAddress = BitConverter.ToUInt64( aryMAC, 0 );

                }
                else {
                    nStatus = CTRLSTATUS.CSOK;
                }
            }
            catch ( Exception e ) {
                LoggingHelper.ErrorLog( e );
                throw new Exception( "受信データが不正です\n" );
            }
        }

        /// <summary>
        /// バイトデータ取得
        /// </summary>
        /// <returns>バイトデータ</returns>
        public byte[] CreateCtrlPacket() {
            // Layout: command at 0, MAC at 1–6. Convert.ToByte takes the enum's numeric value,
            // which must fit in 0–255 or it throws OverflowException.
            Byte[] aryNetData = new byte[ 7 ];

            // 制御コマンド
            aryNetData[ 0 ] = Convert.ToByte( nCommand );

            // MACアドレス
            Byte[] aryMAC = BitConverter.GetBytes( nMACAddress );
            if ( BitConverter.IsLittleEndian == true ) {
                Array.Reverse( aryMAC );
            }
            // After the reversal, indices 2–7 hold the low six MAC bytes in network order.
            Array.Copy( aryMAC, 2, aryNetData, 1, 6 );

            return aryNetData;
        }

        /// <summary>
        /// ステータス取得
        /// </summary>
        /// <returns>処理結果</returns>
        public CTRLSTATUS GetStatus() {
            return nStatus;
        }
    }
}

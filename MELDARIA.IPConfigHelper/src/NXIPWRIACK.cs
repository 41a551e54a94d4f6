/*
 * Parses write-result replies for two device families into a status and the MAC of the responding
 * unit. NXIPWRIACK reads the status at offset 1 and the MAC at 2–7, and TOAIPWRIACK reads the
 * status at 7 and the MAC at 8–13. Unknown status codes become WSNG. A buffer too short for the
 * MAC is logged and rethrown as a generic exception.
 */
using System;
using System.Linq;

using MELDARIA.WPFHelper;

using System.Net.NetworkInformation;


namespace MELDARIA.IPConfigHelper {
    // NX-5000/NX-3000IPアドレス書き込み結果回答受信データ

    public class NXIPWRIACK {

        /// <summary>
        /// 書き込み結果
        /// </summary>
        public WRITESTATUS nStatus;

        /// <summary>
        /// 回答送信先MACアドレス
        /// </summary>
        public UInt64 nMACAddress;

        // インスタンス群
        // ブロードキャスト受信データ
        public NXIPWRIACK( byte[] aryBuffer ) {

            // The buffer needs at least 8 bytes; unlike the control acknowledgement, there is no
            // short-reply case here.
            try {

                // 書き込み結果
                switch ( (WRITESTATUS)aryBuffer[1] ) {
                case WRITESTATUS.WSOK:
                    nStatus = WRITESTATUS.WSOK;
                    break;
                case WRITESTATUS.WSNG:
                    nStatus = WRITESTATUS.WSNG;
                    break;
                case WRITESTATUS.WSGWIPNG:
                    nStatus = WRITESTATUS.WSGWIPNG;
                    break;
                case WRITESTATUS.WSGWNG:
                    nStatus = WRITESTATUS.WSGWNG;
                    break;
                // Any other code is reported as a plain failure.
                default:
                    nStatus = WRITESTATUS.WSNG;
                    break;
                }

                // MACアドレス
                Byte[] aryMAC = new Byte[ 8 ];
                // Bytes 2–7 fill the low six bytes of a 64-bit value read big-endian, so
                // 00-1A-2B-3C-4D-5E gives 0x001A2B3C4D5E.
                Array.Copy( aryBuffer, 2, aryMAC, 2, 6 );
                if ( BitConverter.IsLittleEndian == true ) {
                    Array.Reverse( aryMAC );
                }
                nMACAddress = BitConverter.ToUInt64( aryMAC, 0 );
            }
            catch ( Exception e ) {
                LoggingHelper.ErrorLog( e );
                throw new Exception( "受信データが不正です\n" );
            }
        }

        /// <summary>
        /// ステータス取得
        /// </summary>
        /// <returns>書き込み結果</returns>
        public WRITESTATUS GetStatus() {
            return nStatus;
        }
    }

    // N-8000シリーズIPアドレス書き込み結果回答受信データ

    public class TOAIPWRIACK {

        /// <summary>
        /// 書き込み結果
        /// </summary>
        public WRITESTATUS nStatus;

        /// <summary>
        /// 回答送信先MACアドレス
        /// </summary>
        public UInt64 nMACAddress;

        // インスタンス群
        // ブロードキャスト受信データ
        public TOAIPWRIACK( byte[] aryBuffer ) {

            // The buffer needs at least 14 bytes: status at 7 and MAC at 8–13.
            try {

                // 書き込み結果
                switch ( (WRITESTATUS)aryBuffer[7] ) {
                case WRITESTATUS.WSOK:
                    nStatus = WRITESTATUS.WSOK;
                    break;
                case WRITESTATUS.WSDISABLED:
                    nStatus = WRITESTATUS.WSDISABLED;
                    break;
                case WRITESTATUS.WSNG:
                    nStatus = WRITESTATUS.WSNG;
                    break;
                // This family recognizes WSDISABLED but not the two gateway codes, so WSGWIPNG and
                // WSGWNG bytes also end up as WSNG.
                default:
                    nStatus = WRITESTATUS.WSNG;
                    break;
                }

                // MACアドレス
                Byte[] aryMAC = new Byte[ 8 ];
                // The MAC follows the status byte at offset 8, one byte earlier than in
                // TOAIPCTRLACK.
                Array.Copy( aryBuffer, 8, aryMAC, 2, 6 );
                if ( BitConverter.IsLittleEndian == true ) {
                    Array.Reverse( aryMAC );
                }
                nMACAddress = BitConverter.ToUInt64( aryMAC, 0 );
            }
            catch ( Exception e ) {
                LoggingHelper.ErrorLog( e );
                throw new Exception( "受信データが不正です\n" );
            }
        }

        /// <summary>
        /// ステータス取得
        /// </summary>
        /// <returns>書き込み結果</returns>
        public WRITESTATUS GetStatus() {
            return nStatus;
        }
    }

}

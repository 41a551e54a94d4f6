using System;

namespace N8000
{
    /// <summary>
    /// IPアドレスの種別。
    /// </summary>
    public enum KindOfIPAddr
    {
        /// <summary>
        /// IPv4のネットワークアドレス。
        /// </summary>
        IPv4Network,

        /// <summary>
        /// IPv4のグローバルアドレス。
        /// </summary>
        IPv4Global,

        /// <summary>
        /// IPv4のループバックアドレス。
        /// </summary>
        IPv4LoopBack,

        /// <summary>
        /// IPv4のブロードキャストアドレス。
        /// </summary>
        IPv4BroadCast,

        /// <summary>
        /// IPv4のマルチキャストアドレス。
        /// </summary>
        IPv4MultiCast,

        /// <summary>
        /// IPv4のクラスEアドレス。
        /// </summary>
        IPv4ClassE,

        /// <summary>
        /// IPv6のグローバルアドレス。
        /// </summary>
        IPv6Global,

        /// <summary>
        /// IPv6のリンクローカルアドレス。
        /// </summary>
        IPv6LinkLocal,

        /// <summary>
        /// IPv6のループバックアドレス。
        /// </summary>
        IPv6LoopBack,

        /// <summary>
        /// IPv6のエニーキャストアドレス。
        /// </summary>
        IPv6AnyCast,

        /// <summary>
        /// IPv6のマルチキャストアドレス。
        /// </summary>
        IPv6MultiCast,

        /// <summary>
        /// 不明。
        /// </summary>
        Invalid,
    }

    /// <summary>
    /// 放送・呼出・選局領域。
    /// </summary>
    public struct stEquipmentAndSomeNo
    {
        /// <summary>
        /// ⑧領域への格納データ。
        /// </summary>
        public Int16 equipment;

        /// <summary>
        /// 設備以外の番号。
        /// </summary>
        public Int16 otherNo;
    };

    /// <summary>
    /// 拠点・設備情報領域。
    /// </summary>
    public struct stIDAndSomeNo
    {
        /// <summary>
        /// IDを格納する場所。
        /// </summary>
        public Int16 ID;

        /// <summary>
        /// ID以外の番号。
        /// </summary>
        public Int16 otherNo;
    };

    /// <summary>
    /// Language-table keys shared by the dialogs. OK and Cancel are the keys the other dialogs
    /// use (51, 52); the column captions are the keys of the print view (PrintImage).
    /// </summary>
    public enum TagID
    {
        OK = 51,
        Cancel = 52,
        ScanStart = 53,
        HostName = 54,
        WastZonePara = 55,
        AutoFireResetTime = 56,
        EquipmentName = 40001,
        EquipmentType = 40002,
        IPAddress = 40004,
        SubnetMask = 40005,
        DefaultGateway = 40006,
        WebPort = 40009,
        EquipmentNo = 40015,
    }
}

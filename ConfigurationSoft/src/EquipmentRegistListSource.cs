/*
 * Holds the rows of the equipment registration list as an observable collection. Each row raises
 * ChangeParameterEvent with "EquipmentNo" or "Name" when those properties are set. The collection
 * relays these events from the rows that AddData created to its own subscribers. A single listener
 * on the collection therefore hears edits to any such row. The other row properties raise nothing.
 */
using System;
using System.Collections.ObjectModel;

namespace ConfigurationSoft
{
    /// <summary>
    /// 機器登録リストのデータソース
    /// </summary>
    public class EquipmentRegistListSource : ObservableCollection<EquipmentRegistListData>
    {
        /// <summary>
        /// 設定値変更イベント
        /// </summary>
        public event Action<string, EquipmentRegistListData> ChangeParameterEvent;

        /// <summary>
        /// 登録済み機器の追加
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="flagBgColor">背景色の表示状態フラグ</param>
        /// <param name="exID">機器番号</param>
        /// <param name="name">機器名称</param>
        /// <param name="type">機器形式</param>
        /// <param name="ipAddress">IPアドレス</param>
        /// <param name="webPort">Webポート</param>
        /// <param name="ipAddressWan">WAN IPアドレス</param>
        /// <param name="webPortWan">WAN Webポート</param>
        /// <param name="defaultGateway">デフォルトゲートウェイ</param>
        /// <param name="subnetMask">サブネットマスク</param>
        public void AddData(int id, bool flagBgColor, int exID, string name, string type, string ipAddress, string webPort,
            string ipAddressWan, string webPortWan, string defaultGateway, string subnetMask)
        {
            EquipmentRegistListData dt = new EquipmentRegistListData(id, flagBgColor, exID, name, type, ipAddress, webPort,
                ipAddressWan, webPortWan, defaultGateway, subnetMask);
            // This subscription is what lets the collection's listeners hear each row's edits; a
            // row inserted with Add alone reports to no one.
            dt.ChangeParameterEvent += ReceiveChangeParameterEvent;

            Add(dt);
        }

        /// <summary>
        /// 検索結果の追加。未登録の機器なので Id と機器番号は 0。
        /// </summary>
        public void AddData(string ipAddress, string subnetMask, string webPort, string type, string name, string defaultGateway)
        {
            // Search results have no registration, so ID and number are 0 and the WAN address and
            // port repeat the LAN ones, e.g. port 80 appears in both WebPort and WebPortWan.
            AddData(0, false, 0, name, type, ipAddress, webPort, ipAddress, webPort, defaultGateway, subnetMask);
        }

        /// <summary>
        /// 設定値変更イベント(リレー)
        /// </summary>
        private void ReceiveChangeParameterEvent(string kind, EquipmentRegistListData obj)
        {
            // With no subscriber the event is null, and the relay does nothing.
            if (ChangeParameterEvent != null)
            {
                ChangeParameterEvent(kind, obj);
            }
        }
    }

    /// <summary>
    /// 機器登録リストの1行
    /// </summary>
    public class EquipmentRegistListData
    {
        /// <summary>
        /// 設定値変更イベント
        /// </summary>
        public event Action<string, EquipmentRegistListData> ChangeParameterEvent;

        private int m_equipmentNo;
        private string m_name;

        public EquipmentRegistListData(int id, bool flagBgColor, int exID, string name, string type, string ipAddress, string webPort,
            string ipAddressWan, string webPortWan, string defaultGateway, string subnetMask)
        {
            ID = id;
            FlagBgColor = flagBgColor;
            // The backing fields are written directly, so building a row raises no change event.
            m_equipmentNo = exID;
            m_name = name;
            Type = type;
            IPAddress = ipAddress;
            WebPort = webPort;
            IPAddressWan = ipAddressWan;
            WebPortWan = webPortWan;
            DefaultGateway = defaultGateway;
            SubnetMask = subnetMask;
        }

        public int ID { get; private set; }

        public bool FlagBgColor { get; private set; }

        /// <summary>
        /// 機器番号。変更は ChangeParameterEvent("EquipmentNo") で通知する。
        /// </summary>
        public int EquipmentNo
        {
            get { return m_equipmentNo; }
            set
            {
                // The field changes before the event fires so handlers read the new number; every
                // set fires, even when the value is unchanged.
                m_equipmentNo = value;
                ChangeParameter("EquipmentNo");
            }
        }

        /// <summary>
        /// 機器名称。変更は ChangeParameterEvent("Name") で通知する。
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set
            {
                // As with EquipmentNo, the name is stored first and each set fires the event.
                m_name = value;
                ChangeParameter("Name");
            }
        }

        public string Type { get; private set; }

        /// <summary>
        /// These setters raise no event, so edits to address, port, gateway or subnet stay in the
        /// row.
        /// </summary>
        public string IPAddress { get; set; }

        public string WebPort { get; set; }

        public string IPAddressWan { get; private set; }

        public string WebPortWan { get; private set; }

        public string DefaultGateway { get; set; }

        public string SubnetMask { get; set; }

        /// <summary>
        /// Handlers run synchronously, before the EquipmentNo or Name setter returns.
        /// </summary>
        private void ChangeParameter(string kind)
        {
            if (ChangeParameterEvent != null)
            {
                ChangeParameterEvent(kind, this);
            }
        }
    }
}

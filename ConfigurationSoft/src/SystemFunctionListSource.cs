/*
 * Holds the device rows of the system function list and passes each row's flag changes on to one
 * subscriber point. AddData builds a row and attaches the collection's relay to the row's event. A
 * check box change on any row added this way then reaches ChangeParameterEvent with the row's kind
 * string and the row itself. Every later property set raises the event once, even when the value
 * does not change.
 */
using System;
using System.Collections.ObjectModel;

namespace ConfigurationSoft
{
    /// <summary>
    /// システム機能設定の機器リストのデータソース
    /// </summary>
    public class SystemFunctionListSource : ObservableCollection<SystemFunctionListData>
    {
        /// <summary>
        /// 設定値変更イベント
        /// </summary>
        public event Action<string, SystemFunctionListData> ChangeParameterEvent;

        /// <summary>
        /// データの追加
        /// </summary>
        public void AddData(bool isMasterClock, bool isTimeSignal, short id, string exName, string exType, string ipAddress, bool isNtpClient)
        {
            SystemFunctionListData dt = new SystemFunctionListData(isMasterClock, isTimeSignal, id, exName, exType, ipAddress, isNtpClient);
            // The relay is attached only here, so rows put in with Add directly are not relayed.
            dt.ChangeParameterEvent += ReceiveChangeParameterEvent;

            Add(dt);
        }

        /// <summary>
        /// データのクリア
        /// </summary>
        public void ClearData()
        {
            Clear();
        }

        /// <summary>
        /// 設定値変更イベント(リレー)
        /// </summary>
        private void ReceiveChangeParameterEvent(string kind, SystemFunctionListData obj)
        {
            // With no subscriber, the change is dropped.
            if (ChangeParameterEvent != null)
            {
                ChangeParameterEvent(kind, obj);
            }
        }
    }

    /// <summary>
    /// システム機能設定の機器リストの1行
    /// </summary>
    public class SystemFunctionListData
    {
        /// <summary>
        /// A check box click sets the flag and raises its kind, "MasterClock", "TimeSignal" or
        /// "NTPclient"; SystemFunctionSettings decides what is stored and then rebuilds the list.
        /// </summary>
        public event Action<string, SystemFunctionListData> ChangeParameterEvent;

        private bool m_isMasterClock;
        private bool m_isTimeSignal;
        private bool m_isNtpClient;

        public SystemFunctionListData(bool isMasterClock, bool isTimeSignal, short id, string exName, string exType, string ipAddress, bool isNtpClient)
        {
            // Fields are set rather than properties, so building a row raises no change event.
            m_isMasterClock = isMasterClock;
            m_isTimeSignal = isTimeSignal;
            m_isNtpClient = isNtpClient;
            ID = id;
            Name = exName;
            Type = exType;
            IPAddress = ipAddress;
        }

        public short ID { get; private set; }

        public string Name { get; private set; }

        public string Type { get; private set; }

        public string IPAddress { get; private set; }

        public bool IsMasterClock
        {
            get { return m_isMasterClock; }
            set
            {
                // The field is updated before the event is raised, so a handler reads the new
                // value from the row it receives.
                m_isMasterClock = value;
                ChangeParameter("MasterClock");
            }
        }

        public bool IsTimeSignal
        {
            get { return m_isTimeSignal; }
            set
            {
                m_isTimeSignal = value;
                ChangeParameter("TimeSignal");
            }
        }

        public bool IsNTPClient
        {
            get { return m_isNtpClient; }
            set
            {
                m_isNtpClient = value;
                ChangeParameter("NTPclient");
            }
        }

        private void ChangeParameter(string kind)
        {
            // Nothing is raised when no handler is attached, as for a row built outside AddData.
            if (ChangeParameterEvent != null)
            {
                ChangeParameterEvent(kind, this);
            }
        }
    }
}

/*
 * Holds the rows of a station table as an observable collection and funnels each row's edit
 * notifications into one collection-level event. Rows added through AddData get the collection's
 * relay handler before they are added, so a subscriber to StationTableSource.ChangeParameterEvent
 * hears of edits to StaType, StaNo or StaName on any such row, with the changed kind and the row
 * itself. Each row keeps its station number as an int, with -1 meaning unset, and exposes it as a
 * zero-padded string for binding.
 */
using System;
using System.Collections.ObjectModel;

namespace ConfigurationSoft
{
    /// <summary>
    /// ユニット画面用のデータソース
    /// </summary>
    public class StationTableSource : ObservableCollection<StationTableData>
    {

        /// <summary>
        /// 設定値変更イベント
        /// </summary>
        public event Action<string, StationTableData> ChangeParameterEvent;

        /// <summary>
        /// クラスの新しいインスタンスを初期化します。
        /// </summary>
        public StationTableSource()
        {
        }

        /// <summary>
        /// データの追加
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="exID">機器連番</param>
        /// <param name="exType">機器形式</param>
        /// <param name="exName">機器名称</param>
        /// <param name="link">リンク</param>
        /// <param name="staType">局種別</param>
        /// <param name="staNo">局番</param>
        /// <param name="staName">局名称</param>
        /// <param name="digits">入力設定値の小数点以下桁数</param>
        public void AddData(int id, int exID, String exType, String exName, int link, string staType, int staNo, string staName, int digits)
        {
            StationTableData dt = new StationTableData(id, exID, exType, exName, link, staType, staNo, staName, digits);
            // Without this subscription, edits to the row never reach the collection's
            // ChangeParameterEvent; rows put in with the inherited Add directly get no relay.
            dt.ChangeParameterEvent += ReceiveChangeParameterEvent;

            // The handler is attached before Add raises CollectionChanged, so listeners reacting
            // to the new row already see it wired.
            Add(dt);
        }

        /// <summary>
        /// データの追加
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="exID">機器連番</param>
        /// <param name="exType">機器形式</param>
        /// <param name="exName">機器名称</param>
        /// <param name="link">リンク</param>
        /// <param name="staType">局種別</param>
        /// <param name="staNo">局番</param>
        /// <param name="staName">局名称</param>
        /// <param name="flagBgColor">背景色の表示状態状態フラグ</param>
        /// <param name="digits">入力設定値の小数点以下桁数</param>
        public void AddData(int id, int exID, String exType, String exName, int link, string staType, int staNo, string staName, bool flagBgColor, int digits)
        {
            // Unlike the other overload, which chains to the constructor with false, this one
            // passes the caller's background-colour flag through.
            StationTableData dt = new StationTableData(id, exID,exType, exName, link, staType, staNo, staName, flagBgColor, digits);
            dt.ChangeParameterEvent += ReceiveChangeParameterEvent;

            Add(dt);
        }

        /// <summary>
        /// データのクリア
        /// </summary>
        public void ClearData()
        {
            // ObservableCollection.Clear raises a Reset notification rather than one removal per
            // row.
            Clear();
        }

        /// <summary>
        /// 設定値変更イベント(リレー)
        /// </summary>
        /// <param name="kind">設定値種別</param>
        /// <param name="obj">StationTableData</param>
        private void ReceiveChangeParameterEvent(string kind, StationTableData obj)
        {
            // With no subscriber, a row edit is dropped without effect.
            if (ChangeParameterEvent != null)
            {
                // イベント実行
                ChangeParameterEvent(kind, obj);
            }
        }
    }

    /// <summary>
    /// 局テーブルの1行(1回線)
    /// </summary>
    public class StationTableData
    {
        /// <summary>
        /// 設定値変更イベント。種別は "StaType", "StaNo", "StaName"。
        /// </summary>
        public event Action<string, StationTableData> ChangeParameterEvent;

        /// <summary>
        /// Backing fields let the constructor set values without going through the event-raising
        /// setters.
        /// </summary>
        private string m_staType;
        /// <summary>
        /// -1 marks an unset station number; any negative value is shown as blank.
        /// </summary>
        private int m_staNo;
        private string m_staName;

        public StationTableData(int id, int exID, String exType, String exName, int link, string staType, int staNo, string staName, int digits)
            : this(id, exID, exType, exName, link, staType, staNo, staName, false, digits)
        {
        }

        public StationTableData(int id, int exID, String exType, String exName, int link, string staType, int staNo, string staName, bool flagBgColor, int digits)
        {
            ID = id;
            ExID = exID;
            ExType = exType;
            ExName = exName;
            Link = link;
            // Fields are written directly, so building a row never raises ChangeParameterEvent.
            m_staType = staType;
            m_staNo = staNo;
            m_staName = staName;
            FlagBgColor = flagBgColor;
            Digits = digits;
        }

        public int ID { get; private set; }

        public int ExID { get; private set; }

        public string ExType { get; private set; }

        public string ExName { get; private set; }

        /// <summary>
        /// 回線番号(line_no)
        /// </summary>
        public int Link { get; private set; }

        public bool FlagBgColor { get; private set; }

        /// <summary>
        /// 局番桁数
        /// </summary>
        public int Digits { get; private set; }

        /// <summary>
        /// 局種別。コンボボックスからは StationTypeSelectionConverter の候補名を "_" で繋いだ文字列が入る。
        /// </summary>
        public string StaType
        {
            get { return m_staType; }
            set
            {
                m_staType = value;
                // Raised after assignment so handlers read the new value; it fires even when the
                // value is unchanged.
                ChangeParameter("StaType");
            }
        }

        /// <summary>
        /// 局番。Digits 桁で 0 埋めして表示し、未設定(-1)は空欄。空欄の入力は未設定、数値でない入力は前の値のまま。
        /// </summary>
        public string StaNo
        {
            get
            {
                // Covers -1 from a blank entry and also a parsed negative such as "-5".
                if (m_staNo < 0)
                {
                    return "";
                }
                // A format of Digits zeros pads without truncating: Digits 3 gives 7 -> "007" and
                // 1234 -> "1234"; Digits 0 gives an empty format, which falls back to general
                // formatting.
                return m_staNo.ToString(new String('0', Digits));
            }
            set
            {
                int d;
                // Whitespace-only input counts as blank and clears the number to -1.
                if (value == null || value.Trim().Length == 0)
                {
                    m_staNo = -1;
                }
                else if (Int32.TryParse(value, out d))
                {
                    // TryParse accepts a sign and surrounding spaces, so " 42 " stores 42; input
                    // such as "abc" fails and leaves the old number.
                    m_staNo = d;
                }
                // Raised even when the input was rejected, so a handler may see an unchanged
                // value.
                ChangeParameter("StaNo");
            }
        }

        public string StaName
        {
            get { return m_staName; }
            set
            {
                m_staName = value;
                ChangeParameter("StaName");
            }
        }

        /// <summary>
        /// 局番を数値で取得する(未設定は -1)。
        /// </summary>
        public int GetStaNo()
        {
            // Gives the raw number, including -1, for code that needs it numerically instead of as
            // padded text.
            return m_staNo;
        }

        private void ChangeParameter(string kind)
        {
            if (ChangeParameterEvent != null)
            {
                ChangeParameterEvent(kind, this);
            }
        }
    }
}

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
            // Every row is subscribed so that its setting changes reach listeners of this
            // collection. Rows added through Add directly bypass this, and their changes are not
            // relayed.
            dt.ChangeParameterEvent += ReceiveChangeParameterEvent;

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
            // This overload differs only in passing the background colour flag. The same
            // subscription rule applies.
            StationTableData dt = new StationTableData(id, exID,exType, exName, link, staType, staNo, staName, flagBgColor, digits);
            dt.ChangeParameterEvent += ReceiveChangeParameterEvent;

            Add(dt);
        }

        /// <summary>
        /// データのクリア
        /// </summary>
        public void ClearData()
        {
            // Clear removes the rows but leaves their handlers attached to this collection.
            Clear();
        }

        /// <summary>
        /// 設定値変更イベント(リレー)
        /// </summary>
        /// <param name="kind">設定値種別</param>
        /// <param name="obj">StationTableData</param>
        private void ReceiveChangeParameterEvent(string kind, StationTableData obj)
        {
            // Without a listener the change is dropped rather than raised. The row and the setting
            // kind are passed on unchanged.
            if (ChangeParameterEvent != null)
            {
                // イベント実行
                ChangeParameterEvent(kind, obj);
            }
        }
    }
}

using System.Collections.Generic;

namespace ConfigurationSoft
{
    /// <summary>
    /// SX-200IPマネージャのインターフェース。
    /// </summary>
    public interface ISX200IPManager
    {
        /// <summary>
        /// 指定したシステムID上のSX-200IPマネージャを取得。
        /// </summary>
        /// <param name="systemId">システムID</param>
        /// <returns>SX-200IPのインスタンス</returns>
        ConfigurationSoft.Systems.N8000.SX200IP GetManager(int systemId);

        /// <summary>
        /// 指定したシステムID上に登録が完了しているSX-200IPのリストを取得。
        /// </summary>
        /// <param name="systemId">システムID</param>
        /// <returns>登録済みのSX-200IPのリスト</returns>
        SortedList<int, ConfigurationSoft.Systems.N8000.SX200IP> GetRegistered(int systemId);

        /// <summary>
        /// 空いているSX-200IPのリストを取得。
        /// </summary>
        /// <remarks>
        /// 未登録のブレードと同義。
        /// </remarks>
        /// <returns>空いているSX-200IPのリスト</returns>
        SortedList<int, ConfigurationSoft.Systems.N8000.SX200IP> GetUnregistered();

        /// <summary>
        /// 指定したシステムIDでも使用可能なSX-200IPのリストを取得します。
        /// </summary>
        /// <remarks>
        /// 登録対象のシステムが監視システムだった場合、
        /// 監視システム外の指定IDのリーダは取得できない。
        /// 使用されていない監視システムは取得可能。
        /// 使用対象のシステムの場合、
        /// 使用対象システムで利用されているIDのみ有効になる。
        /// 他の使用対象システムで使用されているIDも表示されます。
        /// </remarks>
        /// <param name="systemId">システムID</param>
        /// <returns>登録可能なSX-200IPのリスト</returns>
        SortedList<int, ConfigurationSoft.Systems.N8000.SX200IP> GetAvailable(int systemId);

        /// <summary>
        /// SX-200IPのIDからインスタンスを取得。
        /// </summary>
        /// <param name="id">SX-200IPのID</param>
        /// <returns>SX-200IPのインスタンス</returns>
        ConfigurationSoft.Systems.N8000.SX200IP GetFromID(int id);

        /// <summary>
        /// SX-200IPの追加。
        /// </summary>
        /// <param name="sx200ip">SX-200IPのインスタンス</param>
        /// <returns>論理判定（追加：true 失敗：false）</returns>
        bool Add(ConfigurationSoft.Systems.N8000.SX200IP sx200ip);

        /// <summary>
        /// SX-200IPの除去。
        /// </summary>
        /// <param name="sx200ip">SX-200IPのインスタンス</param>
        void Remove(ConfigurationSoft.Systems.N8000.SX200IP sx200ip);

        /// <summary>
        /// 指定したシステムにSX-200IPを登録。
        /// </summary>
        /// <remarks>
        /// 登録前の状態が使用可で登録後の状態が監視の時、
        /// IDの引継ぎを行う。
        /// </remarks>
        /// <param name="systemId">対象のシステムID</param>
        /// <param name="sx200ip">SX-200IPのインスタンス</param>
        /// <returns>論理判定（登録：true 失敗：false）</returns>
        bool Register(int systemId, ConfigurationSoft.Systems.N8000.SX200IP sx200ip);

        /// <summary>
        /// 指定したSX-200IPを登録解除。
        /// </summary>
        /// <param name="sx200ip">SX-200IPのインスタンス</param>
        void Unregister(ConfigurationSoft.Systems.N8000.SX200IP sx200ip);

        /// <summary>
        /// 指定したシステム内でマネージャ権を与える。
        /// </summary>
        /// <param name="systemId">システムID</param>
        /// <param name="sx200ip">SX-200IPのインスタンス</param>
        /// <returns>論理判定（マネージャを設定：true 失敗：false）</returns>
        bool SetManager(int systemId, ConfigurationSoft.Systems.N8000.SX200IP sx200ip);
    }
}

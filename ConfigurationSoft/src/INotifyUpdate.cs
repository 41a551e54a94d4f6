/*
 * Receives a value change from a sender with an untyped parameter.
 */
namespace ConfigurationSoft
{
    /// <summary>
    /// 数値の変更を通知する。
    /// </summary>
    public interface INotifyUpdate
    {
        void Update(object sender, object param);
    }
}

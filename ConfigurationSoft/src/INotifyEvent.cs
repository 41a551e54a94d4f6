/*
 * One method through which a sender passes an untyped parameter to each implementing control.
 */
namespace ConfigurationSoft
{
    /// <summary>
    /// 設定ソフトにおいて、複数のコントロールにイベントを通知する方法。
    /// このインタフェースはCPUサーバのオンライン設定ページにBindingをした際に使用するもの。
    /// 他でもつかわれてますが。
    /// </summary>
    public interface INotifyEvent
    {
        void EventNotifyFrom(object sender, object param);
    }
}

namespace MELDARIA.NetworkConfig
{
    /// <summary>
    /// INotifyCommManager: the manager that NotifyCommEventArgs hands to its handlers. Nothing
    /// else uses it, so it carries no members.
    /// </summary>
    public interface INotifyCommManager
    {
    }
}

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Push environment sent when registering for push notifications.
    /// </summary>
    public enum PushEnvironment
    {
        Production
    }
}

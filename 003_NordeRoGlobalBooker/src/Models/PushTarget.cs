namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Platform sent when registering for push notifications.
    /// </summary>
    public enum PushTarget
    {
        Android
    }
}

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Whether push notifications are switched on or off for this device.
    /// </summary>
    public enum PushNotificationInstruction
    {
        Registration,
        RemoveRegistration
    }
}

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Rows of the notification settings list, headers included.
    /// </summary>
    public enum NotificationSettingsType
    {
        OnApproachHeader,
        EmailOnApproach,
        MessageOnApproach,
        SoundNotificationHeader,
        BookingAccept,
        CarOnApproach
    }
}

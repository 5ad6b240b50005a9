namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// Reply to configuring push notifications; it carries nothing beyond the header.
    /// </summary>
    public class ConfigurePushNotificationsResponseData
    {
    }
}

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// Asks for the share-the-app settings; DataStamp is the stamp of the settings already held.
    /// </summary>
    public class ShareAppSettingsRequestData : DataStampedRequest
    {
    }
}

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// Sends the stamp of the copy the app already holds, so the server can answer whether that
    /// copy is still in sync; null asks for everything.
    /// </summary>
    public class DataStampedRequest
    {
        public string DataStamp { get; set; }
    }
}

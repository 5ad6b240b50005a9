namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// Accepts the terms and conditions; DataStamp names the version of the text that was shown.
    /// </summary>
    public class AcceptTAndCRequestData : DataStampedRequest
    {
    }
}

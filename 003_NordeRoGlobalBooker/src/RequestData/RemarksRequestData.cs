namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// Asks for the pickup, destination and payment remark lists; DataStamp is the stamp of the
    /// lists already held.
    /// </summary>
    public class RemarksRequestData : DataStampedRequest
    {
    }
}

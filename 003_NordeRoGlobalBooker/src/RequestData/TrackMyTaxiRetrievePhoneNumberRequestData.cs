namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// Asks for the customer's tracker contacts; DataStamp is the stamp of the list already held.
    /// </summary>
    public class TrackMyTaxiRetrievePhoneNumberRequestData : DataStampedRequest
    {
    }
}

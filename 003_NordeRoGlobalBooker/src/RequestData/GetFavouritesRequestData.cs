namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// Asks for the favourites list; DataStamp is the stamp of the list already held.
    /// </summary>
    public class GetFavouritesRequestData : DataStampedRequest
    {
    }
}

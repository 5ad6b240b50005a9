namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// ID of the place whose address and data fields are wanted.
    /// </summary>
    public class GetPlaceByIDRequestData
    {
        public string PlaceID { get; set; }
    }
}

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// Address holds the place ID chosen from an address search, not address text.
    /// </summary>
    public class LatLongForAddressRequestData
    {
        public string Address { get; set; }
    }
}

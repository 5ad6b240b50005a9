using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// Text typed into an address search, whether it is for the pickup or the destination, and
    /// the point to search around.
    /// </summary>
    public class AddressLookupRequestData
    {
        public string SearchText { get; set; }

        public LocationType LocationType { get; set; }

        public GEOLocation Location { get; set; }
    }
}

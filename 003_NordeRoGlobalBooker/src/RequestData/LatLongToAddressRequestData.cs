using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// The point to find the nearest address for.
    /// </summary>
    public class LatLongToAddressRequestData
    {
        public GEOLocation GeoLocation { get; set; }
    }
}

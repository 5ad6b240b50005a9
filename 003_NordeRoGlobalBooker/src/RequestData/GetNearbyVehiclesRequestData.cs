using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// The pickup point to look around, and the fleet and car type the vehicles should belong to.
    /// </summary>
    public class GetNearbyVehiclesRequestData
    {
        public GEOLocation Location { get; set; }

        public NameIdentifierPair Fleet { get; set; }

        public NameIdentifierPair CarType { get; set; }
    }
}

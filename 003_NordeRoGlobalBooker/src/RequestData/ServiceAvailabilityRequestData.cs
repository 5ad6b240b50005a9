using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// The pickup point whose service availability is asked for.
    /// </summary>
    public class ServiceAvailabilityRequestData
    {
        public GEOLocation Location { get; set; }
    }
}

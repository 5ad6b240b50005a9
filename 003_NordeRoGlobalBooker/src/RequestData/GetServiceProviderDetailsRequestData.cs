using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// The point whose home and roaming service providers are wanted.
    /// </summary>
    public class GetServiceProviderDetailsRequestData
    {
        public GEOLocation Location { get; set; }
    }
}

using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// Asks which host serves this system group at this location; the reply gives the home and
    /// roaming host URLs.
    /// </summary>
    public class HostRequestData
    {
        public string SystemGroup { get; set; }

        public GEOLocation Location { get; set; }
    }
}

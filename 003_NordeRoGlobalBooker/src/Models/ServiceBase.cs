namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Holds a service's home and roaming endpoint settings, each URL paired with its own
    /// compression flag, along with roaming, serviced and fixed-price flags and a failure message.
    /// </summary>
    public class ServiceBase
    {
        public string RoamingURL { get; set; }

        public bool RoamingCompressionEnabled { get; set; }

        public string HomeURL { get; set; }

        public bool HomeCompressionEnabled { get; set; }

        public string HomeSystemCityName { get; set; }

        public bool IsRoaming { get; set; }

        public bool IsServiced { get; set; }

        public string ServiceFailureMessage { get; set; }

        public bool FixedPriceEnabled { get; set; }
    }
}

/*
 * Carries startup configuration for the app: customer and system identifiers, a default URL,
 * credentials for map and place services, a home city with its centre coordinates, and the names
 * of service classes for geocoding, routing, nearest places and time zones.
 */
namespace NordeRo.GlobalBooker.Models
{
    public class AppStartupConfig
    {
        public string CustomerName { get; set; }
        public string CabChargeAppID { get; set; }
        public string CabChargePassword { get; set; }
        public string DefaultUrl { get; set; }
        public string FourSquareClientID { get; set; }
        public string FourSquareClientSecret { get; set; }
        public string GoogleMapsClientID { get; set; }
        public string GoogleMapsCryptoKey { get; set; }
        public string GoogleMapsWebClientAPIKey { get; set; }
        public string GoogleMapsAPIKey { get; set; }
        public string GoogleMapsPlaceLookupKey { get; set; }
        public string HomeCity { get; set; }
        /// <summary>
        /// CityCentreLatitude and CityCentreLongitude are doubles, so an unset value reads as 0
        /// rather than null.
        /// </summary>
        public double CityCentreLatitude { get; set; }
        public double CityCentreLongitude { get; set; }
        public string HomeGeocodeServiceClass { get; set; }
        public string HomeSystemID { get; set; }
        public string NearestPlacesServiceClass { get; set; }
        public string RoamingGeocodeServiceClass { get; set; }
        public string RoutingServiceClass { get; set; }
        public string SystemGroup { get; set; }
        public string TimeZoneServiceClass { get; set; }
    }
}

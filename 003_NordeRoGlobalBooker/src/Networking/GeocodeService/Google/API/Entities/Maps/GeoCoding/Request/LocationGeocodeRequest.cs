/*
 * Builds the query for a reverse geocoding call, which LocationGeocode sends through
 * GoogleWebService.
 */
using System.Collections.Generic;
using NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Common;

namespace NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Maps.GeoCoding.Request
{
    /// <summary>
    /// Reverse geocoding: the addresses at a point.
    /// </summary>
    public class LocationGeocodeRequest
    {
        internal const string Url = "https://maps.googleapis.com/maps/api/geocode/json";

        public string Key { get; set; }

        public Location Location { get; set; }

        internal IDictionary<string, string> GetParameters()
        {
            // A null Location gives a null "latlng", which GoogleWebService leaves out of the
            // query; Location(51.5, -0.12) gives "51.5,-0.12".
            return new Dictionary<string, string>
            {
                { "key", Key },
                { "latlng", Location?.ToString() }
            };
        }
    }
}

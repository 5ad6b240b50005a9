/*
 * Holds the Geocoding reply as Json.NET reads it: the status string mapped by name onto the Status
 * enum, and the results.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Common;
using NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Common.Enums;

namespace NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Maps.GeoCoding.Response
{
    public class GeocodeResponse
    {
        /// <summary>
        /// Check this before Results; a reply such as "ZERO_RESULTS" has no matches to read.
        /// </summary>
        [JsonProperty("status")]
        public Status Status { get; set; }

        /// <summary>
        /// Best match first.
        /// </summary>
        [JsonProperty("results")]
        public IEnumerable<GeocodeResult> Results { get; set; }
    }

    public class GeocodeResult
    {
        [JsonProperty("formatted_address")]
        public string FormattedAddress { get; set; }

        [JsonProperty("geometry")]
        public Geometry Geometry { get; set; }

        /// <summary>
        /// Each component keeps every type name sent, while its Types keeps only the ones the enum
        /// knows.
        /// </summary>
        [JsonProperty("address_components")]
        public IEnumerable<AddressComponent> AddressComponents { get; set; }
    }
}

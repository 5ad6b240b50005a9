/*
 * Holds a Place Details reply as Json.NET reads it. Only the fields named in the request's Fields
 * come back, so a PlaceResult property left out there stays null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Common;

namespace NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Places.Details.Response
{
    public class PlacesDetailsResponse
    {
        /// <summary>
        /// Set only when the call failed.
        /// </summary>
        [JsonProperty("error_message")]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Check ErrorMessage first; a failed call may leave this null.
        /// </summary>
        [JsonProperty("result")]
        public PlaceResult Result { get; set; }
    }

    public class PlaceResult
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("formatted_address")]
        public string FormattedAddress { get; set; }

        [JsonProperty("geometry")]
        public Geometry Geometry { get; set; }

        /// <summary>
        /// Each component's Types drops type names that AddressComponentType lacks, while TypeNames
        /// keeps them all.
        /// </summary>
        [JsonProperty("address_components")]
        public IEnumerable<AddressComponent> AddressComponents { get; set; }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Places.Details.Request.Enums;

namespace NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Places.Details.Request
{
    /// <summary>
    /// The details of one place found by autocomplete, limited to the requested fields.
    /// </summary>
    public class PlacesDetailsRequest
    {
        internal const string Url = "https://maps.googleapis.com/maps/api/place/details/json";

        public string Key { get; set; }

        public string PlaceId { get; set; }

        /// <summary>
        /// Ends the billing session the autocomplete calls with the same token began; left out
        /// when empty.
        /// </summary>
        public string SessionToken { get; set; }

        public FieldTypes Fields { get; set; }

        internal IDictionary<string, string> GetParameters()
        {
            // Each single flag set in Fields is sent by its name in lower case, e.g.
            // "formatted_address,geometry".
            var fields = Enum.GetValues(typeof(FieldTypes)).Cast<FieldTypes>()
                .Where(f => f != FieldTypes.Basic && Fields.HasFlag(f))
                .Select(f => f.ToString().ToLowerInvariant());

            return new Dictionary<string, string>
            {
                { "key", Key },
                { "place_id", PlaceId },
                { "sessiontoken", SessionToken },
                { "fields", string.Join(",", fields) }
            };
        }
    }
}

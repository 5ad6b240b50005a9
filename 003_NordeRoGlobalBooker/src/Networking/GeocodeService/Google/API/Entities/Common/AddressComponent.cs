using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Common.Enums;

namespace NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Common
{
    public class AddressComponent
    {
        [JsonProperty("long_name")]
        public string LongName { get; set; }

        [JsonProperty("short_name")]
        public string ShortName { get; set; }

        /// <summary>
        /// The type names as sent, e.g. "street_number" or "political".
        /// </summary>
        [JsonProperty("types")]
        public IEnumerable<string> TypeNames { get; set; }

        /// <summary>
        /// The types that AddressComponentType names; the others Google sends are left out.
        /// </summary>
        [JsonIgnore]
        public IEnumerable<AddressComponentType> Types => TypeNames?
            .Select(t => Enum.TryParse(t, true, out AddressComponentType type) ? type : (AddressComponentType?)null)
            .Where(t => t.HasValue)
            .Select(t => t.Value);
    }
}

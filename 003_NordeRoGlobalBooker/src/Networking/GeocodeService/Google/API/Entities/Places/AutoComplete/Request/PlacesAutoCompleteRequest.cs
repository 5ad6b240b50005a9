using System.Collections.Generic;
using System.Globalization;
using NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Common;

namespace NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Places.AutoComplete.Request
{
    /// <summary>
    /// Place suggestions for typed text, biased to (or with Strictbounds limited to) the circle
    /// of Radius metres around Location.
    /// </summary>
    public class PlacesAutoCompleteRequest
    {
        internal const string Url = "https://maps.googleapis.com/maps/api/place/autocomplete/json";

        public string Key { get; set; }

        public string Input { get; set; }

        /// <summary>
        /// Groups autocomplete and details calls into one billing session; left out when empty.
        /// </summary>
        public string SessionToken { get; set; }

        public Location Location { get; set; }

        public int Radius { get; set; }

        public bool Strictbounds { get; set; }

        internal IDictionary<string, string> GetParameters()
        {
            return new Dictionary<string, string>
            {
                { "key", Key },
                { "input", Input },
                { "sessiontoken", SessionToken },
                { "location", Location?.ToString() },
                { "radius", Radius.ToString(CultureInfo.InvariantCulture) },
                { "strictbounds", Strictbounds ? "true" : null }
            };
        }
    }
}

using System.Collections.Generic;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Places.AutoComplete.Response
{
    public class PlacesAutoCompleteResponse
    {
        [JsonProperty("predictions")]
        public IEnumerable<Prediction> Predictions { get; set; }
    }

    public class Prediction
    {
        [JsonProperty("place_id")]
        public string PlaceId { get; set; }

        [JsonProperty("structured_formatting")]
        public StructuredFormatting StructuredFormatting { get; set; }
    }

    /// <summary>
    /// The suggestion split into its main text (e.g. the place or street) and the rest.
    /// </summary>
    public class StructuredFormatting
    {
        [JsonProperty("main_text")]
        public string MainText { get; set; }

        [JsonProperty("secondary_text")]
        public string SecondaryText { get; set; }

        /// <summary>
        /// Both parts joined with ", ", or the main text alone when there is no secondary text.
        /// </summary>
        public override string ToString()
        {
            return string.IsNullOrWhiteSpace(SecondaryText) ? MainText : $"{MainText}, {SecondaryText}";
        }
    }
}

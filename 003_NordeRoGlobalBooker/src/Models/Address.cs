using System;
using Newtonsoft.Json;
using Realms;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// A postal address with its position. The display lines are worked out from Place and
    /// FullTextAddress on every read and are not stored.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class Address : RealmObject, ICloneable
    {
        public string FullTextAddress { get; set; }

        public string Place { get; set; }

        public string Unit { get; set; }

        public string Number { get; set; }

        public string StreetName { get; set; }

        public string Locality1 { get; set; }

        public string Locality2 { get; set; }

        public string AdminLevel1 { get; set; }

        public string AdminLevel2 { get; set; }

        public string Country { get; set; }

        public string PostCode { get; set; }

        public GEOLocation GEOLocation { get; set; }

        /// <summary>
        /// The place name when there is one, otherwise the full text up to its first comma.
        /// </summary>
        [Ignored, JsonIgnore]
        public string AddressLine1 => !string.IsNullOrWhiteSpace(Place) ? Place.Trim() : SplitFullText()[0];

        /// <summary>
        /// The whole full text under a place name, otherwise the full text after its first comma.
        /// </summary>
        [Ignored, JsonIgnore]
        public string AddressLine2 => !string.IsNullOrWhiteSpace(Place) ? FullTextAddress?.Trim() ?? string.Empty : SplitFullText()[1];

        /// <summary>
        /// Both lines on two rows, or the one that is not blank.
        /// </summary>
        [Ignored, JsonIgnore]
        public string HomeScreenAddress => JoinLines("\n");

        /// <summary>
        /// Both lines on one row, separated by a comma.
        /// </summary>
        [Ignored, JsonIgnore]
        public string HistoryAddress => JoinLines(", ");

        private string[] SplitFullText()
        {
            var text = FullTextAddress?.Trim() ?? string.Empty;
            var comma = text.IndexOf(',');
            return comma < 0 ? new[] { text, string.Empty } : new[] { text.Substring(0, comma).Trim(), text.Substring(comma + 1).Trim() };
        }

        private string JoinLines(string separator)
        {
            var line1 = AddressLine1;
            var line2 = AddressLine2;
            if (string.IsNullOrWhiteSpace(line1) || string.IsNullOrWhiteSpace(line2))
            {
                return (line1 + line2).Trim();
            }
            return line1 + separator + line2;
        }

        public object Clone()
        {
            return new Address
            {
                FullTextAddress = FullTextAddress?.Clone() as string,
                Place = Place?.Clone() as string,
                Unit = Unit?.Clone() as string,
                Number = Number?.Clone() as string,
                StreetName = StreetName?.Clone() as string,
                Locality1 = Locality1?.Clone() as string,
                Locality2 = Locality2?.Clone() as string,
                AdminLevel1 = AdminLevel1?.Clone() as string,
                AdminLevel2 = AdminLevel2?.Clone() as string,
                Country = Country?.Clone() as string,
                PostCode = PostCode?.Clone() as string,
                GEOLocation = GEOLocation?.Clone() as GEOLocation
            };
        }
    }
}

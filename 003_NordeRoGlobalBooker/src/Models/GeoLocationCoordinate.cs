/*
 * Persists a plain latitude and longitude pair as a Realm object, with no JSON mapping or validity
 * check.
 */
using Java.Util;
using PropertyChanged;
using Realms;

namespace NordeRo.GlobalBooker.Models
{
    [Preserve(AllMembers = true)]
    public class GeoLocationCoordinate : RealmObject
    {
        [Preserve]
        public GeoLocationCoordinate() { }

        [DoNotNotify]
        [Preserve]
        public double Latitude { get; set; }
        [DoNotNotify]
        [Preserve]
        public double Longitue { get; set; }
    }
}

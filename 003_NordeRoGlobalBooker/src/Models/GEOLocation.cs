/*
 * Holds a latitude/longitude pair as a Realm-persisted object, with (-180, -180) marking an unset
 * location that the constructors assign and IsValidLocation checks. Only the two coordinates go to
 * JSON; ParentHash does not.
 */
using Android.Gms.Maps.Model;
using Newtonsoft.Json;
using PropertyChanged;
using Realms;
using System;

namespace NordeRo.GlobalBooker.Models
{
    [JsonObject(MemberSerialization.OptIn)]
    [Preserve(AllMembers = true)]
    public class GEOLocation : RealmObject, ICloneable
    {
        #region public properties
        [Preserve]
        public GEOLocation()
        {
            Latitude = -180;
            Longitude = -180;
        }

        public GEOLocation(LatLng latLng)
        {
            // A null LatLng gives the same unset marker as the parameterless constructor.
            if (latLng == null)
            {
                Latitude = -180;
                Longitude = -180;
                return;
            }
            Latitude = latLng.Latitude;
            Longitude = latLng.Longitude;
        }

        [DoNotNotify]
        [Preserve]
        public int ParentHash { get; set; }
        [DoNotNotify]
        [Preserve]
        [JsonProperty]
        public double Latitude { get; set; }
        [DoNotNotify]
        [Preserve]
        [JsonProperty]
        public double Longitude { get; set; }
        #endregion

        public object Clone()
        {
            // Only the coordinates are copied, so the clone's ParentHash is 0.
            return new GEOLocation
            {
                Latitude = this.Latitude,
                Longitude = this.Longitude
            };
        }

        public bool IsValidLocation()
        {
            // The location is invalid only when both coordinates equal -180; for example, (-180,
            // 20) counts as valid.
            return Math.Abs(Latitude - -180) > 0 || Math.Abs(Longitude - -180) > 0;
        }
    }
}

/*
 * Stores app-wide default settings as one Realm object: distances in metres, intervals in seconds,
 * lookup keys and journey limits. Clone builds a new instance that holds the same values and is
 * not managed by any Realm. Update overwrites every stored value from another instance inside a
 * single Realm write transaction, so the persisted record changes as a whole or not at all.
 * DoNotNotify keeps every property out of change-notification weaving, so setting one raises no
 * PropertyChanged event.
 */
using System;
using Newtonsoft.Json;
using Realms;
using PropertyChanged;
using Xamarin.Essentials;

namespace NordeRo.GlobalBooker.Models {
    /// <summary>
    /// Keeps all members through linking, as Realm and JSON serialization reach these properties by
    /// reflection.
    /// </summary>
    [Preserve (AllMembers = true)]
    public class DefaultAppSettings : RealmObject, ICloneable {

        [DoNotNotify]
        public int MetresMovedFromPickupBeforePromptCancel { get; set; }

        [DoNotNotify]
        public int MetresMovedFromPickupBeforeAutoCancel { get; set; }

        [DoNotNotify]
        public int MetresToShowOnApproach { get; set; }

        [DoNotNotify]
        public int MeterMovedFromLastNearestVehiclesSearchBeforeUpdate { get; set; }

        [DoNotNotify]
        public int NearestVehiclesUpdateIntervalSeconds { get; set; }

        [DoNotNotify]
        public int ForegroundStatusUpdateIntervalSeconds { get; set; }

        [DoNotNotify]
        public bool ShowCreditCardCondition { get; set; }

        [DoNotNotify]
        public int StatusToastShowTimeSeconds { get; set; }

        [DoNotNotify]
        public int DefaultNearestCarEstimatedArrivalTime { get; set; }

        [DoNotNotify]
        public int ConsiderAsFutureBookingSeconds { get; set; }

        [DoNotNotify]
        public int ConsiderAsPastBookingSeconds { get; set; }

        [DoNotNotify]
        public string MappingKey { get; set; }

        [DoNotNotify]
        public string PlacesLookupKey { get; set; }

        [DoNotNotify]
        public int PlacesLookupDistanceMetres { get; set; }

        /// <summary>
        /// Maps the JSON name GNAFLookupKey to this property when Newtonsoft.Json reads or writes
        /// it; every other property uses its own name.
        /// </summary>
        [DoNotNotify]
        [JsonProperty("GNAFLookupKey")]
        public string GnafLookupKey { get; set; }

        [DoNotNotify]
        public int MaxJourneyKms { get; set; }

        [DoNotNotify]
        public string MaxJourneyMessage { get; set; }

        [DoNotNotify]
        public bool PushNotificationEnabled { get; set; }

        [DoNotNotify]
        public bool FilterNearestCarsByCarType { get; set; }

        [DoNotNotify]
        public int StatusToastShowInterval { get; set; }

        /// <summary>
        /// Callers can read or change the returned copy freely, because a new object not added to a
        /// Realm needs no write transaction. Strings pass through Clone, which gives the same text,
        /// and null stays null through the null-conditional call.
        /// </summary>
        public object Clone () {
            var ret = new DefaultAppSettings () {
                MetresMovedFromPickupBeforePromptCancel = MetresMovedFromPickupBeforePromptCancel,
                MetresMovedFromPickupBeforeAutoCancel = MetresMovedFromPickupBeforeAutoCancel,
                MetresToShowOnApproach = MetresToShowOnApproach,
                MeterMovedFromLastNearestVehiclesSearchBeforeUpdate = MeterMovedFromLastNearestVehiclesSearchBeforeUpdate,
                NearestVehiclesUpdateIntervalSeconds = NearestVehiclesUpdateIntervalSeconds,
                ForegroundStatusUpdateIntervalSeconds = ForegroundStatusUpdateIntervalSeconds,
                ShowCreditCardCondition = ShowCreditCardCondition,
                StatusToastShowTimeSeconds = StatusToastShowTimeSeconds,
                DefaultNearestCarEstimatedArrivalTime = DefaultNearestCarEstimatedArrivalTime,
                ConsiderAsFutureBookingSeconds = ConsiderAsFutureBookingSeconds,
                ConsiderAsPastBookingSeconds = ConsiderAsPastBookingSeconds,
                MappingKey = MappingKey?.Clone() as string,
                PlacesLookupKey = PlacesLookupKey?.Clone() as string,
                PlacesLookupDistanceMetres = PlacesLookupDistanceMetres,
                GnafLookupKey = GnafLookupKey?.Clone() as string,
                MaxJourneyKms = MaxJourneyKms,
                MaxJourneyMessage = MaxJourneyMessage?.Clone() as string,
                PushNotificationEnabled = PushNotificationEnabled,
                FilterNearestCarsByCarType = FilterNearestCarsByCarType,
                StatusToastShowInterval = StatusToastShowInterval
            };
            return ret;
        }

        /// <summary>
        /// Copies all twenty values from appSettings onto this object. Realm allows changes to a
        /// managed object only inside a write transaction, hence BeginWrite on the given realm. If
        /// any assignment throws, including the NullReferenceException a null appSettings causes,
        /// Commit is never reached.
        /// </summary>
        public void Update (DefaultAppSettings appSettings, Realm realm) {
            using (var tx = realm.BeginWrite ()) {
                MetresMovedFromPickupBeforePromptCancel = appSettings.MetresMovedFromPickupBeforePromptCancel;
                MetresMovedFromPickupBeforeAutoCancel = appSettings.MetresMovedFromPickupBeforeAutoCancel;
                MetresToShowOnApproach = appSettings.MetresToShowOnApproach;
                MeterMovedFromLastNearestVehiclesSearchBeforeUpdate = appSettings.MeterMovedFromLastNearestVehiclesSearchBeforeUpdate;
                NearestVehiclesUpdateIntervalSeconds = appSettings.NearestVehiclesUpdateIntervalSeconds;
                ForegroundStatusUpdateIntervalSeconds = appSettings.ForegroundStatusUpdateIntervalSeconds;
                ShowCreditCardCondition = appSettings.ShowCreditCardCondition;
                StatusToastShowTimeSeconds = appSettings.StatusToastShowTimeSeconds;
                DefaultNearestCarEstimatedArrivalTime = appSettings.DefaultNearestCarEstimatedArrivalTime;
                ConsiderAsFutureBookingSeconds = appSettings.ConsiderAsFutureBookingSeconds;
                ConsiderAsPastBookingSeconds = appSettings.ConsiderAsPastBookingSeconds;
                MappingKey = appSettings.MappingKey?.Clone() as string;
                PlacesLookupKey = appSettings.PlacesLookupKey?.Clone() as string;
                PlacesLookupDistanceMetres = appSettings.PlacesLookupDistanceMetres;
                GnafLookupKey = appSettings.GnafLookupKey?.Clone() as string;
                MaxJourneyKms = appSettings.MaxJourneyKms;
                MaxJourneyMessage = appSettings.MaxJourneyMessage?.Clone() as string;
                PushNotificationEnabled = appSettings.PushNotificationEnabled;
                FilterNearestCarsByCarType = appSettings.FilterNearestCarsByCarType;
                StatusToastShowInterval = appSettings.StatusToastShowInterval;

                // Until Commit runs, nothing is saved; leaving the using block without it disposes
                // tx and discards every assignment made above.
                tx.Commit ();
            }
        }
    }
}

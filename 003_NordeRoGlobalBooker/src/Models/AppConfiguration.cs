/*
 * Holds the server's app configuration as a realm object, filled from a ConfigurationResponseData
 * by two paths. The constructor calls Apply with takeAll set, so every data-stamped part that is
 * present is taken. Update calls Apply inside one realm write transaction with takeAll cleared, so
 * those parts change only when the server reports them out of sync. Plain values are overwritten
 * on both paths. The two lists are kept as JSON strings, parsed on first read and cached in
 * private fields; Apply clears the caches so the next read parses the new JSON.
 */
using System.Collections.Generic;
using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;
using Realms;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// The app configuration from CustomerApp/AppConfiguration, kept in the app-data realm. The
    /// data-stamped parts keep their stamps; the lists are stored as JSON and read back once per
    /// instance.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class AppConfiguration : RealmObject
    {
        /// <summary>
        /// Not a realm property, so it is never stored; it only caches the parsed
        /// BookingFeaturesJson for this instance until Apply clears it.
        /// </summary>
        private List<BookingFeature> _bookingFeatures;
        private List<NameIdentifierPair> _driverRatingFeedbackOptions;

        /// <summary>
        /// Parameterless constructor that realm uses when it builds objects from stored data.
        /// </summary>
        [Preserve]
        public AppConfiguration()
        {
        }

        /// <summary>
        /// Fills a new object that is not yet in a realm, so no write transaction is needed here.
        /// </summary>
        public AppConfiguration(ConfigurationResponseData configuration)
        {
            Apply(configuration, true);
        }

        public bool FacebookLoginEnabled { get; set; }

        public string Disclaimer { get; set; }

        public string DisclaimerDataStamp { get; set; }

        public int DefaultBookingAcceptZoomLevel { get; set; }

        public bool PromocodeEnabled { get; set; }

        public string BookingFeaturesJson { get; set; }

        public string BookingFeaturesDataStamp { get; set; }

        public string TipLabel { get; set; }

        public string DriverRatingFeedbackOptionsJson { get; set; }

        public string DriverRatingFeedbackOptionsDataStamp { get; set; }

        public string CarLabel { get; set; }

        /// <summary>
        /// Backing store for DefaultHomePlacesProvider; only this int is kept in the realm.
        /// </summary>
        public int DefaultHomePlacesProviderInt { get; set; }

        public bool RoamingEnabled { get; set; }

        public string RidePayDisplayText { get; set; }

        public string RidePayDisplayTextDataStamp { get; set; }

        public bool RidePayPromocodeEnabled { get; set; }

        public bool MandatedPassengerVerificationCodeEnabled { get; set; }

        public bool DisplayDriverPhoto { get; set; }

        public string GoogleClientID { get; set; }

        public string GooglePrivateKey { get; set; }

        public bool MapRoutingEnabled { get; set; }

        public bool SplitPayEnabled { get; set; }

        public bool TrackMyTaxiEnabled { get; set; }

        public bool DataFieldsEnabled { get; set; }

        public string AndroidMinVersion { get; set; }

        public string ForcedAppUpdateMessage { get; set; }

        public string NewAppUpdateMessage { get; set; }

        public string PoorGPSServiceRequestMessage { get; set; }

        public bool ParentTrackerPrivacyPolicyEnabled { get; set; }

        public string ParentTrackerPrivacyPolicyMessage { get; set; }

        public string TermsAndConditions { get; set; }

        public string TermsAndConditionsDataStamp { get; set; }

        public string TermsAndConditionsUrl { get; set; }

        public string PrivacyPolicyUrl { get; set; }

        /// <summary>
        /// Stored as an int, like the other enums kept in the realm.
        /// </summary>
        [Ignored]
        public PlacesProvider DefaultHomePlacesProvider
        {
            // An int that matches no member of PlacesProvider comes back as that raw value; the
            // cast does not reject it.
            get => (PlacesProvider)DefaultHomePlacesProviderInt;
            set => DefaultHomePlacesProviderInt = (int)value;
        }

        /// <summary>
        /// Null JSON gives a null list, not an empty one. Because ??= keeps only non-null results,
        /// a null result is worked out again on every read.
        /// </summary>
        [Ignored]
        public List<BookingFeature> BookingFeatures => _bookingFeatures ??= BookingFeaturesJson == null ? null : JsonConvert.DeserializeObject<List<BookingFeature>>(BookingFeaturesJson);

        [Ignored]
        public List<NameIdentifierPair> DriverRatingFeedbackOptions => _driverRatingFeedbackOptions ??= DriverRatingFeedbackOptionsJson == null ? null : JsonConvert.DeserializeObject<List<NameIdentifierPair>>(DriverRatingFeedbackOptionsJson);

        /// <summary>
        /// Takes the new plain values, and the data-stamped parts the server reports out of sync,
        /// in one write transaction.
        /// </summary>
        public void Update(ConfigurationResponseData configuration, Realm realm)
        {
            // All of Apply's assignments happen in one transaction, so the stored object changes
            // as a whole.
            realm.Write(() => Apply(configuration, false));
        }

        private void Apply(ConfigurationResponseData configuration, bool takeAll)
        {
            // Plain values are copied on every call, whatever the stamps say.
            FacebookLoginEnabled = configuration.FacebookLoginEnabled;
            DefaultBookingAcceptZoomLevel = configuration.DefaultBookingAcceptZoomLevel;
            PromocodeEnabled = configuration.PromocodeEnabled;
            TipLabel = configuration.TipLabel;
            CarLabel = configuration.CarLabel;
            // Set through the enum property so that the stored int is what changes.
            DefaultHomePlacesProvider = configuration.DefaultHomePlacesProvider;
            RoamingEnabled = configuration.RoamingEnabled;
            RidePayPromocodeEnabled = configuration.RidePayPromocodeEnabled;
            MandatedPassengerVerificationCodeEnabled = configuration.MandatedPassengerVerificationCodeEnabled;
            DisplayDriverPhoto = configuration.DisplayDriverPhoto;
            GoogleClientID = configuration.GoogleClientID;
            GooglePrivateKey = configuration.GooglePrivateKey;
            MapRoutingEnabled = configuration.MapRoutingEnabled;
            SplitPayEnabled = configuration.SplitPayEnabled;
            TrackMyTaxiEnabled = configuration.TrackMyTaxiEnabled;
            DataFieldsEnabled = configuration.DataFieldsEnabled;
            AndroidMinVersion = configuration.AndroidMinVersion;
            ForcedAppUpdateMessage = configuration.ForcedAppUpdateMessage;
            NewAppUpdateMessage = configuration.NewAppUpdateMessage;
            PoorGPSServiceRequestMessage = configuration.PoorGPSServiceRequestMessage;
            ParentTrackerPrivacyPolicyEnabled = configuration.ParentTrackerPrivacyPolicyEnabled;
            ParentTrackerPrivacyPolicyMessage = configuration.ParentTrackerPrivacyPolicyMessage;
            TermsAndConditionsUrl = configuration.TermsAndConditionsUrl;
            PrivacyPolicyUrl = configuration.PrivacyPolicyUrl;

            // The data and its stamp are always set together, so a stored stamp always matches the
            // stored data.
            if (Changed(configuration.Disclaimer, takeAll))
            {
                Disclaimer = configuration.Disclaimer.Data;
                DisclaimerDataStamp = configuration.Disclaimer.DataStamp;
            }
            if (Changed(configuration.TermsAndConditions, takeAll))
            {
                TermsAndConditions = configuration.TermsAndConditions.Data;
                TermsAndConditionsDataStamp = configuration.TermsAndConditions.DataStamp;
            }
            if (Changed(configuration.BookingFeatures, takeAll))
            {
                // The list goes back to JSON because realm stores only the string.
                BookingFeaturesJson = JsonConvert.SerializeObject(configuration.BookingFeatures.Data);
                BookingFeaturesDataStamp = configuration.BookingFeatures.DataStamp;
            }
            if (Changed(configuration.DriverRatingFeedbackOptions, takeAll))
            {
                DriverRatingFeedbackOptionsJson = JsonConvert.SerializeObject(configuration.DriverRatingFeedbackOptions.Data);
                DriverRatingFeedbackOptionsDataStamp = configuration.DriverRatingFeedbackOptions.DataStamp;
            }
            if (Changed(configuration.RidePayDisplayText, takeAll))
            {
                RidePayDisplayText = configuration.RidePayDisplayText.Data;
                RidePayDisplayTextDataStamp = configuration.RidePayDisplayText.DataStamp;
            }

            // Cleared after every Apply, even when no list changed; the cost is one extra parse on
            // the next read.
            _bookingFeatures = null;
            _driverRatingFeedbackOptions = null;
        }

        /// <summary>
        /// A missing part never counts as changed. With takeAll, any part that is present counts;
        /// otherwise only a part marked InSyncCode.No counts. For example, Update with a Disclaimer
        /// reported in sync keeps the stored disclaimer and its stamp.
        /// </summary>
        private static bool Changed<T>(DataStampedResponse<T> part, bool takeAll)
        {
            return part != null && (takeAll || part.InSync == DataStampedResponse<T>.InSyncCode.No);
        }
    }
}

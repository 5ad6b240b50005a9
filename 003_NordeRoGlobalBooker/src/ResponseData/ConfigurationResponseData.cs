/*
 * Carries the app-wide configuration returned by the server, deserialized with Newtonsoft.Json
 * into one flat object of feature switches, labels, links, keys and display settings. Properties
 * bind by their own names, except the three that carry a JsonProperty attribute. Any key absent
 * from the JSON leaves its property at the default: false for flags, 0 for numbers, and null for
 * strings and wrapped values.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// Configuration response.
    /// | Property                    | Value           |
    /// |-----------------------------|-----------------|
    /// | FacebookLoginEnabled        | Boolean         |
    /// | Disclaimer                  | DataStampedResponse<string>  |
    /// | TermsAndConditions          | DataStampedResponse<string>  |
    /// | DefaultHomeScreenZoomLevel  | String          |
    /// | DefaultBookingAcceptZoomLevel | String          |
    /// | PromocodeEnabled            | Boolean         |
    /// | TermsAndConditionsUrl       | String (Url)    |
    /// | PrivacyPolicyUrl            | String (Url)    |
    /// | DriverRatingFeedbackOptions | Array: [Option](#Common-Types_Option)  |
    /// | DriverRatingPromotionOptions| Array: [Option](#Common-Types_Option)  |
    /// | ShowConfirmBookingMessage   | Boolean         |
    /// | BookingFeaturesDS           | DataStampedResponse<List<Option>>    |
    /// | ForceRateLastCompletedBooking | Boolean         |
    /// | TipLabel                    | String          |
    /// | RequiredAccuracy            | Decimal         |
    /// | CarLabel                    | String          |
    /// | DefaultMapProvider          | Neumerical      |
    /// | DefaultHomePlacesProvider   | Neumerical      |
    /// | DefaultRoamingPlacesProvider | Neumerical     |
    /// | RoamingEnabled              | Boolean         |
    /// | RidePayDisplayText          | String          |
    /// | RidePayEnabled              | Boolean         |
    /// | MandatedPassengerVerificationCodeEnabled              | Boolean         |
    /// 
    /// </summary>
    public class ConfigurationResponseData
    {
        public bool FacebookLoginEnabled { get; set; }
        /// <summary>
        /// Disclaimer text wrapped in DataStampedResponse, the same wrapper used by the terms, the
        /// ride-pay text, the booking features and the rating option lists.
        /// </summary>
        public DataStampedResponse<string> Disclaimer { get; set; }
        public DataStampedResponse<string> TermsAndConditions { get; set; }
        public int DefaultHomeScreenZoomLevel { get; set; }
        public int DefaultBookingAcceptZoomLevel { get; set; }
        public bool PromocodeEnabled { get; set; }
        public string TermsAndConditionsUrl { get; set; }
        public string PrivacyPolicyUrl { get; set; }
        public bool ShowConfirmBookingMessage { get; set; }
        /// <summary>
        /// The server sends this list under the key BookingFeaturesDS, and the attribute binds it
        /// to the shorter property name.
        /// </summary>
        [JsonProperty("BookingFeaturesDS")]
        public DataStampedResponse<List<BookingFeature>> BookingFeatures { get; set; }
        public bool ForceRateLastCompletedBooking { get; set; }
        public string TipLabel { get; set; }
        /// <summary>
        /// Bound from the JSON key iHailRequiredAccuracy rather than RequiredAccuracy, and held as
        /// a double, so fractional values are kept.
        /// </summary>
        [JsonProperty("iHailRequiredAccuracy")]
        public double RequiredAccuracy { get; set; }
        /// <summary>
        /// Both driver-rating option lists arrive as name and identifier pairs inside the same
        /// data-stamped wrapper.
        /// </summary>
        public DataStampedResponse<List<NameIdentifierPair>> DriverRatingFeedbackOptions { get; set; }
        public DataStampedResponse<List<NameIdentifierPair>> DriverRatingPromotionOptions { get; set; }
        public string CarLabel { get; set; }
        /// <summary>
        /// The three provider settings are read into enum types, and Newtonsoft.Json accepts either
        /// the numeric value or the member name for them.
        /// </summary>
        public MapProvider DefaultMapProvider { get; set; }
        public PlacesProvider DefaultHomePlacesProvider { get; set; }
        public PlacesProvider DefaultRoamingPlacesProvider { get; set; }
        public bool RoamingEnabled { get; set; }
        public DataStampedResponse<string> RidePayDisplayText { get; set; }
        public bool RidePayEnabled { get; set; }
        public bool MandatedPassengerVerificationCodeEnabled { get; set; }
        public bool DisplayDriverPhoto { get; set; }
        public string GoogleClientID { get; set; }
        public string GooglePrivateKey { get; set; }
        public bool MapRoutingEnabled { get; set; }
        public string WidePickupMessage { get; set; }
        public int NearestCarEstimatedKmDistanceMultiplier { get; set; }
        public string ServiceFeeLink { get; set; }
        public string UrlShortenerAPIKey { get; set; }
        /// <summary>
        /// Bound from the JSON key FieldName_Tip, because the property name drops the underscore.
        /// </summary>
        [JsonProperty("FieldName_Tip")]
        public string FieldNameTip { get; set; }
        public string GoogleBrowserAPIKey { get; set; }
        public bool IsSMSVerificationEnabled { get; set; }
        public bool RidePayPromocodeEnabled { get; set; }
        public bool FixedPriceEnabled { get; set; }
        public bool PromptUserToChangeToFixedPrice { get; set; }
        public bool SplitPayEnabled { get; set; }
        public bool TrackMyTaxiEnabled { get; set; }
        public bool DataFieldsEnabled { get; set; }
        /// <summary>
        /// Held as plain text, and no version parsing happens in this class.
        /// </summary>
        public string AndroidMinVersion { get; set; }
        public string ForcedAppUpdateMessage { get; set; }
        public string NewAppUpdateMessage { get; set; }
        public string PoorGPSServiceRequestMessage { get; set; }
        public bool ParentTrackerPrivacyPolicyEnabled { get; set; }
        public string ParentTrackerPrivacyPolicyMessage { get; set; }
    }

}

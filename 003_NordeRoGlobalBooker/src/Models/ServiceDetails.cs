/*
 * Keeps a service area's server data in a Realm object as one JSON string and one stamp per part,
 * and gives typed views of the JSON. The responseData constructor fills every part that was sent.
 * Update later takes only the parts the server marks out of sync, inside a realm write. Apply then
 * clears the parsed copies, so the next read of a typed view parses the stored JSON again.
 */
using System.Collections.Generic;
using System.Linq;
using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;
using Realms;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// What the server offers in the home or the roaming service area, kept in the app-data realm
    /// with the stamp of each part so that only changed parts are sent again. Each part is stored
    /// as JSON and read back once per instance.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class ServiceDetails : RealmObject
    {
        /// <summary>
        /// Parsed copies of the JSON properties. They are plain fields, filled on first read by the
        /// typed views below and cleared by Apply.
        /// </summary>
        private ServiceSettings _serviceSettings;
        private List<PaymentGatewaySettings> _paymentGateways;
        private PaymentGatewaySettings _defaultPaymentGateway;
        private List<FleetServiceSettings> _fleetSettings;
        private List<GEOLocation> _serviceAreaBoundaries;
        private List<TipInfo> _tips;

        [Preserve]
        public ServiceDetails()
        {
        }

        public ServiceDetails(ServiceResponseData responseData)
        {
            // takeAll is true, so every part that was sent is copied whatever its InSync value.
            // The object is new and not yet in a realm, so no write transaction is needed here.
            Apply(responseData, true);
        }

        public bool IsHome { get; set; }

        public bool IsRoaming { get; set; }

        public bool IsServiced { get; set; }

        public string ServiceFailureMessage { get; set; }

        public string ServiceSettingsJson { get; set; }

        public string ServiceSettingsDataStamp { get; set; }

        public string PaymentGatewaysJson { get; set; }

        public string DefaultPaymentGatewayJson { get; set; }

        public string PaymentGatewaysDataStamp { get; set; }

        public string FleetSettingsJson { get; set; }

        public string FleetSettingsDataStamp { get; set; }

        public string ServiceAreaBoundariesJson { get; set; }

        public string ServiceAreaBoundariesDataStamp { get; set; }

        public string RoamingSystemBoundariesDataStamp { get; set; }

        public string TipsJson { get; set; }

        public string TipsDataStamp { get; set; }

        public string FareEstimateMeteredDisclaimer { get; set; }

        public string FareEstimateMeteredDisclaimerDataStamp { get; set; }

        public string FareEstimateFixedPriceDisclaimer { get; set; }

        public string FareEstimateFixedPriceDisclaimerDataStamp { get; set; }

        /// <summary>
        /// [Ignored] keeps these computed views out of the Realm schema; only the JSON strings and
        /// stamps are stored.
        /// </summary>
        [Ignored]
        public ServiceSettings ServiceSettings => _serviceSettings ??= Read<ServiceSettings>(ServiceSettingsJson);

        [Ignored]
        public List<PaymentGatewaySettings> PaymentGateways => _paymentGateways ??= Read<List<PaymentGatewaySettings>>(PaymentGatewaysJson);

        [Ignored]
        public PaymentGatewaySettings DefaultPaymentGateway => _defaultPaymentGateway ??= Read<PaymentGatewaySettings>(DefaultPaymentGatewayJson);

        [Ignored]
        public List<FleetServiceSettings> FleetSettings => _fleetSettings ??= Read<List<FleetServiceSettings>>(FleetSettingsJson);

        [Ignored]
        public List<GEOLocation> ServiceAreaBoundaries => _serviceAreaBoundaries ??= Read<List<GEOLocation>>(ServiceAreaBoundariesJson);

        [Ignored]
        public List<TipInfo> Tips => _tips ??= Read<List<TipInfo>>(TipsJson);

        /// <summary>
        /// The host fleets that have fleet settings in this area, or null without host fleets.
        /// </summary>
        public List<FleetDetails> GetActiveFleetsForArea(IList<FleetDetails> hostFleets)
        {
            // Fleets match on exact, case-sensitive identifiers. With host fleets but no
            // FleetSettings, the result is an empty list, not null.
            return hostFleets?.Where(fleet => FleetSettings?.Any(fs => string.CompareOrdinal(fs.Identifier, fleet.Identifier) == 0) == true).ToList();
        }

        /// <summary>
        /// Takes the parts the server reports out of sync, in one write transaction of the realm
        /// that holds this object.
        /// </summary>
        public void Update(ServiceResponseData responseData, Realm realm)
        {
            // Changes to a managed Realm object must happen inside a write transaction, so Apply
            // runs inside the Write lambda.
            realm.Write(() => Apply(responseData, false));
        }

        private void Apply(ServiceResponseData responseData, bool takeAll)
        {
            // The serviced flag and failure message have no stamp and are overwritten on every
            // apply.
            IsServiced = responseData.IsServiced;
            ServiceFailureMessage = responseData.ServiceFailureMessage;

            if (Changed(responseData.ServiceSettings, takeAll))
            {
                ServiceSettingsJson = JsonConvert.SerializeObject(responseData.ServiceSettings.Data);
                ServiceSettingsDataStamp = responseData.ServiceSettings.DataStamp;
            }
            if (Changed(responseData.PaymentGateways, takeAll))
            {
                PaymentGatewaysJson = JsonConvert.SerializeObject(responseData.PaymentGateways.Data);
                // The default gateway has no stamp of its own. It is replaced only when the
                // gateway list itself is taken.
                DefaultPaymentGatewayJson = JsonConvert.SerializeObject(responseData.DefaultPaymentGateway);
                PaymentGatewaysDataStamp = responseData.PaymentGateways.DataStamp;
            }
            if (Changed(responseData.FleetSettings, takeAll))
            {
                FleetSettingsJson = JsonConvert.SerializeObject(responseData.FleetSettings.Data);
                FleetSettingsDataStamp = responseData.FleetSettings.DataStamp;
            }
            if (Changed(responseData.ServiceAreaBoundaries, takeAll))
            {
                ServiceAreaBoundariesJson = JsonConvert.SerializeObject(responseData.ServiceAreaBoundaries.Data);
                ServiceAreaBoundariesDataStamp = responseData.ServiceAreaBoundaries.DataStamp;
            }
            if (Changed(responseData.RoamingSystemBoundaries, takeAll))
            {
                // Only the stamp of the roaming boundaries is kept; their data is not stored here.
                RoamingSystemBoundariesDataStamp = responseData.RoamingSystemBoundaries.DataStamp;
            }
            if (Changed(responseData.Tips, takeAll))
            {
                TipsJson = JsonConvert.SerializeObject(responseData.Tips.Data);
                TipsDataStamp = responseData.Tips.DataStamp;
            }
            if (Changed(responseData.FareEstimateMeteredDisclaimer, takeAll))
            {
                FareEstimateMeteredDisclaimer = responseData.FareEstimateMeteredDisclaimer.Data;
                FareEstimateMeteredDisclaimerDataStamp = responseData.FareEstimateMeteredDisclaimer.DataStamp;
            }
            if (Changed(responseData.FareEstimateFixedPriceDisclaimer, takeAll))
            {
                FareEstimateFixedPriceDisclaimer = responseData.FareEstimateFixedPriceDisclaimer.Data;
                FareEstimateFixedPriceDisclaimerDataStamp = responseData.FareEstimateFixedPriceDisclaimer.DataStamp;
            }

            // Without this reset, the typed views would keep returning objects parsed from the
            // JSON as it was before this apply.
            _serviceSettings = null;
            _paymentGateways = null;
            _defaultPaymentGateway = null;
            _fleetSettings = null;
            _serviceAreaBoundaries = null;
            _tips = null;
        }

        /// <summary>
        /// A part is taken when it was sent and is new (first fill) or reported out of sync.
        /// </summary>
        private static bool Changed<T>(DataStampedResponse<T> part, bool takeAll)
        {
            // Example: on Update, a part sent with InSync No is taken, while a part reported in
            // sync keeps its old JSON and stamp. A part left out of the reply (null) is never
            // taken, even on first fill.
            return part != null && (takeAll || part.InSync == DataStampedResponse<T>.InSyncCode.No);
        }

        private static T Read<T>(string json) where T : class
        {
            // A part stored as the JSON text null also comes back as null.
            return json == null ? null : JsonConvert.DeserializeObject<T>(json);
        }
    }
}

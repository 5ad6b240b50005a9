using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// Asks for the service details at PickupLocation. Each stamp is that of the part already
    /// held; a null stamp asks for that part in full.
    /// </summary>
    public class ServiceRequestData
    {
        public GEOLocation PickupLocation { get; set; }

        public string ServiceSettingsDataStamp { get; set; }

        public string PaymentGatewaysDataStamp { get; set; }

        public string FleetSettingsDataStamp { get; set; }

        public string RoamingBoundariesDataStamp { get; set; }

        public string ServiceAreaBoundaryDataStamp { get; set; }

        public string TipsDataStamp { get; set; }

        public string FareEstimateMeteredDisclaimerDataStamp { get; set; }

        public string FareEstimateFixedPriceDisclaimerDataStamp { get; set; }
    }
}

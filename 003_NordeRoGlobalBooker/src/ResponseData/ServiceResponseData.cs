using System.Collections.Generic;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// What the server offers at the asked pickup point: the service URLs and whether the point
    /// is serviced (from ServiceBase), and each part of the service details with its data stamp.
    /// DefaultPaymentGateway belongs to the PaymentGateways part.
    /// </summary>
    public class ServiceResponseData : ServiceBase
    {
        public DataStampedResponse<ServiceSettings> ServiceSettings { get; set; }

        public DataStampedResponse<List<PaymentGatewaySettings>> PaymentGateways { get; set; }

        public PaymentGatewaySettings DefaultPaymentGateway { get; set; }

        public DataStampedResponse<List<FleetServiceSettings>> FleetSettings { get; set; }

        public DataStampedResponse<List<GEOLocation>> ServiceAreaBoundaries { get; set; }

        public DataStampedResponse<List<GEOLocation>> RoamingSystemBoundaries { get; set; }

        public DataStampedResponse<List<TipInfo>> Tips { get; set; }

        public DataStampedResponse<string> FareEstimateMeteredDisclaimer { get; set; }

        public DataStampedResponse<string> FareEstimateFixedPriceDisclaimer { get; set; }
    }
}

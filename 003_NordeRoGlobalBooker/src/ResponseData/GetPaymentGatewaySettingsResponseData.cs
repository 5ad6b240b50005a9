using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// Get payment gateway settings response.
    /// | Property    | Value|
    /// |-------------|----------------------------------------------------------|
    /// | Header      | ResponseHeader|
    /// | Data        | [GetPaymentGatewaySettingsResponseData](#Response-Data_GetPaymentGatewaySettings) |
    /// </summary>
    public class GetPaymentGatewaySettingsResponseData
    {
        /// <summary>
        /// Payment gateway settings returned by the server; null when the reply leaves them out.
        /// </summary>
        public PaymentGatewaySettings Settings { get; set; }
    }
}

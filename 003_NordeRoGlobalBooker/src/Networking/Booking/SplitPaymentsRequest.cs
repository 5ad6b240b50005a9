/*
 * Builds a "Booking" PUT request for "SplitPaymentsRequest", taking the third base argument from
 * requestData?.Identifier?.Identifier and storing SplitPaymentRequestData as RequestObject.
 */
using NordeRo.GlobalBooker.RequestData;
using NordeRo.GlobalBooker.Models;
using System.Net.Http;

namespace NordeRo.GlobalBooker.Networking.Booking
{
    public class SplitPaymentsRequest : WebAPIRequest
    {
        public SplitPaymentsRequest(RequestType requestType, SplitPaymentRequestData requestData) : base(requestType, "Booking", requestData?.Identifier?.Identifier, HttpMethod.Put, "SplitPaymentsRequest")
        {
            RequestObject = requestData;
        }
    }
}

/*
 * Creates a "Booking" POST request for "UpdateSplitPaymentRequest", null as third base argument,
 * with the UpdateSplitBookingRequestData argument stored as RequestObject.
 */
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;
using System.Net.Http;

namespace NordeRo.GlobalBooker.Networking.Booking
{
    public class UpdateSplitPaymentRequest : WebAPIRequest
    {
        public UpdateSplitPaymentRequest(RequestType requestType, UpdateSplitBookingRequestData requestData) : base(requestType, "Booking", null, HttpMethod.Post, "UpdateSplitPaymentRequest")
        {
            RequestObject = requestData;
        }
    }
}

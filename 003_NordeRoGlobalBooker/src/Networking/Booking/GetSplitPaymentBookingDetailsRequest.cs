/*
 * Builds a "Booking" POST request whose action string,
 * "GetBookingDetailsFromRequestTokenForSplitPayment", differs from the class name;
 * SplitPaymentBookingRequestData is stored as RequestObject and the third base argument is null.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.Booking
{
    public class GetSplitPaymentBookingDetailsRequest : WebAPIRequest
    {
        public GetSplitPaymentBookingDetailsRequest(RequestType requestType, SplitPaymentBookingRequestData requestData) : base(requestType, "Booking", null, HttpMethod.Post, "GetBookingDetailsFromRequestTokenForSplitPayment")
        {
            RequestObject = requestData;
        }
    }
}

/*
 * Builds a "Booking" PUT request for "Update", taking the third base argument from
 * requestData?.Identifier?.Identifier and storing UpdateBookingRequestData as RequestObject.
 */
using NordeRo.GlobalBooker.RequestData;
using NordeRo.GlobalBooker.Models;
using System.Net.Http;

namespace NordeRo.GlobalBooker.Networking.Booking
{
    public class UpdateRequest : WebAPIRequest
    {
        public UpdateRequest(RequestType requestType, UpdateBookingRequestData requestData) : base(requestType, "Booking", requestData?.Identifier?.Identifier, HttpMethod.Put, "Update")
        {
            RequestObject = requestData;
        }
    }
}

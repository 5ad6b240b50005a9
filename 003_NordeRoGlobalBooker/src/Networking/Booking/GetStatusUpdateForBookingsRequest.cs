/*
 * Sends a list of BookingIdentifier values as RequestObject on a "Booking" POST request for
 * "GetStatusUpdateForBookings", with null as third base argument.
 */
using System.Collections.Generic;
using System.Net.Http;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Networking.Booking
{
    public class GetStatusUpdateForBookingsRequest : WebAPIRequest
    {
        public GetStatusUpdateForBookingsRequest(RequestType requestType, List<BookingIdentifier> requestData) : base(requestType, "Booking", null, HttpMethod.Post, "GetStatusUpdateForBookings")
        {
            RequestObject = requestData;
        }

    }
}

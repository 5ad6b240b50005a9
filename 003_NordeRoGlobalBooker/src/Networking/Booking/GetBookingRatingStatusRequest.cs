/*
 * Sends a list of BookingIdentifier values as RequestObject on a "Booking" POST request named
 * "GetBookingRatingStatus", with null as third base argument.
 */
using System.Collections.Generic;
using System.Net.Http;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Networking.Booking
{
    public class GetBookingRatingStatusRequest : WebAPIRequest
    {
        public GetBookingRatingStatusRequest(RequestType requestType, List<BookingIdentifier> requestData) : base(requestType, "Booking", null, HttpMethod.Post, "GetBookingRatingStatus")
        {
            RequestObject = requestData;
        }
    }
}

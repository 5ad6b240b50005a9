/*
 * Creates a "Booking" PUT request for "RateTrip", passing requestData?.Identifier?.Identifier as
 * the third base argument, null if either link is null.
 */
using NordeRo.GlobalBooker.RequestData;
using NordeRo.GlobalBooker.Models;
using System.Net.Http;

namespace NordeRo.GlobalBooker.Networking.Booking
{
    public class RateTripRequest : WebAPIRequest
    {
        public RateTripRequest(RequestType requestType, TripRatingRequestData requestData) : base(requestType, "Booking", requestData?.Identifier?.Identifier, HttpMethod.Put, "RateTrip")
        {
            RequestObject = requestData;
        }
    }
}

using NordeRo.GlobalBooker.RequestData;
using NordeRo.GlobalBooker.Models;
using System.Net.Http;

namespace NordeRo.GlobalBooker.Networking.Booking
{
    /// <summary>
    /// Posts a card payment for a hailed taxi to CreateRidePayBooking. No identifier is passed;
    /// the server finds the trip from the data in the body.
    /// </summary>
    public class CreateRidePayBookingRequest : WebAPIRequest
    {
        public CreateRidePayBookingRequest(RequestType requestType, CreateRidePayBookingRequestData requestData) : base(requestType, "Booking", null, HttpMethod.Post, "CreateRidePayBooking")
        {
            RequestObject = requestData;
        }
    }
}

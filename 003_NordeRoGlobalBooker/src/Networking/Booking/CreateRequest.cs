using NordeRo.GlobalBooker.RequestData;
using NordeRo.GlobalBooker.Models;
using System.Net.Http;

namespace NordeRo.GlobalBooker.Networking.Booking
{
    /// <summary>
    /// Posts a new booking to Create. No identifier is passed, since the server assigns it.
    /// </summary>
    public class CreateRequest : WebAPIRequest
    {
        public CreateRequest(RequestType requestType, CreateBookingRequestData requestData) : base(requestType, "Booking", null, HttpMethod.Post, "Create")
        {
            RequestObject = requestData;
        }
    }
}

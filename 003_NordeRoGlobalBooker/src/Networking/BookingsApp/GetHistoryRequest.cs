using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.BookingsApp
{
    /// <summary>
    /// Asks for the customer's bookings changed since the last retrieval.
    /// </summary>
    public class GetHistoryRequest : WebAPIRequest
    {
        public GetHistoryRequest(RequestType requestType, GetHistoryRequestData requestData) : base(requestType, "Booking", null, HttpMethod.Post, "GetHistory")
        {
            RequestObject = requestData;
        }
    }
}

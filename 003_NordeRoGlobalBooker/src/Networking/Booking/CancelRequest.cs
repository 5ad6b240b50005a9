using NordeRo.GlobalBooker.RequestData;
using NordeRo.GlobalBooker.Models;
using System.Net.Http;

namespace NordeRo.GlobalBooker.Networking.Booking
{
    /// <summary>
    /// Sends a PUT to Cancel keyed by the nested identifier, like Update. A null request data or
    /// Identifier passes a null identifier.
    /// </summary>
    public class CancelRequest : WebAPIRequest
    {
        public CancelRequest(RequestType requestType, CancelBookingRequestData requestData) : base(requestType, "Booking", requestData?.Identifier?.Identifier, HttpMethod.Put, "Cancel")
        {
            RequestObject = requestData;
        }
    }
}

/*
 * Builds a "Booking" PUT request for "NotifyUserPickedUpStatus" that passes the booking's own
 * identifier string as third base argument and keeps the whole request data as RequestObject.
 */
using NordeRo.GlobalBooker.RequestData;
using NordeRo.GlobalBooker.Models;
using System.Net.Http;

namespace NordeRo.GlobalBooker.Networking.Booking
{
    public class NotifyUserPickedUpStatusRequest : WebAPIRequest
    {
        /// <summary>
        /// The null-conditional chain yields null for the third argument when requestData or its
        /// Identifier is null, instead of throwing.
        /// </summary>
        public NotifyUserPickedUpStatusRequest(RequestType requestType, NotifyUserPickedUpStatusRequestData requestData) : base(requestType, "Booking", requestData?.Identifier?.Identifier, HttpMethod.Put, "NotifyUserPickedUpStatus")
        {
            RequestObject = requestData;
        }
    }
}

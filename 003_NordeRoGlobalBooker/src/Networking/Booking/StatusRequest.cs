/*
 * Sends a "Booking" PUT request for "Status" where the string argument is passed straight as the
 * third base argument; RequestObject is never set.
 */
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.Booking
{
	public class StatusRequest : WebAPIRequest
    {
        public StatusRequest(RequestType requestType, string requestData) : base(requestType, "Booking", requestData, System.Net.Http.HttpMethod.Put, "Status")
        {
        }
    }
}

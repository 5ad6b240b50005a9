/*
 * Builds a "Booking" POST request for "GetPlaceByID" whose RequestType is fixed to HostHome, so
 * callers cannot choose it; GetPlaceByIDRequestData becomes RequestObject.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.Booking
{
    public class GetPlaceByIDRequest : WebAPIRequest
    {
        public GetPlaceByIDRequest(GetPlaceByIDRequestData requestData) : base(RequestType.HostHome, "Booking", null, HttpMethod.Post, "GetPlaceByID")
        {
            RequestObject = requestData;
        }
    }
}

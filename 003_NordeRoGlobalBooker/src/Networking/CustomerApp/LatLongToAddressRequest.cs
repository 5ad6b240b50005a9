/*
 * Describes a POST to "CustomerApp"/"LatLongToAddress", storing the supplied
 * LatLongToAddressRequestData in RequestObject after the base constructor has set up the call.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.CustomerApp
{
    public class LatLongToAddressRequest : WebAPIRequest
    {
        public LatLongToAddressRequest(RequestType requestType, LatLongToAddressRequestData requestData) : base(requestType, "CustomerApp", null, HttpMethod.Post, "LatLongToAddress")
        {
            this.RequestObject = requestData;
        }
    }
}

/*
 * Describes a POST to "CustomerApp"/"LatLongForAddress", storing the supplied
 * LatLongForAddressRequestData in RequestObject after the base constructor has set up the call.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.CustomerApp
{
    public class LatLongForAddressRequest : WebAPIRequest
    {
        public LatLongForAddressRequest(RequestType requestType, LatLongForAddressRequestData requestData) : base(requestType, "CustomerApp", null, HttpMethod.Post, "LatLongForAddress") 
        {
            this.RequestObject = requestData;
        }
    }
}

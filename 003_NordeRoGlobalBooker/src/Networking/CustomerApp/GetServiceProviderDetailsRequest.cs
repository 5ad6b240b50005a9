/*
 * Describes a POST to "CustomerApp"/"GetServiceProviderDetails", storing the supplied
 * GetServiceProviderDetailsRequestData in RequestObject after the base constructor has set up the
 * call.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.CustomerApp
{
    public class GetServiceProviderDetailsRequest : WebAPIRequest
    {
        public GetServiceProviderDetailsRequest(RequestType requestType, GetServiceProviderDetailsRequestData requestData) : base(requestType, "CustomerApp", null, HttpMethod.Post, "GetServiceProviderDetails")
        {
            this.RequestObject = requestData;
        }
    }
}

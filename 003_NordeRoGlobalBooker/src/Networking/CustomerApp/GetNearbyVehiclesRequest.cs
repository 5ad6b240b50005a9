/*
 * Describes a POST to "CustomerApp"/"GetNearbyVehicles". The GetNearbyVehiclesRequestData passed
 * in is stored unchanged in RequestObject once the base constructor has finished.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.CustomerApp
{
    public class GetNearbyVehiclesRequest : WebAPIRequest
    {
        public GetNearbyVehiclesRequest(RequestType requestType, GetNearbyVehiclesRequestData requestData) : base(requestType, "CustomerApp", null, HttpMethod.Post, "GetNearbyVehicles")
        {
            this.RequestObject = requestData;
        }
    }
}

/*
 * Describes a POST to "Customer"/"GetDetails" that takes only the request type and sets no request
 * object.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Networking.Customer
{
    public class GetDetailsRequest : WebAPIRequest
    {
        public GetDetailsRequest(RequestType requestType) : base (requestType, "Customer", null, HttpMethod.Post, "GetDetails")
        {
        }
    }
}

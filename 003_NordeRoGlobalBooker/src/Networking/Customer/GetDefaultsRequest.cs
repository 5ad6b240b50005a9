/*
 * Describes a POST to "Customer"/"GetDefaults" that takes only the request type and sets no
 * request object.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
namespace NordeRo.GlobalBooker.Networking.Customer
{
    public class GetDefaultsRequest : WebAPIRequest
    {
        public GetDefaultsRequest(RequestType requestType) : base(requestType, "Customer", null, HttpMethod.Post, "GetDefaults") 
        {
        }
    }
}

/*
 * Describes a POST to "CreditCard"/"Get" that takes only the request type and sets no request
 * object.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Networking.CreditCard
{
    public class GetRequest : WebAPIRequest
    {
        public GetRequest(RequestType requestType) : base(requestType, "CreditCard", null, HttpMethod.Post, "Get")
        {
            
        }
    }
}

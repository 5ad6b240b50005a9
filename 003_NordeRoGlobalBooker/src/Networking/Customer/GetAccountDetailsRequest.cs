/*
 * Describes a POST to "Customer"/"GetAccountDetails" that needs only the request type; the
 * constructor body is empty and sets no request object.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Networking.Customer
{
    public class GetAccountDetailsRequest : WebAPIRequest
    {
        public GetAccountDetailsRequest(RequestType requestType) : base(requestType, "Customer", null, HttpMethod.Post, "GetAccountDetails")
        {
            
        }
    }
}

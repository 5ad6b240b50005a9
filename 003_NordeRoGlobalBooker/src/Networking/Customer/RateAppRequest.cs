/*
 * Describes a POST to "Customer"/"RateApp", keeping the given CreateAppRatingRequestData in
 * RequestObject; a null argument is stored as given.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.Customer
{
    public class RateAppRequest : WebAPIRequest
    {
        public RateAppRequest(RequestType requestType, CreateAppRatingRequestData requestData) : base(requestType, "Customer", null, HttpMethod.Post, "RateApp")
        {
            this.RequestObject = requestData;
        }
    }
}

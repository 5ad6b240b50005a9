/*
 * Describes a POST to "Customer"/"GetFavourites", storing the supplied GetFavouritesRequestData in
 * RequestObject after the base constructor has set up the call.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;
namespace NordeRo.GlobalBooker.Networking.Customer
{
    public class GetFavouritesRequest : WebAPIRequest
    {
        public GetFavouritesRequest(RequestType requestType, GetFavouritesRequestData requestData) : base(requestType, "Customer", null, HttpMethod.Post, "GetFavourites")
        {
            this.RequestObject = requestData;
        }
    }
}

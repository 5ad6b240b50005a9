/*
 * Describes a POST to "Customer"/"AddFavourite". The favourite data passed in is stored unchanged
 * in RequestObject once the base constructor has finished.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.Customer
{
    public class AddFavouriteRequest : WebAPIRequest
    {
        public AddFavouriteRequest(RequestType requestType, AddFavouriteRequestData requestData) : base(requestType, "Customer", null, HttpMethod.Post, "AddFavourite") 
        { 
            this.RequestObject = requestData; 
        }
    }
}

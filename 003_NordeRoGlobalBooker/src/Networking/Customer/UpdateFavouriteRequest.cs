/*
 * Describes a POST to "Customer"/"UpdateFavourite", storing the supplied
 * UpdateFavouriteRequestData in RequestObject after the base constructor has set up the call.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.Customer
{
    public class UpdateFavouriteRequest : WebAPIRequest
    {
        public UpdateFavouriteRequest(RequestType requestType, UpdateFavouriteRequestData requestData) : base(requestType, "Customer", null, HttpMethod.Post, "UpdateFavourite")
        {
            this.RequestObject = requestData;
        }
    }
}

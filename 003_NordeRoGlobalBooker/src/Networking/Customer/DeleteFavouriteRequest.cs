/*
 * Describes a POST to "Customer"/"DeleteFavourite", storing the supplied
 * DeleteFavouriteRequestData in RequestObject after the base constructor has set up the call.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.Customer
{
    public class DeleteFavouriteRequest : WebAPIRequest
    {
        public DeleteFavouriteRequest(RequestType requestType, DeleteFavouriteRequestData requestData) : base(requestType, "Customer", null, HttpMethod.Post, "DeleteFavourite")
        {
            this.RequestObject = requestData;
        }
    }
}

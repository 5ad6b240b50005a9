/*
 * Describes a POST to "Customer"/"DeleteProfile", storing the supplied DeleteProfileRequestData in
 * RequestObject after the base constructor has set up the call.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.Customer
{
    public class DeleteProfileRequest : WebAPIRequest
    {
        public DeleteProfileRequest(RequestType requestType, DeleteProfileRequestData requestData) : base(requestType, "Customer", null, HttpMethod.Post, "DeleteProfile")
        { 
            this.RequestObject = requestData;
        }
    }
}

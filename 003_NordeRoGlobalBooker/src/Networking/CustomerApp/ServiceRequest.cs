/*
 * Describes a POST to "CustomerApp"/"ServiceRequest". The parameter is declared nullable, so
 * callers may pass null, and RequestObject then holds null.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;
using NordeRo.GlobalBooker.ResponseData;

namespace NordeRo.GlobalBooker.Networking.CustomerApp
{
    public class ServiceRequest : WebAPIRequest
    {
        public ServiceRequest(RequestType requestType, ServiceRequestData? requestData) : base(requestType, "CustomerApp", null, HttpMethod.Post, "ServiceRequest")
        {
            this.RequestObject = requestData;
        }
    }
}

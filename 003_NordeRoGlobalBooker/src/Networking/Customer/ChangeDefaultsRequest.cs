/*
 * Describes a POST to "Customer"/"ChangeDefaults", storing the supplied
 * ChangeCustomerDefaultsRequestData in RequestObject after the base constructor has set up the
 * call.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.Customer
{
    public class ChangeDefaultsRequest : WebAPIRequest
    {
        public ChangeDefaultsRequest(RequestType requestType, ChangeCustomerDefaultsRequestData requestData) : base(requestType, "Customer", null, HttpMethod.Post, "ChangeDefaults")
        {
            this.RequestObject = requestData;
        }
    }
}

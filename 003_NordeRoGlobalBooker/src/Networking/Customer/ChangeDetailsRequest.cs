/*
 * Describes a POST to "Customer"/"ChangeDetails", storing the supplied
 * ChangeCustomerDetailsRequestData in RequestObject after the base constructor has set up the
 * call.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.Customer
{
    public class ChangeDetailsRequest : WebAPIRequest
    {
        public ChangeDetailsRequest(RequestType requestType, ChangeCustomerDetailsRequestData requestData) : base(requestType, "Customer", null, HttpMethod.Post, "ChangeDetails")
        {
            this.RequestObject = requestData;
        }
    }
}

/*
 * Describes a POST to "Customer"/"ChangeAccountDetails", keeping the given
 * ChangeAccountDetailsRequestData in RequestObject; the second base constructor argument is passed
 * as null.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.Customer
{
    public class ChangeAccountDetailsRequest : WebAPIRequest
    {
        public ChangeAccountDetailsRequest(RequestType requestType, ChangeAccountDetailsRequestData requestData) : base (requestType, "Customer", null, HttpMethod.Post, "ChangeAccountDetails")
        {
            this.RequestObject = requestData;
        }
    }
}

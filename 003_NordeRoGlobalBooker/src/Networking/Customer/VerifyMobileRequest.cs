/*
 * Describes a POST to "Customer"/"VerifyMobile", keeping the given VerifyMobileRequestData in
 * RequestObject; a null argument is stored as given.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.Customer
{
    public class VerifyMobileRequest : WebAPIRequest
    {
        public VerifyMobileRequest(RequestType requestType, VerifyMobileRequestData requestData) : base(requestType, "Customer", null, HttpMethod.Post, "VerifyMobile")
        {
            this.RequestObject = requestData;
        }
    }
}

/*
 * Describes a POST to the "Customer" group's "AcceptTermsAndConditions" action, storing the
 * supplied AcceptTAndCRequestData in RequestObject without any checks on it.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.Customer
{
    public class AcceptTermsAndConditionsRequest : WebAPIRequest
    {
        public AcceptTermsAndConditionsRequest(RequestType requestType, AcceptTAndCRequestData requestData) : base(requestType, "Customer", null, HttpMethod.Post, "AcceptTermsAndConditions")
        {
            this.RequestObject = requestData;
        }
    }
}

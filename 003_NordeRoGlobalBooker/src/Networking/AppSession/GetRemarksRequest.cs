/*
 * Builds an "AppSession" POST request for "GetRemarks", keeping the RemarksRequestData argument as
 * RequestObject and passing null as the third base argument.
 */
using NordeRo.GlobalBooker.RequestData;
using NordeRo.GlobalBooker.Models;
using System.Net.Http;

namespace NordeRo.GlobalBooker.Networking.AppSession
{
    public class GetRemarksRequest : WebAPIRequest
    {
        public GetRemarksRequest(RequestType requestType, RemarksRequestData requestData) : base(requestType, "AppSession", null, HttpMethod.Post, "GetRemarks")
        {
            RequestObject = requestData;
        }
    }
}

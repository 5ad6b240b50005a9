/*
 * Creates an "AppSession" POST request for "GetHostConfiguration", with a null third base argument
 * and the supplied GetHostConfigurationRequestData stored as RequestObject.
 */
using NordeRo.GlobalBooker.RequestData;
using NordeRo.GlobalBooker.Models;
using System.Net.Http;

namespace NordeRo.GlobalBooker.Networking.AppSession
{
    public class GetHostConfigurationRequest : WebAPIRequest
    {
        public GetHostConfigurationRequest(RequestType requestType, GetHostConfigurationRequestData requestData) : base(requestType, "AppSession", null, HttpMethod.Post, "GetHostConfiguration")
        {
            RequestObject = requestData;
        }
    }
}

/*
 * Wraps OpenAuthLoginRequestData as RequestObject on an "AppSession" request named
 * "OpenAuthLogin", sent with HTTP POST and null as the third base argument.
 */
using NordeRo.GlobalBooker.RequestData;
using NordeRo.GlobalBooker.Models;
using System.Net.Http;

namespace NordeRo.GlobalBooker.Networking.AppSession
{
    public class OpenAuthLoginRequest : WebAPIRequest
    {
        public OpenAuthLoginRequest(RequestType requestType, OpenAuthLoginRequestData requestData) : base(requestType, "AppSession", null, HttpMethod.Post, "OpenAuthLogin")
        {
            RequestObject = requestData;
        }
    }
}

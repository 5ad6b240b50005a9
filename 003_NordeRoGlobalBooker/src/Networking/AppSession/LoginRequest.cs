/*
 * Creates an "AppSession" POST request for the "Login" action, null as third base argument,
 * carrying the LoginRequestData argument as RequestObject.
 */
using NordeRo.GlobalBooker.RequestData;
using NordeRo.GlobalBooker.Models;
using System.Net.Http;

namespace NordeRo.GlobalBooker.Networking.AppSession
{
    public class LoginRequest : WebAPIRequest
    {
        public LoginRequest(RequestType requestType, LoginRequestData requestData) : base(requestType, "AppSession", null, HttpMethod.Post, "Login")
        {
            RequestObject = requestData;
        }
    }
}

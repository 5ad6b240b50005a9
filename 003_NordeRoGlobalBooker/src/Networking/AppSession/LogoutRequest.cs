/*
 * Builds an "AppSession" POST request for "Logout"; it takes only a RequestType and never sets
 * RequestObject.
 */
using NordeRo.GlobalBooker.Models;
using System.Net.Http;

namespace NordeRo.GlobalBooker.Networking.AppSession
{
    public class LogoutRequest : WebAPIRequest
    {
        public LogoutRequest(RequestType requestType) : base(requestType, "AppSession", null, HttpMethod.Post, "Logout")
        {
        }
    }
}

/*
 * Puts ShareAppSettingsRequestData into RequestObject on an "AppSession" request named
 * "GetShareAppDetails", sent by HTTP POST with null as the third base argument.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.AppSession
{
    public class GetShareAppDetailsRequest : WebAPIRequest
    {
        public GetShareAppDetailsRequest(RequestType requestType, ShareAppSettingsRequestData requestData) : base(requestType, "AppSession", null, HttpMethod.Post, "GetShareAppDetails")
        {
            RequestObject = requestData;
        }
    }

}

/*
 * Describes a POST to "CustomerApp" whose action name is "HostRequest", storing the supplied
 * HostRequestData in RequestObject.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.CustomerApp
{
    public class HostRequest : WebAPIRequest
    {
        public HostRequest(RequestType requestType, HostRequestData requestData) : base(requestType, "CustomerApp", null, HttpMethod.Post, "HostRequest")
        {
            this.RequestObject = requestData;
        }
    }
}

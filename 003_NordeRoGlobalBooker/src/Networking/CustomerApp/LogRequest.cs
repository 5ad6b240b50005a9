/*
 * Describes a POST to "CustomerApp" with action "Log", storing the supplied LogRequestData in
 * RequestObject without checks.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.CustomerApp
{
    public class LogRequest : WebAPIRequest
    {
        public LogRequest(RequestType requestType, LogRequestData requestData) : base(requestType, "CustomerApp", null, HttpMethod.Post, "Log") 
        {
            this.RequestObject = requestData;
        }
    }
}

/*
 * Describes a POST to "CustomerApp"/"AppConfiguration", storing the supplied
 * ConfigurationRequestData in RequestObject after the base constructor has set up the call.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.CustomerApp
{
    public class AppConfigurationRequest : WebAPIRequest
    {
        public AppConfigurationRequest(RequestType requestType, ConfigurationRequestData requestData) : base(requestType, "CustomerApp", null, HttpMethod.Post, "AppConfiguration")
        {
            this.RequestObject = requestData;
        }
    }
}

using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.CustomerApp
{
    /// <summary>
    /// Unpacks the app configuration into a header and configuration data.
    /// </summary>
    public class AppConfigurationResponse : WebAPIResponse
    {
        public AppConfigurationResponse(string responseJson) : base(responseJson)
        {
            // A JSON body of "null" gives a null result, so reading Data below throws.
            var appResponse = JsonConvert.DeserializeObject<AppResponse<ConfigurationResponseData>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

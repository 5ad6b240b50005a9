/*
 * After the base constructor receives the raw string, the JSON is parsed as
 * AppResponse<GetHostConfigurationResponseData>; its Data becomes Response and its header becomes
 * Header.
 */
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.Models;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.AppSession
{
    public class GetHostConfigurationResponse : WebAPIResponse
    {
        public GetHostConfigurationResponse(string responseJson) : base(responseJson)
        {
            var appResponse = JsonConvert.DeserializeObject<AppResponse<GetHostConfigurationResponseData>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

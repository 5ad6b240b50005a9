/*
 * Gives the raw JSON to the base constructor, then reads it with Newtonsoft.Json as
 * AppResponse<ConfigurePushNotificationsResponseData>, storing the parsed Data in Response and the
 * parsed header in Header.
 */
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.Models;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.AppSession
{
    public class ConfigurePushNotificationsResponse : WebAPIResponse
    {
        public ConfigurePushNotificationsResponse(string responseJson) : base(responseJson)
        {
            var appResponse = JsonConvert.DeserializeObject<AppResponse<ConfigurePushNotificationsResponseData>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

/*
 * Parses the reply as AppResponse<LogoutResponseData> once the base constructor has the raw
 * string, and copies the parsed Data into Response and the header into Header.
 */
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.Models;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.AppSession
{
    public class LogoutResponse : WebAPIResponse
    {
        public LogoutResponse(string responseJson) : base(responseJson)
        {
            var appResponse = JsonConvert.DeserializeObject<AppResponse<LogoutResponseData>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

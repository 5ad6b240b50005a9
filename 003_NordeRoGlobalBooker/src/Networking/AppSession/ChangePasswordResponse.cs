/*
 * Deserializes the reply as AppResponse<ChangePasswordResponseData> once the base constructor has
 * the raw string; Response then holds the parsed Data and Header the parsed header.
 */
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.Models;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.AppSession
{
    public class ChangePasswordResponse : WebAPIResponse
    {
        public ChangePasswordResponse(string responseJson) : base(responseJson)
        {
            var appResponse = JsonConvert.DeserializeObject<AppResponse<ChangePasswordResponseData>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

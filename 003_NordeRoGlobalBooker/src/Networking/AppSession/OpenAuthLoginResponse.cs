/*
 * Hands the reply to the base constructor, then uses Newtonsoft.Json to read it as
 * AppResponse<OpenAuthLoginResponseData>, exposing the parsed Data as Response and the header as
 * Header.
 */
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.Models;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.AppSession
{
    public class OpenAuthLoginResponse : WebAPIResponse
    {
        public OpenAuthLoginResponse(string responseJson) : base(responseJson)
        {
            var appResponse = JsonConvert.DeserializeObject<AppResponse<OpenAuthLoginResponseData>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

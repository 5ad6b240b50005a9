/*
 * Gives the raw JSON to the base constructor, deserializes it as AppResponse<LoginResponseData>,
 * then stores the parsed Data in Response and the parsed header in Header.
 */
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.Models;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.AppSession
{
    public class LoginResponse : WebAPIResponse
    {
        public LoginResponse(string responseJson) : base(responseJson)
        {
            var appResponse = JsonConvert.DeserializeObject<AppResponse<LoginResponseData>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

/*
 * Reads the reply, after the base constructor has it, as AppResponse<ShareAppSettings>; the
 * payload here is ShareAppSettings itself, stored in Response, with the parsed header in Header.
 */
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.Models;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.AppSession
{
    public class GetShareAppDetailsResponse : WebAPIResponse
    {
        public GetShareAppDetailsResponse(string responseJson) : base(responseJson)
        {
            var appResponse = JsonConvert.DeserializeObject<AppResponse<ShareAppSettings>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

/*
 * Hands the reply JSON to the base constructor, then deserializes it as
 * AppResponse<GetAccountRequiredDetailsResponseData> and exposes the parsed Data as Response and
 * the parsed Header as Header.
 */
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.Models;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.Account
{
    public class GetRequiredDetailsResponse : WebAPIResponse
    {
        public GetRequiredDetailsResponse(string responseJson) : base(responseJson)
        {

            var appResponse = JsonConvert.DeserializeObject<AppResponse<GetAccountRequiredDetailsResponseData>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;

        }
    }
}

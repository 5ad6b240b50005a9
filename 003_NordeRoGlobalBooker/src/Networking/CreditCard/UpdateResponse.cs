/*
 * Parses the reply as AppResponse<UpdateCreditCardResponseData> after the base constructor gets
 * the raw JSON; the parsed Data becomes Response and the parsed header becomes Header.
 */
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.Models;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.CreditCard
{
    public class UpdateResponse : WebAPIResponse
    {
        public UpdateResponse(string responseJson) : base(responseJson)
        {

            var appResponse = JsonConvert.DeserializeObject<AppResponse<UpdateCreditCardResponseData>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;

        }
    }
}

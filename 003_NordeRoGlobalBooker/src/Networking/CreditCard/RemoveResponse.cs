/*
 * Gives the raw reply to the base constructor, reads it as
 * AppResponse<RemoveCreditCardResponseData> via Newtonsoft.Json, and stores the parsed Data and
 * Header on this object.
 */
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.Models;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.CreditCard
{
    public class RemoveResponse : WebAPIResponse
    {
        public RemoveResponse(string responseJson) : base(responseJson)
        {

            var appResponse = JsonConvert.DeserializeObject<AppResponse<RemoveCreditCardResponseData>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;

        }
    }
}

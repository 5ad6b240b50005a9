/*
 * Turns the JSON reply to a promo code check into a typed response carrying the envelope's data
 * and header.
 */
using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.PromotionCode
{
    public class VerifyPromoCodeResponse: WebAPIResponse
    {
        public VerifyPromoCodeResponse(string responseJson): base(responseJson)
        {
            // The body parses the same string again, after the base constructor has received it.
            var response = JsonConvert.DeserializeObject<AppResponse<VerifyPromoCodeResponseData>>(responseJson);

            Response = response.Data;
            Header = response.Header;
        }
    }
}

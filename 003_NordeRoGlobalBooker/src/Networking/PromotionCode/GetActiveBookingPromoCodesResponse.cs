/*
 * Parses the JSON reply listing active booking promo codes into a typed response, keeping both its
 * data and its header.
 */
using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.PromotionCode
{
    public class GetActiveBookingPromoCodesResponse: WebAPIResponse
    {
        public GetActiveBookingPromoCodesResponse(string responseJson): base(responseJson)
        {
            // The base constructor has already received this same string before the body parses
            // it.
            var response = JsonConvert.DeserializeObject<AppResponse<GetActiveBookingPromoCodesResponseData>>(responseJson);

            Response = response.Data;
            Header = response.Header;
        }
    }
}

/*
 * Reads the JSON reply for promotion campaign details into a typed response that exposes the
 * envelope's data and header.
 */
using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.PromotionCode
{
    public class GetPromotionCampaignDetailsResponse: WebAPIResponse
    {
        public GetPromotionCampaignDetailsResponse(string responseJson): base(responseJson)
        {
            var response = JsonConvert.DeserializeObject<AppResponse<GetPromotionCampaignDetailsResponseData>>(responseJson);

            // The envelope's Data becomes Response; its Header is kept next to it.
            Response = response.Data;
            Header = response.Header;
        }
    }
}

using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// The promotion campaign for the asked area, with its data stamp.
    /// </summary>
    public class GetPromotionCampaignDetailsResponseData
    {
        public DataStampedResponse<PromotionCampaignDetails> PromotionCampaign { get; set; }
    }
}

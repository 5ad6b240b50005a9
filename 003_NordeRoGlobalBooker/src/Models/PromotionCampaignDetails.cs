namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// The promotion advert of an area: whether it is shown and the page it opens.
    /// </summary>
    public class PromotionCampaignDetails
    {
        public bool PromotionAdsEnabled { get; set; }

        public string PromotionCampaignURL { get; set; }
    }
}

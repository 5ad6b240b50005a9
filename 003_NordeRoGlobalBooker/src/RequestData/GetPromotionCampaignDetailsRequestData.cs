using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// Asks for the promotion campaign running where GEOLocation lies; DataStamp is the stamp of
    /// the campaign details already held for that area.
    /// </summary>
    public class GetPromotionCampaignDetailsRequestData : DataStampedRequest
    {
        public GEOLocation GEOLocation { get; set; }
    }
}

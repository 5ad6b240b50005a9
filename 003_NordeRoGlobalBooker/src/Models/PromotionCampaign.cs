using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;
using Realms;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// The promotion adverts of the home and the roaming area, kept in the customer realm as JSON
    /// with their stamps.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class PromotionCampaign : RealmObject
    {
        [Preserve]
        public PromotionCampaign()
        {
        }

        public PromotionCampaign(DataStampedResponse<PromotionCampaignDetails> details, bool isHome)
        {
            Set(details, isHome);
        }

        public string HomeDetailsJson { get; set; }

        public string HomeDataStamp { get; set; }

        public string RoamingDetailsJson { get; set; }

        public string RoamingDataStamp { get; set; }

        [Ignored]
        public PromotionCampaignDetails HomeDetails => JsonConvert.DeserializeObject<PromotionCampaignDetails>(HomeDetailsJson ?? "null");

        [Ignored]
        public PromotionCampaignDetails RoamingDetails => JsonConvert.DeserializeObject<PromotionCampaignDetails>(RoamingDetailsJson ?? "null");

        /// <summary>
        /// Takes the details of one area, in a write transaction of its own, when the server
        /// reports them out of sync.
        /// </summary>
        public void Update(DataStampedResponse<PromotionCampaignDetails> details, Realm realm, bool isHome)
        {
            if (details?.InSync == DataStampedResponse<PromotionCampaignDetails>.InSyncCode.No)
            {
                realm.Write(() => Set(details, isHome));
            }
        }

        private void Set(DataStampedResponse<PromotionCampaignDetails> details, bool isHome)
        {
            if (isHome)
            {
                HomeDetailsJson = JsonConvert.SerializeObject(details?.Data);
                HomeDataStamp = details?.DataStamp;
            }
            else
            {
                RoamingDetailsJson = JsonConvert.SerializeObject(details?.Data);
                RoamingDataStamp = details?.DataStamp;
            }
        }
    }
}

using System.Collections.Generic;
using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;
using Realms;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// The promotions currently offered, kept in the customer realm as JSON with their stamp.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class ActiveBookingPromoCodes : RealmObject
    {
        [Preserve]
        public ActiveBookingPromoCodes()
        {
        }

        public ActiveBookingPromoCodes(DataStampedResponse<List<CurrentPromoCode>> promoCodes)
        {
            CurrentPromotionsJson = JsonConvert.SerializeObject(promoCodes?.Data);
            CurrentPromotionsDataStamp = promoCodes?.DataStamp;
        }

        public string CurrentPromotionsJson { get; set; }

        public string CurrentPromotionsDataStamp { get; set; }

        /// <summary>
        /// A new list on every read; an empty list when nothing is stored.
        /// </summary>
        [Ignored]
        public List<CurrentPromoCode> CurrentPromotions => JsonConvert.DeserializeObject<List<CurrentPromoCode>>(CurrentPromotionsJson ?? "null") ?? new List<CurrentPromoCode>();

        /// <summary>
        /// Takes the list, in a write transaction of its own, when the server reports it out of
        /// sync.
        /// </summary>
        public void Update(DataStampedResponse<List<CurrentPromoCode>> promoCodes, Realm realm)
        {
            if (promoCodes?.InSync == DataStampedResponse<List<CurrentPromoCode>>.InSyncCode.No)
            {
                realm.Write(() =>
                {
                    CurrentPromotionsJson = JsonConvert.SerializeObject(promoCodes.Data);
                    CurrentPromotionsDataStamp = promoCodes.DataStamp;
                });
            }
        }
    }
}

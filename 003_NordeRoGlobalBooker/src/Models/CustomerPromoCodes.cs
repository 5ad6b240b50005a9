using System.Collections.Generic;
using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;
using Realms;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// The customer's own promo codes, kept in the customer realm as JSON with their stamp.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class CustomerPromoCodes : RealmObject
    {
        [Preserve]
        public CustomerPromoCodes()
        {
        }

        public CustomerPromoCodes(DataStampedResponse<List<CustomerPromocode>> promoCodes)
        {
            CustomerPromocodesJson = JsonConvert.SerializeObject(promoCodes?.Data);
            CustomerPromocodesDataStamp = promoCodes?.DataStamp;
        }

        public string CustomerPromocodesJson { get; set; }

        public string CustomerPromocodesDataStamp { get; set; }

        /// <summary>
        /// A new list on every read; an empty list when nothing is stored.
        /// </summary>
        [Ignored]
        public List<CustomerPromocode> CustomerPromocodes => JsonConvert.DeserializeObject<List<CustomerPromocode>>(CustomerPromocodesJson ?? "null") ?? new List<CustomerPromocode>();

        /// <summary>
        /// Takes the list, in a write transaction of its own, when the server reports it out of
        /// sync.
        /// </summary>
        public void Update(DataStampedResponse<List<CustomerPromocode>> promoCodes, Realm realm)
        {
            if (promoCodes?.InSync == DataStampedResponse<List<CustomerPromocode>>.InSyncCode.No)
            {
                realm.Write(() =>
                {
                    CustomerPromocodesJson = JsonConvert.SerializeObject(promoCodes.Data);
                    CustomerPromocodesDataStamp = promoCodes.DataStamp;
                });
            }
        }
    }
}

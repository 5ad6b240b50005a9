using NordeRo.GlobalBooker.ResponseData;
using Realms;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// The customer's payback credit status text, kept in the customer realm with its stamp.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class PaybackCredit : RealmObject
    {
        [Preserve]
        public PaybackCredit()
        {
        }

        public PaybackCredit(DataStampedResponse<string> paybackCredit)
        {
            Description = paybackCredit?.Data;
            DataStamp = paybackCredit?.DataStamp;
        }

        public string Description { get; set; }

        public string DataStamp { get; set; }

        /// <summary>
        /// Takes the text, in a write transaction of its own, when the server reports it out of
        /// sync.
        /// </summary>
        public void Update(DataStampedResponse<string> paybackCredit, Realm realm)
        {
            if (paybackCredit?.InSync == DataStampedResponse<string>.InSyncCode.No)
            {
                realm.Write(() =>
                {
                    Description = paybackCredit.Data;
                    DataStamp = paybackCredit.DataStamp;
                });
            }
        }
    }
}

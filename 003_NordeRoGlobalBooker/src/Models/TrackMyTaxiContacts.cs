using System.Collections.Generic;
using NordeRo.GlobalBooker.ResponseData;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// The customer's tracker contacts with their stamp, kept in shared preferences as JSON.
    /// </summary>
    public class TrackMyTaxiContacts
    {
        public TrackMyTaxiContacts()
        {
        }

        public TrackMyTaxiContacts(DataStampedResponse<List<TrackMyTaxiData>> contacts)
        {
            Contacts = contacts?.Data;
            DataStamp = contacts?.DataStamp;
        }

        public List<TrackMyTaxiData> Contacts { get; set; }

        public string DataStamp { get; set; }

        /// <summary>
        /// Takes the list when the server reports it out of sync.
        /// </summary>
        public void Update(DataStampedResponse<List<TrackMyTaxiData>> contacts)
        {
            if (contacts?.InSync == DataStampedResponse<List<TrackMyTaxiData>>.InSyncCode.No)
            {
                Contacts = contacts.Data;
                DataStamp = contacts.DataStamp;
            }
        }
    }
}

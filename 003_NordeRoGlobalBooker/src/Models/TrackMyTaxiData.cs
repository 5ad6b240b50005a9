using System;
using Newtonsoft.Json;
using TGSLorririaHelpers;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// A tracker contact: a mobile number that may follow the customer's rides, protected by a
    /// PIN. UserName is filled locally from the phone's contacts.
    /// </summary>
    public class TrackMyTaxiData : ICloneable
    {
        public string ID { get; set; }

        public string Mobile { get; set; }

        public int PIN { get; set; }

        public string UserName { get; set; }

        /// <summary>
        /// The digits of the mobile number.
        /// </summary>
        [JsonIgnore]
        public string MatchingPhoneNumber => ValidationHelper.GetNumbersOnly(Mobile);

        /// <summary>
        /// The digits without leading zeros, compared with Contact.MatchingPhoneNumberEx.
        /// </summary>
        [JsonIgnore]
        public string MatchingPhoneNumberEx => MatchingPhoneNumber.TrimStart('0');

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}

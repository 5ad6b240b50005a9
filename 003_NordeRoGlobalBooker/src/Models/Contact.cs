using System;
using TGSLorririaHelpers;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// A person from the phone's contacts with one phone number.
    /// </summary>
    public class Contact : ICloneable
    {
        public string Identifier { get; set; }

        public string Name { get; set; }

        public string PhoneNumber { get; set; }

        public bool IsSelected { get; set; }

        /// <summary>
        /// The digits of the phone number, for matching a typed number against it.
        /// </summary>
        public string MatchingPhoneNumber => ValidationHelper.GetNumbersOnly(PhoneNumber);

        /// <summary>
        /// The digits without leading zeros, so "07700 900" and "7700900" compare equal.
        /// </summary>
        public string MatchingPhoneNumberEx => MatchingPhoneNumber.TrimStart('0');

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}

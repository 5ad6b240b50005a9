using System;
using System.Globalization;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// A card the customer registered with a payment gateway, known by the gateway's token.
    /// The masked number and expiry arrive from the server as shown; nothing in the app encrypts
    /// them.
    /// </summary>
    public class CreditCardRegistration : ICloneable
    {
        public string Identifier { get; set; }

        public string CardName { get; set; }

        public bool IsDefault { get; set; }

        public string ProviderIdentifier { get; set; }

        public string ProviderGlobalIdentifier { get; set; }

        public string MaskedCardNumber { get; set; }

        public string ExpiryMonth { get; set; }

        public string ExpiryYear { get; set; }

        [JsonIgnore]
        public string DecryptedMaskedCardNumber => MaskedCardNumber;

        [JsonIgnore]
        public string DecryptedExpiryMonth => ExpiryMonth;

        [JsonIgnore]
        public string DecryptedExpiryYear => ExpiryYear;

        /// <summary>
        /// True until the end of the expiry month; a two-digit year counts from 2000. A card
        /// without a readable expiry is not valid.
        /// </summary>
        [JsonIgnore]
        public bool IsValidExpiry
        {
            get
            {
                if (!int.TryParse(ExpiryMonth, NumberStyles.Integer, CultureInfo.InvariantCulture, out var month) ||
                    !int.TryParse(ExpiryYear, NumberStyles.Integer, CultureInfo.InvariantCulture, out var year))
                {
                    return false;
                }
                year = year < 100 ? year + 2000 : year;
                var now = DateTime.Now;
                return year > now.Year || (year == now.Year && month >= now.Month);
            }
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}

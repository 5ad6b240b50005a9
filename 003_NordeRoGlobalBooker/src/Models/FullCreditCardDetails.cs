/*
 * A plain serializable container for a payment card's number, expiry, cardholder name and security
 * code, all kept as strings.
 */
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Models
{
    [System.Serializable]
    public class FullCreditCardDetails
    {
        public string PAN { get; set; }
        public string ExpiryMonth { get; set; }
        public string ExpiryYear { get; set; }
        public string NameOnCard { get; set; }
        public string CVV2 { get; set; }
    }
}

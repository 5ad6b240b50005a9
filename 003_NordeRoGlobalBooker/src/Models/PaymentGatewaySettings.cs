using System;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// A card payment gateway of a service area. Cards belong to a gateway by its Identifier, or
    /// by the GlobalIdentifier shared by gateways of the same provider.
    /// </summary>
    public class PaymentGatewaySettings : ICloneable
    {
        public string Identifier { get; set; }

        public string GlobalIdentifier { get; set; }

        public bool IsActive { get; set; }

        /// <summary>
        /// Where and as whom the app reaches the gateway to tokenise a card.
        /// </summary>
        public string URL { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public string MerchantNumber { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}

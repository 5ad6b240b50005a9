using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// Registers a card already tokenised at the payment gateway. Token is the gateway's token
    /// for the card; AVSAddress is the billing address for the address check, when one was
    /// asked for.
    /// </summary>
    public class AddRegisteredCreditCardRequestData
    {
        public CreditCardRegistration Card { get; set; }

        public string Token { get; set; }

        public AVSAddressDetails AVSAddress { get; set; }
    }
}

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// The card a hailed taxi is paid with, and the fingerprint of the paying device.
    /// </summary>
    public class RidePayAccount
    {
        public RidePayAccount(CreditCardRegistration card)
        {
            Card = card?.Clone() as CreditCardRegistration;
        }

        public CreditCardRegistration Card { get; }

        public string DeviceFingerprintID { get; set; }
    }
}

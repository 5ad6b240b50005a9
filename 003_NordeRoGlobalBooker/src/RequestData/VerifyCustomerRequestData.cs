using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// The verification code the customer typed, for the registration with this email, sent with
    /// the device it was typed on.
    /// </summary>
    public class VerifyCustomerRequestData
    {
        public string Email { get; set; }

        public VerificationType Type { get; set; }

        public string EnteredVerificationText { get; set; }

        public DeviceIdentifier Device { get; set; }
    }
}

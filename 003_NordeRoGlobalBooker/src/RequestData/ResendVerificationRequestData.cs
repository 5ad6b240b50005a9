using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// Asks for the verification code to be sent again to the customer with this email.
    /// </summary>
    public class ResendVerificationRequestData
    {
        public string Email { get; set; }

        public VerificationType Type { get; set; }
    }
}

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// The mobile number to send a verification code to by SMS.
    /// </summary>
    public class VerifyMobileRequestData
    {
        public string Mobile { get; set; }
    }
}

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// The code the customer received by SMS for the mobile number being verified. The class
    /// name keeps the spelling its request class uses.
    /// </summary>
    public class ConfirmMobileVerficationCodeRequest
    {
        public string Mobile { get; set; }

        public string Code { get; set; }
    }
}

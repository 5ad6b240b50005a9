namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// The email of the account whose password was forgotten.
    /// </summary>
    public class SendForgottenPasswordEmailRequestData
    {
        public string Email { get; set; }
    }
}

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// The unverified registration to cancel, named by email and customer ID.
    /// </summary>
    public class CancelRegistrationRequestData
    {
        public string Email { get; set; }

        public string UserID { get; set; }
    }
}

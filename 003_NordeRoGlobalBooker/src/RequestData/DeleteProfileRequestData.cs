namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// The customer's password, checked before the profile is deleted.
    /// </summary>
    public class DeleteProfileRequestData
    {
        public string Password { get; set; }
    }
}

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// Password is the current password, checked before NewPassword replaces it; Username is the
    /// customer's email.
    /// </summary>
    public class ChangePasswordRequestData
    {
        public string Username { get; set; }

        public string Password { get; set; }

        public string NewPassword { get; set; }
    }
}

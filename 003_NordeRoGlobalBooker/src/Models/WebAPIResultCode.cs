namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Result of a web API call, read from the ErrorCode of the reply header; 0 is success.
    /// </summary>
    public enum WebAPIResultCode
    {
        Success = 0,
        UnknownError = 1,
        InvalidSessionToken = 2,
        InvalidOpenAuthUser = 3
    }
}

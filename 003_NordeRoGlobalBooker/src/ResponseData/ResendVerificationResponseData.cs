namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// Reply to resending a verification code; its presence in a successful reply means the code
    /// was sent.
    /// </summary>
    public class ResendVerificationResponseData
    {
    }
}

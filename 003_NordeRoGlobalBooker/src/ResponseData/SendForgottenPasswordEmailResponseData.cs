namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// Reply to a forgotten-password request, with a message for the user.
    /// </summary>
    public class SendForgottenPasswordEmailResponseData : MessageResponse
    {
    }
}

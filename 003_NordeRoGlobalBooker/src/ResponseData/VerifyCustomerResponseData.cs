namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// Reply to a verification code: the verified customer and a message for the user.
    /// </summary>
    public class VerifyCustomerResponseData : CustomerMessageResponse
    {
    }
}

namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// The registered cards after a change, in the same shape as the reply to adding one.
    /// </summary>
    public class UpdateCreditCardResponseData : AddRegisteredCreditCardResponseData
    {
    }
}

namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// The registered cards left after a removal, in the same shape as the reply to adding one.
    /// </summary>
    public class RemoveCreditCardResponseData : AddRegisteredCreditCardResponseData
    {
    }
}

namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// The customer's registered cards, in the same shape as the reply to adding one.
    /// </summary>
    public class GetCreditCardsResponseData : AddRegisteredCreditCardResponseData
    {
    }
}

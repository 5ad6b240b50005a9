namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// Reply for a valid promo code, with a message describing it.
    /// </summary>
    public class VerifyPromoCodeResponseData : MessageResponse
    {
    }
}

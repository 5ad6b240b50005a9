namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// The promo code to check.
    /// </summary>
    public class VerifyPromoCodeRequestData
    {
        public string PromoCode { get; set; }
    }
}

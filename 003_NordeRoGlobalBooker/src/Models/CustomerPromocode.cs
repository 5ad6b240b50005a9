namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// A promo code the customer holds, or one typed in free form.
    /// </summary>
    public class CustomerPromocode
    {
        public string Identifier { get; set; }

        public string PromotionCode { get; set; }

        public string Title { get; set; }

        public string SubTitleTitle { get; set; }
    }
}

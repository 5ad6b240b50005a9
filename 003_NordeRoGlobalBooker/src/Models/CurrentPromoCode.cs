namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// A promotion currently offered for bookings.
    /// </summary>
    public class CurrentPromoCode
    {
        public string Identifier { get; set; }

        public string Title { get; set; }

        public string SubTitleTitle { get; set; }
    }
}

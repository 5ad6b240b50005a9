namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Whether a booking carries a fixed-price quote or a bid.
    /// </summary>
    public enum BookingPriceType
    {
        None,
        Quote,
        Bid
    }
}

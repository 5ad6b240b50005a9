namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Booking options the configuration can offer on the home screen carousel.
    /// </summary>
    public enum BookingFeatureType
    {
        FareEstimate,
        Tips,
        CarType,
        Remarks,
        PaymentMethod,
        Bid,
        PreferredService,
        PromoCode
    }
}

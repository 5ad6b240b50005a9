namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// How a booking is paid; None is read as cash.
    /// </summary>
    public enum BookingPaymentMethod
    {
        None,
        Cash,
        Account,
        Card,
        Other
    }
}

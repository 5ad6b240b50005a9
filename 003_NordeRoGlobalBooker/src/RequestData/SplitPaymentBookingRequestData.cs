namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// The split-fare invitation token that names the booking.
    /// </summary>
    public class SplitPaymentBookingRequestData
    {
        public string Token { get; set; }
    }
}

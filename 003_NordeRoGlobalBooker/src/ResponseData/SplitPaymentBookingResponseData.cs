using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// The booking a split-fare invitation token belongs to.
    /// </summary>
    public class SplitPaymentBookingResponseData
    {
        public Booking Booking { get; set; }
    }
}

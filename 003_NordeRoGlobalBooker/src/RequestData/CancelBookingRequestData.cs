using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// The booking to cancel; its Identifier also goes in the path.
    /// </summary>
    public class CancelBookingRequestData
    {
        public BookingIdentifier Identifier { get; set; }
    }
}

using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// Reply to changing a live booking: a message and the booking's status after the change.
    /// </summary>
    public class UpdateBookingResponseData : MessageResponse
    {
        public BookingStatus BookingStatus { get; set; }
    }
}

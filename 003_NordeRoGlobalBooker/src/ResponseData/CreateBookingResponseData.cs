using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// The booking as created by the server, with a message to show first when there is one.
    /// </summary>
    public class CreateBookingResponseData : MessageResponse
    {
        public Booking Booking { get; set; }
    }
}

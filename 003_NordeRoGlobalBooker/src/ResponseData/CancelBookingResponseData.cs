using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// Cancel booking response.
    /// | Property       | Value               |
    /// |----------------|---------------------|
    /// | Header         | ResponseHeader      |
    /// | Data           |  [CancelBookingResponseData](#Response-Data_CancelBooking) |
    /// </summary>
    public class CancelBookingResponseData : MessageResponse
    {
        /// <summary>
        /// Status of the booking after the cancel request.
        /// </summary>
        public BookingStatus BookingStatus { get; set; }
    }
}

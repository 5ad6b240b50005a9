using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// A log line for the server; BookingIdentifier is null when the message concerns no booking.
    /// </summary>
    public class LogRequestData
    {
        public string BookingIdentifier { get; set; }

        public LogType LogType { get; set; }

        public string Message { get; set; }
    }
}

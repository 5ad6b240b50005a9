using System;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// The booking update in a push's data: new status, or the taxi's position and ETA, and the
    /// split payments.
    /// </summary>
    public class PushMessageDetails
    {
        public string BookingId { get; set; }

        public DispatchStatus BookingStatus { get; set; }

        public string BookingStatusLabel { get; set; }

        public string CarLabel { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public double? CarEtaInMinutes { get; set; }

        public DateTime LocalCarTime { get; set; }

        public SplitPayment[] Splits { get; set; }
    }
}

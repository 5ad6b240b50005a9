using System.Collections.Generic;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Live state of a booking as the server reports it: dispatch status, driver, vehicle and split
    /// payments. Held in memory with the booking, not stored.
    /// </summary>
    public class BookingStatus
    {
        /// <summary>
        /// The push status that carries no status change (vehicle position updates): no
        /// notification is shown for it.
        /// </summary>
        public static DispatchStatus ResetMessage => DispatchStatus.None;

        public BookingIdentifier Identifier { get; set; }

        public DispatchStatus Status { get; set; }

        public string StatusText { get; set; }

        public DispatchStatus DisplayStatus { get; set; }

        public string DisplayStatusText { get; set; }

        public Driver Driver { get; set; }

        public VehicleDetails Vehicle { get; set; }

        public bool IsSplitPayment { get; set; }

        public List<SplitPayment> SplitPayments { get; set; }

        public bool BookingOwner { get; set; }
    }
}

using System;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// Changes to a live booking: its tip, the remark for the driver, the requested time and the
    /// destination. Identifier also goes in the path.
    /// </summary>
    public class UpdateBookingRequestData
    {
        public BookingIdentifier Identifier { get; set; }

        public TipInfo Tip { get; set; }

        public NameIdentifierPair Remark { get; set; }

        public DateTime? RequestedDateUTC { get; set; }

        public BookingLocation Destination { get; set; }
    }
}

using System;
using System.Collections.Generic;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// The trip to price: its stops, fleet and car type, requested time (null for next
    /// available), payment method and tip.
    /// </summary>
    public class ServiceEstimateRequestData
    {
        public BookingLocation Pickup { get; set; }

        public BookingLocation Destination { get; set; }

        public List<BookingLocation> ExtraStops { get; set; }

        public NameIdentifierPair Fleet { get; set; }

        public NameIdentifierPair CarType { get; set; }

        public DateTime? RequestedDateUTC { get; set; }

        public BookingPaymentMethod PaymentMethod { get; set; }

        public TipInfo Tip { get; set; }
    }
}

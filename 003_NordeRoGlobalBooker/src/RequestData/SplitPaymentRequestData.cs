using System.Collections.Generic;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// Invites the people with these mobile numbers to share the fare of the booking; its
    /// Identifier also goes in the path.
    /// </summary>
    public class SplitPaymentRequestData
    {
        public BookingIdentifier Identifier { get; set; }

        public List<string> Mobiles { get; set; }
    }
}

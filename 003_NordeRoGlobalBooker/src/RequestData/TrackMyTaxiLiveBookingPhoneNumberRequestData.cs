using System.Collections.Generic;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// Mobile numbers allowed to follow the booking live, and the PIN that guards them.
    /// </summary>
    public class TrackMyTaxiLiveBookingPhoneNumberRequestData
    {
        public BookingIdentifier Identifier { get; set; }

        public List<string> Mobiles { get; set; }

        public string PIN { get; set; }
    }
}

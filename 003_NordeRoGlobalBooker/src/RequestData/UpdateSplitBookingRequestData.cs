using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// The invitee's answer (accepted or rejected) to the split-fare invitation with this token.
    /// </summary>
    public class UpdateSplitBookingRequestData
    {
        public BookingIdentifier Identifier { get; set; }

        public string Token { get; set; }

        public SplitPaymentRequestStatusType RequestStatus { get; set; }
    }
}

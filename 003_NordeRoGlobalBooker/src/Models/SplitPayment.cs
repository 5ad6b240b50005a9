namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// One rider invited to share the fare of a booking, with the answer and the amount
    /// authorised.
    /// </summary>
    public class SplitPayment
    {
        public string Token { get; set; }

        public string UserID { get; set; }

        public string UserName { get; set; }

        public string Mobile { get; set; }

        public SplitPaymentRequestStatusType RequestStatus { get; set; }

        public float? AuthorisedAmount { get; set; }
    }
}

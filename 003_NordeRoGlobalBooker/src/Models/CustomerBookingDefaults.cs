using System;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// The customer's saved booking defaults for the home or roaming area.
    /// </summary>
    public class CustomerBookingDefaults : ICloneable
    {
        public string FleetID { get; set; }

        public string CarTypeID { get; set; }

        public BookingPaymentMethod PaymentMethod { get; set; }

        public string TipID { get; set; }

        public bool AllowFreeFormRemarks { get; set; }

        public bool MandatedPassengerVerificationCodeEnabled { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}

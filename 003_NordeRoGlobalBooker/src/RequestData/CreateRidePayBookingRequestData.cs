using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// Pays by card for the trip in the taxi with this car number. RidePayAccount holds the card
    /// and the device fingerprint.
    /// </summary>
    public class CreateRidePayBookingRequestData
    {
        public RidePayAccount RidePayAccount { get; set; }

        public string CarNumber { get; set; }

        public string PromoCode { get; set; }
    }
}

/*
 * Names each kind of row the booking details list can show, from the booking number to the trip
 * details.
 */
namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Rows of the booking details list.
    /// </summary>
    public enum BookingItemType
    {
        BookingNumber,
        PickupTime,
        Eta,
        CarNumber,
        CarType,
        PaymentType,
        Tip,
        Quote,
        Bid,
        Promocode,
        PreferredService,
        PreferredDriver,
        Remarks,
        SplitPayment,
        TrackMyTaxi,
        Details
    }
}

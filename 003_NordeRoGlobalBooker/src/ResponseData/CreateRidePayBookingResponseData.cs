namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// The booking the card payment was attached to, with its RCCI security code and status. It
    /// has the create-booking shape, so its Message is read through that type.
    /// </summary>
    public class CreateRidePayBookingResponseData : CreateBookingResponseData
    {
    }
}

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// How a booking's pickup time is given: the next available taxi, or a UTC time.
    /// </summary>
    public enum BookingDateType
    {
        NextAvailable,
        UTC
    }
}

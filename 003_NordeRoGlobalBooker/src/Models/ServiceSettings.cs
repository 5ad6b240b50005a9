namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Booking rules of a service area.
    /// </summary>
    public class ServiceSettings
    {
        public bool BookingDestinationOptional { get; set; }

        public bool EstimateFareEnabled { get; set; }
    }
}

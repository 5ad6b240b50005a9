namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Whether an address is looked up for the pickup or the destination.
    /// </summary>
    public enum LocationType
    {
        Pickup,
        Destination
    }
}

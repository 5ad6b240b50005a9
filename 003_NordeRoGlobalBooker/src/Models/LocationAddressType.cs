namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Kind of location a booking location holds; stored as an int.
    /// </summary>
    public enum LocationAddressType
    {
        Address
    }
}

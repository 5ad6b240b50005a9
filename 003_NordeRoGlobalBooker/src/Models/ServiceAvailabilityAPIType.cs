namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Service availability query the home screen makes.
    /// </summary>
    public enum ServiceAvailabilityAPIType
    {
        Nearby
    }
}

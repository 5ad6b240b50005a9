namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Map provider named by the app configuration.
    /// </summary>
    public enum MapProvider
    {
        Google
    }
}

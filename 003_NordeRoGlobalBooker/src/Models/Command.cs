namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Named by a using alias of the Google geocode service; nothing reads it.
    /// </summary>
    public class Command
    {
    }
}

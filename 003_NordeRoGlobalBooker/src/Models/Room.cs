namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Named by a using alias of the model; nothing reads it.
    /// </summary>
    public class Room
    {
    }
}

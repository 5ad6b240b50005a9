namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Where address searches go: Google, or the booking server itself.
    /// </summary>
    public enum PlacesProvider
    {
        Google,
        Lorriria
    }
}

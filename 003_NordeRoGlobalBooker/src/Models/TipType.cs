namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Whether a tip is a fixed amount or a percentage of the fare.
    /// </summary>
    public enum TipType
    {
        Unknown,
        Amount,
        Percentage
    }
}

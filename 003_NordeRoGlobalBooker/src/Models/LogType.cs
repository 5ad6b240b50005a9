namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Severity sent with a log message.
    /// </summary>
    public enum LogType
    {
        Information,
        Warning,
        Error
    }
}

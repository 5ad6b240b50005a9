namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// Reply to a log message; it carries nothing beyond the header.
    /// </summary>
    public class LogResponseData
    {
    }
}

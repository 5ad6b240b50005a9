namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// Reply to a logout; it carries nothing beyond the header.
    /// </summary>
    public class LogoutResponseData
    {
    }
}

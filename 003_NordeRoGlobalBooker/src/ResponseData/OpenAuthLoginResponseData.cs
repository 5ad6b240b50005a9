namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// A session opened by an open-auth login; same members as an email login's reply.
    /// </summary>
    public class OpenAuthLoginResponseData : LoginResponseData
    {
    }
}

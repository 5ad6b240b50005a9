using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// A new session: its token, the logged-in customer and the app settings the server sets.
    /// </summary>
    public class LoginResponseData
    {
        public string SessionToken { get; set; }

        public Customer Customer { get; set; }

        public DefaultAppSettings RemoteSettings { get; set; }
    }
}

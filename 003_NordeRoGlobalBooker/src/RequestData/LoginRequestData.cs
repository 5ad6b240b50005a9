using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// Email and password login, sent with the device and app details.
    /// </summary>
    public class LoginRequestData
    {
        public string EmailAddress { get; set; }

        public string Password { get; set; }

        public DeviceInfo DeviceInfo { get; set; }

        public AppInfo AppInfo { get; set; }
    }
}

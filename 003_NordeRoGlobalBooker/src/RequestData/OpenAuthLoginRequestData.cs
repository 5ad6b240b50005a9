using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// Login with an open-auth (e.g. Facebook) identity, sent with the device and app details.
    /// With CheckForRegistration set, an unknown identity is reported instead of being signed up.
    /// </summary>
    public class OpenAuthLoginRequestData
    {
        public string OAuthProviderUserID { get; set; }

        public string OAuthProviderType { get; set; }

        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        public string LastName { get; set; }

        public string ProfileImage { get; set; }

        public bool IsEmailVerified { get; set; }

        public string PromoCode { get; set; }

        public bool CheckForRegistration { get; set; }

        public DeviceInfo DeviceInfo { get; set; }

        public AppInfo AppInfo { get; set; }
    }
}

using System;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// The customer's own details as sent when registering, changing the profile or logging in
    /// through an open-auth provider.
    /// </summary>
    public class CustomerDetailsMain : ICloneable
    {
        public string Email { get; set; }

        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        public string LastName { get; set; }

        public string ContactNumber { get; set; }

        public string OAuthProviderType { get; set; }

        public string OAuthProviderUserID { get; set; }

        public string ProfileImage { get; set; }

        public bool IsEmailVerified { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}

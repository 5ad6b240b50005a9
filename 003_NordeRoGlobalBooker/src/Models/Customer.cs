using System;
using Realms;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// The signed-in customer as the server sends it, kept in the app-data realm between starts.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class Customer : RealmObject
    {
        [Preserve]
        public Customer()
        {
        }

        /// <summary>
        /// Copies every value of the customer from a server reply into a new unmanaged object.
        /// </summary>
        public Customer(Customer customer)
        {
            CopyFrom(customer);
        }

        /// <summary>
        /// One stored row per customer: adding a customer again with update replaces the row.
        /// </summary>
        [PrimaryKey]
        public string CustomerID { get; set; }

        public string Email { get; set; }

        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        public string LastName { get; set; }

        public string ContactNumber { get; set; }

        public string Mobile { get; set; }

        public bool IsVerified { get; set; }

        public bool IsOpenAuthCustomer { get; set; }

        public string OAuthProviderType { get; set; }

        public string OAuthProviderUserID { get; set; }

        public string ProfileImage { get; set; }

        public bool IsEmailVerified { get; set; }

        public string CreditCardCustomerID { get; set; }

        public bool RevalidateAccount { get; set; }

        public CustomerSettings Settings { get; set; }

        /// <summary>
        /// The editable part of the customer, as a new object on every read; it is what profile
        /// changes and open-auth logins send.
        /// </summary>
        [Ignored]
        public CustomerDetailsMain CustomerDetailsMain => new CustomerDetailsMain
        {
            Email = Email?.Clone() as string,
            FirstName = FirstName?.Clone() as string,
            MiddleName = MiddleName?.Clone() as string,
            LastName = LastName?.Clone() as string,
            ContactNumber = ContactNumber?.Clone() as string,
            OAuthProviderType = OAuthProviderType?.Clone() as string,
            OAuthProviderUserID = OAuthProviderUserID?.Clone() as string,
            ProfileImage = ProfileImage?.Clone() as string,
            IsEmailVerified = IsEmailVerified
        };

        /// <summary>
        /// Overwrites this stored customer with a server reply inside one write transaction.
        /// </summary>
        public void Update(Customer customer, Realm realm)
        {
            using (var transaction = realm.BeginWrite())
            {
                CopyFrom(customer);
                transaction.Commit();
            }
        }

        private void CopyFrom(Customer customer)
        {
            CustomerID = customer.CustomerID?.Clone() as string;
            Email = customer.Email?.Clone() as string;
            FirstName = customer.FirstName?.Clone() as string;
            MiddleName = customer.MiddleName?.Clone() as string;
            LastName = customer.LastName?.Clone() as string;
            ContactNumber = customer.ContactNumber?.Clone() as string;
            Mobile = customer.Mobile?.Clone() as string;
            IsVerified = customer.IsVerified;
            IsOpenAuthCustomer = customer.IsOpenAuthCustomer;
            OAuthProviderType = customer.OAuthProviderType?.Clone() as string;
            OAuthProviderUserID = customer.OAuthProviderUserID?.Clone() as string;
            ProfileImage = customer.ProfileImage?.Clone() as string;
            IsEmailVerified = customer.IsEmailVerified;
            CreditCardCustomerID = customer.CreditCardCustomerID?.Clone() as string;
            RevalidateAccount = customer.RevalidateAccount;
            Settings = customer.Settings?.Clone() as CustomerSettings;
        }
    }
}

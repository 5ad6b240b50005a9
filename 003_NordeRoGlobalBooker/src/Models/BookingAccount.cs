/*
 * Holds the account and user numbers, their PINs and the cost centre as a Realm object;
 * CreateBooking fills one from the customer's account details when the booking is paid by account.
 */
using System;
using Realms;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// The billing account a booking is charged to.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class BookingAccount : RealmObject, ICloneable
    {
        public string AccountNumber { get; set; }

        public string AccountPIN { get; set; }

        public string UserNumber { get; set; }

        public string UserPIN { get; set; }

        public string CostCentreName { get; set; }

        public object Clone()
        {
            // Builds a new unmanaged object that can be kept or changed apart from a stored one.
            return new BookingAccount
            {
                AccountNumber = AccountNumber,
                AccountPIN = AccountPIN,
                UserNumber = UserNumber,
                UserPIN = UserPIN,
                CostCentreName = CostCentreName
            };
        }
    }
}

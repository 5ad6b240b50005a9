/*
 * Holds the booking the home screen puts together. RetrieveServiceEstimate copies its route,
 * fleet, car type, time, payment method and tip into an estimate request. CreateBooking sends
 * these values and the rest of the booking's values.
 */
using System;
using System.Collections.Generic;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// The booking being put together on the home screen, before it is sent.
    /// </summary>
    public class BookingDetails
    {
        public BookingLocation Pickup { get; set; }

        public BookingLocation Destination { get; set; }

        public NameIdentifierPair Fleet { get; set; }

        public NameIdentifierPair CarType { get; set; }

        public BookingDateType RequestedDateType { get; set; }

        public DateTime? RequestedDateUTC { get; set; }

        public BookingPaymentMethod PaymentMethod { get; set; }

        public BookingPaymentMethod? CoPaymentMethod { get; set; }

        /// <summary>
        /// CreateBooking replaces this with a new account built from the account details when the
        /// payment method is Account and details are held.
        /// </summary>
        public BookingAccount Account { get; set; }

        public TipInfo Tip { get; set; }

        public BookingPrice Price { get; set; }

        public string PromoCode { get; set; }

        public string CurrencySymbol { get; set; }

        public string CurrencyCode { get; set; }

        public bool IsPreferredService { get; set; }

        public bool PreferredServiceEnabled { get; set; }

        public string PreferredServiceMessage { get; set; }

        public bool FixedPriceEnabled { get; set; }

        public List<DataField> DataFields { get; set; }
    }
}

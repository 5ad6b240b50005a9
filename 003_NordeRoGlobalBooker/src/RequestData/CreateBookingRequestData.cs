/*
 * Holds a new booking as plain settable properties, which Newtonsoft.Json writes under their own
 * names unless an attribute renames one.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// The booking to create, with the names the booking itself uses on the wire. A null
    /// RequestedDateUTC with RequestedDateType NextAvailable asks for the next available taxi.
    /// </summary>
    public class CreateBookingRequestData
    {
        public BookingLocation Pickup { get; set; }

        public BookingLocation Destination { get; set; }

        /// <summary>
        /// There is no initializer, so this list stays null until the caller sets it.
        /// </summary>
        public List<BookingLocation> ExtraStops { get; set; }

        public NameIdentifierPair Fleet { get; set; }

        public NameIdentifierPair CarType { get; set; }

        public BookingDateType RequestedDateType { get; set; }

        public DateTime? RequestedDateUTC { get; set; }

        public BookingPaymentMethod PaymentMethod { get; set; }

        /// <summary>
        /// Renamed on the wire to PaymentMethod_CoPayment. Unlike PaymentMethod it is nullable, so
        /// a booking can carry no second payment method.
        /// </summary>
        [JsonProperty("PaymentMethod_CoPayment")]
        public BookingPaymentMethod? CoPaymentMethod { get; set; }

        public BookingAccount Account { get; set; }

        public CreditCardRegistration Card { get; set; }

        public TipInfo Tip { get; set; }

        public bool IsPreferredService { get; set; }

        public BookingPrice Price { get; set; }

        public string CurrencySymbol { get; set; }

        public string CurrencyCode { get; set; }

        public string PromoCode { get; set; }

        public bool FixedPriceEnabled { get; set; }

        public BookingOptions Options { get; set; }

        public string PreferredDriverNumber { get; set; }

        /// <summary>
        /// Like ExtraStops, DataFields and TrackingContacts start null until the caller fills them.
        /// </summary>
        public List<DataField> DataFields { get; set; }

        public List<TrackMyTaxiData> TrackingContacts { get; set; }
    }
}

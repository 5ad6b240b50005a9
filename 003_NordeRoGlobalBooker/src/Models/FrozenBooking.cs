/*
 * Holds a snapshot of a booking in a plain object that is not a Realm object. The Booking
 * constructor copies every value across, calling Clone on each reference-type member that offers
 * it. The parameterless constructor only prepares the collections, for JSON or manual setup. Split
 * payments and tracking contacts are kept as JSON strings and parsed into lists only when their
 * properties are read.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NordeRo.GlobalBooker.Models
{
    public class FrozenBooking
    {
        #region Constructors
        /// <summary>
        /// Gives ExtraStops and BookingStatus non-null starting values, so the get-only stop list
        /// can be filled after construction, for example by Newtonsoft.Json during deserialization.
        /// </summary>
        public FrozenBooking()
        {
            ExtraStops = new List<BookingLocation>();
            BookingStatus = new BookingStatus();
        }

        /// <summary>
        /// booking must not be null, since its members are read directly, and its ExtraStops must
        /// be non-null for the copy loop.
        /// </summary>
        public FrozenBooking(Booking booking)
        {
            Fleet = booking.Fleet?.Clone() as NameIdentifierPair;
            CarType = booking.CarType?.Clone() as NameIdentifierPair;
            RequestedDateUTC = booking.RequestedDateUTC;
            RequestedDateLocal = booking.RequestedDateLocal;
            TimeZoneInfo = booking.TimeZoneInfo?.Clone() as TimeZone;
            Pickup = booking.Pickup?.Clone() as BookingLocation;
            Destination = booking.Destination?.Clone() as BookingLocation;
            // ExtraStops is get-only, so it is assigned only in the constructors. Each stop is
            // cloned, and a null stop is kept as a null entry.
            ExtraStops = new List<BookingLocation>();
            foreach (var stop in booking.ExtraStops)
            {
                ExtraStops?.Add(stop?.Clone() as BookingLocation);
            }
            PaymentMethod = booking.PaymentMethod;
            Account = booking.Account?.Clone() as BookingAccount;
            AlternateAccount = booking.AlternateAccount?.Clone() as AlternateAccount;
            Card = booking.Card?.Clone() as CreditCardRegistration;
            Tip = booking.Tip?.Clone() as TipInfo;
            IsPreferredService = booking.IsPreferredService;
            CurrencySymbol = booking.CurrencySymbol?.Clone() as string;
            CurrencyCode = booking.CurrencyCode?.Clone() as string;
            IsPreferredDriver = booking.IsPreferredDriver;
            RouteStaticMapUrl = booking.RouteStaticMapUrl?.Clone() as string;
            CashOnlyEnabled = booking.CashOnlyEnabled;
            Options = booking.Options?.Clone() as BookingOptions;
            CallOnApproachNumber = booking.CallOnApproachNumber?.Clone() as string;
            PromoCode = booking.PromoCode?.Clone() as string;
            Price = booking.Price?.Clone() as BookingPrice;
            Driver = booking.Driver?.Clone() as Driver;
            PreferredDriverNumber = booking.PreferredDriverNumber?.Clone() as string;
            FixedPriceQuoteReference = booking.FixedPriceQuoteReference?.Clone() as string;
            FixedPriceEnabled = booking.FixedPriceEnabled;
            ReturnTripBookingIdentifier = booking.ReturnTripBookingIdentifier?.Clone() as BookingIdentifier;
            OriginalTripBookingIdentifier = booking.OriginalTripBookingIdentifier?.Clone() as BookingIdentifier;
            CoPaymentMethod = booking.CoPaymentMethod;
            Identifier = booking.Identifier?.Clone() as BookingIdentifier;
            TimeOffsetMinutes = booking.TimeOffsetMinutes;
            RCCISecurityCode = booking.RCCISecurityCode?.Clone() as string;
            Status = booking.Status;
            StatusText = booking.StatusText?.Clone() as string;
            BookingOwner = booking.BookingOwner;
            IsSplitPayment = booking.IsSplitPayment;
            // The split-payment JSON is copied as a string; the SplitPayments property parses it
            // when read.
            SplitPaymentsJson = booking.SplitPaymentsJson;
            CreatedDateUTC = booking.CreatedDateUTC;
            VehicleDescription = booking.VehicleDescription?.Clone() as string;
            VehicleRegistration = booking.VehicleRegistration?.Clone() as string;
            VehicleETAInMinutes = booking.VehicleETAInMinutes;
            DriverRatingSubmitted = booking.DriverRatingSubmitted;
            System = booking.System?.Clone() as ServiceProvider;
            BookingFare = booking.BookingFare?.Clone() as BookingFare;
            CompletedDateUTC = booking.CompletedDateUTC;
            // The type pattern assigns Route only when the source value is a non-null string;
            // otherwise Route keeps its default of null.
            if(booking?.Route is string route)
            {
                Route = route;
            }
            if(booking?.TrackingContactsJson is string trackingContactsJson)
            {
                TrackingContactsJson = trackingContactsJson;
            }

        }
        #endregion Constructors

        #region Properties
        public NameIdentifierPair Fleet { get; set; }

        public NameIdentifierPair CarType { get; set; }

        public DateTime? RequestedDateUTC { get; set; }

        public DateTime? RequestedDateLocal { get; set; }

        public TimeZone TimeZoneInfo { get; set; }

        public BookingLocation Pickup { get; set; }

        public BookingLocation Destination { get; set; }

        public List<BookingLocation> ExtraStops { get; }

        public BookingPaymentMethod PaymentMethod { get; set; }

        public BookingAccount Account { get; set; }

        public AlternateAccount AlternateAccount { get; set; }

        public CreditCardRegistration Card { get; set; }

        public TipInfo Tip { get; set; }

        public bool IsPreferredService { get; set; }

        public string CurrencySymbol { get; set; }

        public string CurrencyCode { get; set; }

        public bool IsPreferredDriver { get; set; }

        public string RouteStaticMapUrl { get; set; }

        public bool CashOnlyEnabled { get; set; }

        public BookingOptions Options { get; set; }

        public string CallOnApproachNumber { get; set; }

        public string PromoCode { get; set; }

        public BookingPrice Price { get; set; }

        public Driver Driver { get; set; }

        public string PreferredDriverNumber { get; set; }

        public string FixedPriceQuoteReference { get; set; }

        public bool FixedPriceEnabled { get; set; }

        public BookingIdentifier ReturnTripBookingIdentifier { get; set; }

        public BookingIdentifier OriginalTripBookingIdentifier { get; set; }

        /// <summary>
        /// Serialized under the JSON name PaymentMethod_CoPayment instead of the property name, and
        /// may be null.
        /// </summary>
        [JsonProperty("PaymentMethod_CoPayment")]
        public BookingPaymentMethod? CoPaymentMethod { get; set; }

        public BookingIdentifier Identifier { get; set; }

        public int TimeOffsetMinutes { get; set; }

        public string RCCISecurityCode { get; set; }

        public DispatchStatus Status { get; set; }

        public string StatusText { get; set; }

        public bool BookingOwner { get; set; }

        public bool IsSplitPayment { get; set; }

        /// <summary>
        /// Parses SplitPaymentsJson on every read and returns a new list, so changes made to the
        /// returned list are not kept. Null, empty or whitespace JSON gives an empty list without
        /// parsing.
        /// </summary>
        public List<SplitPayment> SplitPayments
        {
            get
            {
                if(string.IsNullOrWhiteSpace(SplitPaymentsJson))
                {
                    return new List<SplitPayment>();
                }
                return JsonConvert.DeserializeObject<SplitPayment[]>(SplitPaymentsJson).ToList();
            }
        }

        public string SplitPaymentsJson { get; set; }

        public DateTime? CreatedDateUTC { get; set; }

        public string VehicleDescription { get; set; }

        public string VehicleRegistration { get; set; }

        public double? VehicleETAInMinutes { get; set; }

        public bool DriverRatingSubmitted { get; set; }

        public ServiceProvider System { get; set; }

        public BookingFare BookingFare { get; set; }

        /// <summary>
        /// Non-nullable, unlike the other dates here, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime CompletedDateUTC { get; set; }

        #region BookingStatus

        public BookingStatus BookingStatus { get; set; }

        #endregion BookingStatus

        public string Route { get; set; }

        /// <summary>
        /// Uses the same on-demand parsing as SplitPayments, applied to TrackingContactsJson.
        /// </summary>
        public List<TrackMyTaxiData> TrackingContacts
        {
            get
            {
                if (string.IsNullOrWhiteSpace(TrackingContactsJson))
                {
                    return new List<TrackMyTaxiData>();
                }
                return JsonConvert.DeserializeObject<TrackMyTaxiData[]>(TrackingContactsJson).ToList();
            }
        }

        public string TrackingContactsJson { get; set; }
        #endregion Properties
    }
}

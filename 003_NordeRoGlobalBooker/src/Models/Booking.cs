/*
 * Defines a booking record that Realm stores locally and Newtonsoft.Json serializes, and from
 * which the UI reads labels and action flags. Realm stores only the properties without [Ignored];
 * the rest live in memory or travel as JSON, and split payments and tracking contacts are kept as
 * JSON strings. Status is kept twice, as a plain int for storage and inside the BookingStatus
 * object, and the Status setter also works out a display status from the requested time and remote
 * settings. Most Can* flags and the status text are derived from DisplayStatus. Clone and Update
 * copy values field by field, and ExtraStops is rebuilt item by item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NordeRo.GlobalBooker.Utils;
using Newtonsoft.Json;
using Realms;
using TimeZone = NordeRo.GlobalBooker.Models.TimeZone;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Preserve with AllMembers keeps every member through linking, because Realm and the JSON
    /// serializer reach properties by reflection and the app code never calls them directly.
    /// </summary>
    [Realms.Preserve(AllMembers = true)]
    public class Booking : RealmObject, ICloneable, IEquatable<Booking>
    {
        #region Events

        /// <summary>
        /// Raised only by StatusUpdated, which passes a null sender and the booking itself as the
        /// event argument.
        /// </summary>
        public event EventHandler<Booking> OnStatusUpdate;

        #endregion

        #region Construction

        /// <summary>
        /// The public parameterless constructor is what Realm and the JSON deserializer use.
        /// ExtraStops has no setter, so this is the only place the list is created, and Clone and
        /// Update depend on it never being null. BookingOwner is not set here, so a booking built
        /// in code starts as false even though JSON deserialization defaults it to true.
        /// </summary>
        [Preserve]
        public Booking()
        {
            ExtraStops = new List<BookingLocation>();
            BookingStatus = new BookingStatus();
        }

        #endregion

        #region IEqutable

        /// <summary>
        /// Two bookings are equal when they are the same reference, or when this booking has an
        /// Identifier and it equals the other's by BookingIdentifier.Equals. A booking with a null
        /// Identifier equals only itself.
        /// </summary>
        public bool Equals(Booking other)
        {
            return other != null && (ReferenceEquals(this, other) || (Identifier != null && Identifier.Equals(other.Identifier)));
        }

        #endregion

        #region ICloneable

        /// <summary>
        /// Builds a new Booking and clones each reference-type member through its own Clone.
        /// string.Clone returns the same instance, so strings are in effect shared. BookingStatus
        /// is not copied: the copy keeps the fresh one made by its constructor. Because
        /// RequestedDateUTC is assigned earlier in the initializer than Status, the Status setter
        /// on the copy sees the requested time when it works out the display status. BkIdentifier
        /// is assigned before Identifier, so the Identifier setter leaves the copied BkIdentifier
        /// in place.
        /// </summary>
        public object Clone()
        {
            Booking booking = new Booking
            {
                BkIdentifier = this.BkIdentifier?.Clone() as string,
                Fleet = Fleet?.Clone() as NameIdentifierPair,
                CarType = CarType?.Clone() as NameIdentifierPair,
                RequestedDateUTC = RequestedDateUTC,
                RequestedDateLocal = RequestedDateLocal,
                TimeZoneInfo = TimeZoneInfo?.Clone() as TimeZone,
                Pickup = Pickup?.Clone() as BookingLocation,
                Destination = Destination?.Clone() as BookingLocation,
                PaymentMethod = PaymentMethod,
                Account = Account?.Clone() as BookingAccount,
                AlternateAccount = AlternateAccount?.Clone() as AlternateAccount,
                Card = Card?.Clone() as CreditCardRegistration,
                Tip = Tip?.Clone() as TipInfo,
                IsPreferredService = IsPreferredService,
                BookingOwner = BookingOwner,
                IsSplitPayment = IsSplitPayment,
                CurrencySymbol = CurrencySymbol?.Clone() as string,
                CurrencyCode = CurrencyCode?.Clone() as string,
                IsPreferredDriver = IsPreferredDriver,
                RouteStaticMapUrl = RouteStaticMapUrl?.Clone() as string,
                CashOnlyEnabled = CashOnlyEnabled,
                Options = Options?.Clone() as BookingOptions,
                CallOnApproachNumber = CallOnApproachNumber?.Clone() as string,
                PromoCode = PromoCode?.Clone() as string,
                Price = Price?.Clone() as BookingPrice,
                Driver = Driver?.Clone() as Driver,
                PreferredDriverNumber = PreferredDriverNumber?.Clone() as string,
                FixedPriceQuoteReference = FixedPriceQuoteReference?.Clone() as string,
                FixedPriceEnabled = FixedPriceEnabled,
                ReturnTripBookingIdentifier = ReturnTripBookingIdentifier?.Clone() as BookingIdentifier,
                OriginalTripBookingIdentifier = OriginalTripBookingIdentifier?.Clone() as BookingIdentifier,
                CoPaymentMethod = CoPaymentMethod,
                Identifier = Identifier?.Clone() as BookingIdentifier,
                TimeOffsetMinutes = TimeOffsetMinutes,
                RCCISecurityCode = RCCISecurityCode?.Clone() as string,
                Status = Status,
                StatusText = StatusText?.Clone() as string,
                CreatedDateUTC = CreatedDateUTC,
                VehicleDescription = VehicleDescription?.Clone() as string,
                VehicleRegistration = VehicleRegistration?.Clone() as string,
                VehicleETAInMinutes = VehicleETAInMinutes,
                DriverRatingSubmitted = DriverRatingSubmitted,
                System = System?.Clone() as ServiceProvider,
                BookingFare = BookingFare?.Clone() as BookingFare,
                CompletedDateUTC = CompletedDateUTC,
                Route = Route,
                FrozenBooking = FrozenBooking?.Clone() as string,
                SplitPaymentsJson = SplitPaymentsJson?.Clone() as string,
                TrackingContactsJson = TrackingContactsJson?.Clone() as string,
            };

            // The copy's ExtraStops already exists empty from the constructor, so stops are
            // appended one by one. A null entry stays null in the copy.
            foreach (BookingLocation bookingLocation in ExtraStops)
            {
                booking.ExtraStops.Add(bookingLocation?.Clone() as BookingLocation);
            }

            return booking;
        }

        #endregion

        #region Operations

        /// <summary>
        /// Call this after the status has been changed so that subscribers can refresh.
        /// </summary>
        public void StatusUpdated()
        {
            OnStatusUpdate?.Invoke(null, this);
        }

        /// <summary>
        /// Overwrites this booking's values in place with clones of the given booking's values, so
        /// the caller keeps the same object and event subscribers. A null argument does nothing.
        /// BookingOwner, IsSplitPayment, FrozenBooking, SplitPaymentsJson and TrackingContactsJson
        /// are not copied and keep their current values.
        /// </summary>
        public void Update(Booking booking)
        {
            if (booking == null)
            {
                return;
            }

            // BkIdentifier is assigned before Identifier. If the source's BkIdentifier is blank,
            // the Identifier setter below then fills it from the source identifier's Identifier
            // string.
            this.BkIdentifier = booking.BkIdentifier?.Clone() as string;
            this.Fleet = booking.Fleet?.Clone() as NameIdentifierPair;
            this.CarType = booking.CarType?.Clone() as NameIdentifierPair;
            // Must come before Status, because the Status setter reads RequestedDateUTC to choose
            // between Future, Past and the raw status.
            this.RequestedDateUTC = booking.RequestedDateUTC;
            this.RequestedDateLocal = booking.RequestedDateLocal;
            this.TimeZoneInfo = booking.TimeZoneInfo?.Clone() as TimeZone;
            this.Pickup = booking.Pickup?.Clone() as BookingLocation;
            this.Destination = booking.Destination?.Clone() as BookingLocation;
            // ExtraStops is getter-only, so the list is emptied and refilled with cloned stops
            // instead of being replaced.
            this.ExtraStops?.Clear();
            foreach (var extraStop in booking.ExtraStops)
            {
                this.ExtraStops?.Add(extraStop?.Clone() as BookingLocation);
            }

            this.PaymentMethod = booking.PaymentMethod;
            this.Account = booking.Account?.Clone() as BookingAccount;
            this.AlternateAccount = booking.AlternateAccount?.Clone() as AlternateAccount;
            this.Card = booking.Card?.Clone() as CreditCardRegistration;
            this.Tip = booking.Tip?.Clone() as TipInfo;
            this.IsPreferredService = booking.IsPreferredService;
            this.CurrencySymbol = booking.CurrencySymbol?.Clone() as string;
            this.CurrencyCode = booking.CurrencyCode?.Clone() as string;
            this.IsPreferredDriver = booking.IsPreferredDriver;
            this.RouteStaticMapUrl = booking.RouteStaticMapUrl?.Clone() as string;
            this.CashOnlyEnabled = booking.CashOnlyEnabled;
            this.Options = booking.Options?.Clone() as BookingOptions;
            this.CallOnApproachNumber = booking.CallOnApproachNumber?.Clone() as string;
            this.PromoCode = booking.PromoCode?.Clone() as string;
            this.Price = booking.Price?.Clone() as BookingPrice;
            this.Driver = booking.Driver?.Clone() as Driver;
            this.PreferredDriverNumber = booking.PreferredDriverNumber?.Clone() as string;
            this.FixedPriceQuoteReference = booking.FixedPriceQuoteReference?.Clone() as string;
            this.FixedPriceEnabled = booking.FixedPriceEnabled;
            this.ReturnTripBookingIdentifier = booking.ReturnTripBookingIdentifier?.Clone() as BookingIdentifier;
            this.OriginalTripBookingIdentifier = booking.OriginalTripBookingIdentifier?.Clone() as BookingIdentifier;
            this.CoPaymentMethod = booking.CoPaymentMethod;
            this.Identifier = booking.Identifier?.Clone() as BookingIdentifier;
            this.TimeOffsetMinutes = booking.TimeOffsetMinutes;
            this.RCCISecurityCode = booking.RCCISecurityCode?.Clone() as string;
            // Goes through the Status setter, which updates StatusInt and this booking's own
            // BookingStatus, including its DisplayStatus.
            this.Status = booking.Status;
            this.StatusText = booking.StatusText?.Clone() as string;
            this.CreatedDateUTC = booking.CreatedDateUTC;
            this.VehicleDescription = booking.VehicleDescription?.Clone() as string;
            this.VehicleRegistration = booking.VehicleRegistration?.Clone() as string;
            this.VehicleETAInMinutes = booking.VehicleETAInMinutes;
            this.DriverRatingSubmitted = booking.DriverRatingSubmitted;
            this.System = booking.System?.Clone() as ServiceProvider;
            this.BookingFare = booking.BookingFare?.Clone() as BookingFare;
            this.CompletedDateUTC = booking.CompletedDateUTC;
            this.Route = booking.Route?.Clone() as string;
        }

        #endregion

        #region Persisted Properties

        /// <summary>
        /// Stored by Realm but left out of JSON. The Identifier setter fills it when it is blank.
        /// </summary>
        [JsonIgnore]
        public string BkIdentifier { get; set; }

        [Ignored]
        public NameIdentifierPair Fleet { get; set; }

        [Ignored]
        public NameIdentifierPair CarType { get; set; }

        [Ignored]
        public DateTime? RequestedDateUTC { get; set; }

        [Ignored]
        public DateTime? RequestedDateLocal { get; set; }

        [Ignored]
        public TimeZone TimeZoneInfo { get; set; }

        [Ignored]
        public BookingLocation Pickup { get; set; }

        [Ignored]
        public BookingLocation Destination { get; set; }

        /// <summary>
        /// Getter-only and created in the constructor. Callers change the contents, never the list
        /// itself.
        /// </summary>
        [Ignored]
        public List<BookingLocation> ExtraStops { get; }

        [Ignored]
        public BookingPaymentMethod PaymentMethod { get; set; }

        [Ignored]
        public BookingAccount Account { get; set; }

        [Ignored]
        public AlternateAccount AlternateAccount { get; set; }

        [Ignored]
        public CreditCardRegistration Card { get; set; }

        [Ignored]
        public TipInfo Tip { get; set; }

        [Ignored]
        public bool IsPreferredService { get; set; }

        [Ignored]
        public string CurrencySymbol { get; set; }

        [Ignored]
        public string CurrencyCode { get; set; }

        [Ignored]
        public bool IsPreferredDriver { get; set; }

        [Ignored]
        public string RouteStaticMapUrl
        {
            get;
            set;
        }

        [Ignored]
        public bool CashOnlyEnabled { get; set; }

        [Ignored]
        public BookingOptions Options { get; set; }

        [Ignored]
        public string CallOnApproachNumber { get; set; }

        [Ignored]
        public string PromoCode { get; set; }

        [Ignored]
        public BookingPrice Price { get; set; }

        [Ignored]
        public Driver Driver { get; set; }

        [Ignored]
        public string PreferredDriverNumber { get; set; }

        [Ignored]
        public string FixedPriceQuoteReference { get; set; }

        [Ignored]
        public bool FixedPriceEnabled { get; set; }

        [Ignored]
        public BookingIdentifier ReturnTripBookingIdentifier { get; set; }

        [Ignored]
        public BookingIdentifier OriginalTripBookingIdentifier { get; set; }

        /// <summary>
        /// In JSON the value appears under the name PaymentMethod_CoPayment.
        /// </summary>
        [Ignored]
        [JsonProperty("PaymentMethod_CoPayment")]
        public BookingPaymentMethod? CoPaymentMethod
        {
            get;
            set;
        }

        private BookingIdentifier _identifier;
        /// <summary>
        /// Not marked [Ignored], so it is part of the Realm schema, and it is serialized to JSON.
        /// </summary>
        public BookingIdentifier Identifier
        {
            get
            {
                return _identifier;
            }
            set
            {
                _identifier = value;
                // Only fills a blank BkIdentifier, so an existing value is never overwritten.
                // Setting Identifier to null leaves BkIdentifier unchanged.
                if (string.IsNullOrWhiteSpace(this.BkIdentifier))
                {
                    //If the BK identifier is null check if the identifier contains it
                    this.BkIdentifier = (_identifier?.Identifier?.Clone()) as string;
                }
            }
        }
        
        [Ignored]
        public int TimeOffsetMinutes { get; set; }

        /// <summary>
        /// Stored by Realm and serialized to JSON.
        /// </summary>
        public string RCCISecurityCode { get; set; }

        /// <summary>
        /// Ignored by Realm. The stored copy of the status is StatusInt.
        /// </summary>
        [Ignored]
        public DispatchStatus Status
        {
            get
            {
                // A BookingStatus whose Status is not None wins. Otherwise the stored StatusInt is
                // cast back to the enum. For example, a booking read from Realm with StatusInt
                // holding Completed's value and a fresh BookingStatus still at None reports
                // Completed.
                if (BookingStatus != null && BookingStatus?.Status != DispatchStatus.None)
                {
                    return BookingStatus.Status;
                }
                return (DispatchStatus) StatusInt;
            }

            set
            {
                // StatusInt is written first and always, so the status still persists when
                // BookingStatus is null.
                StatusInt = (int)value;
                if (BookingStatus != null)
                {
                    BookingStatus.Status = value;
                    DateTime now = DateTime.UtcNow;

                    // Only the waiting states, Dispatched, Pending and Invitation, can be shown as
                    // Future or Past. Every other status is shown as it is.
                    if (value == DispatchStatus.Dispatched || value == DispatchStatus.Pending || value == DispatchStatus.Invitation)
                    {
                        // A null RequestedDateUTC makes both comparisons false, so the plain
                        // status is used. Example: if ConsiderAsFutureBookingSeconds were 1800 and
                        // the pickup were 2 hours ahead, 7200 > 1800 and the display status
                        // becomes Future.
                        if (RequestedDateUTC > now)
                        {
                            // Future Booking
                            if ((RequestedDateUTC.Value - now).TotalSeconds > GlobalBookerModel.Instance.RemoteSettings.ConsiderAsFutureBookingSeconds)
                            {
                                BookingStatus.DisplayStatus = DispatchStatus.Future;
                                return;
                            }
                        }
                        if (RequestedDateUTC < now)
                        {
                            // Example: if ConsiderAsPastBookingSeconds were 3600 and the pickup
                            // was requested 90 minutes ago, 5400 > 3600 and the display status
                            // becomes Past. Within either threshold, the raw status is shown.
                            if ((now - RequestedDateUTC.Value).TotalSeconds > GlobalBookerModel.Instance.RemoteSettings.ConsiderAsPastBookingSeconds)
                            {
                                BookingStatus.DisplayStatus = DispatchStatus.Past;
                                return;
                            }
                        }
                        BookingStatus.DisplayStatus = value;
                    }
                    else
                    {
                        BookingStatus.DisplayStatus = value;
                    }
                }
            }
        }

        /// <summary>
        /// True when the pickup's geolocation matches a home location in GlobalBookerModel. A
        /// missing pickup or address passes null to IsHomeLocation.
        /// </summary>
        [Ignored, JsonIgnore]
        public bool IsHomeBooking
        {
            get
            {
                return GlobalBookerModel.Instance.IsHomeLocation(Pickup?.Address?.GEOLocation);
            }
        }

        /// <summary>
        /// Deserializes SplitPaymentsJson on every read, so the returned list is a new copy and
        /// changes to it are not saved. A blank string gives an empty list.
        /// </summary>
        [Ignored]
        public List<SplitPayment> SplitPaymentsList
        {
            get
            {
                if (string.IsNullOrWhiteSpace(SplitPaymentsJson))
                {
                    return new List<SplitPayment>();
                }
                return JsonConvert.DeserializeObject<SplitPayment[]>(SplitPaymentsJson).ToList();
            }
        }

        /// <summary>
        /// Write-only partner of SplitPaymentsList. Assigning a list replaces SplitPaymentsJson
        /// with its serialized form.
        /// </summary>
        [Ignored]
        public List<SplitPayment> SplitPayments
        {
            set
            {
                SplitPaymentsJson = JsonConvert.SerializeObject(value);
            }
        }

        public string SplitPaymentsJson { get; set; }

        /// <summary>
        /// Populate makes Json.NET set true when the JSON has no BookingOwner value.
        /// </summary>
        [DefaultValue(true)]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
        public bool BookingOwner { get; set; }

        public bool IsSplitPayment { get; set; }

        /// <summary>
        /// Applies the same Future and Past rules as the Status setter, but recomputes them against
        /// the current time on each read and does not use BookingStatus.DisplayStatus. A waiting
        /// booking can therefore move from Future to its raw status to Past as time passes.
        /// </summary>
        [JsonIgnore, Ignored]
        public DispatchStatus DisplayStatus
        {
            get
            {
                DateTime now = DateTime.UtcNow;
                if (Status == DispatchStatus.Dispatched ||
                    Status == DispatchStatus.Pending ||
                    Status == DispatchStatus.Invitation)
                {
                    if (RequestedDateUTC > now)
                    {
                        // Future Booking
                        if ((RequestedDateUTC.Value - now).TotalSeconds > GlobalBookerModel.Instance.RemoteSettings.ConsiderAsFutureBookingSeconds)
                        {
                            return DispatchStatus.Future;
                        }
                    }
                    if (RequestedDateUTC < now)
                    {
                        if ((now - RequestedDateUTC.Value).TotalSeconds > GlobalBookerModel.Instance.RemoteSettings.ConsiderAsPastBookingSeconds)
                        {
                            return DispatchStatus.Past;
                        }
                    }
                    return Status;
                }
                else
                {
                    return Status;
                }
            }
        }
        
        [Ignored]
        public string StatusText { get; set; }

        /// <summary>
        /// The text is chosen in order: the invite text for a non-owner Invitation, then any
        /// non-blank BookingStatus.DisplayStatusText, then text for DisplayStatus. Strings come
        /// from the Android resources of the running application's context.
        /// </summary>
        [JsonIgnore, Ignored]
        public string DisplayStatusText
        {
            get
            {
                if (Status == DispatchStatus.Invitation && !BookingOwner)
                {
                    return Android.App.Application.Context.GetString(Resource.String.status_booking_invite);
                }

                if (!string.IsNullOrWhiteSpace(BookingStatus?.DisplayStatusText))
                {
                    return BookingStatus?.DisplayStatusText;
                }

                switch (DisplayStatus)
                {
                    case DispatchStatus.Pending:
                        // Several cases let a non-blank server StatusText replace the resource
                        // string. Creating, Cancelling, Future and Past always use their resource
                        // strings.
                        if (!string.IsNullOrWhiteSpace(StatusText))
                        {
                            return StatusText;
                        }
                        return Android.App.Application.Context.GetString(Resource.String.status_booked);
                    case DispatchStatus.PickedUp:
                        if (!string.IsNullOrWhiteSpace(StatusText))
                        {
                            return StatusText;
                        }
                        return Android.App.Application.Context.GetString(Resource.String.status_picked_up);
                    case DispatchStatus.Completed:
                        if (!string.IsNullOrWhiteSpace(StatusText))
                        {
                            return StatusText;
                        }
                        return Android.App.Application.Context.GetString(Resource.String.status_completed);
                    case DispatchStatus.Cancelled:
                        if (!string.IsNullOrWhiteSpace(StatusText))
                        {
                            return StatusText;
                        }
                        return Android.App.Application.Context.GetString(Resource.String.status_cancelled);
                    case DispatchStatus.NoPickup:
                        if (!string.IsNullOrWhiteSpace(StatusText))
                        {
                            return StatusText;
                        }
                        return Android.App.Application.Context.GetString(Resource.String.status_no_pickup);
                    case DispatchStatus.Accepted:
                        if (!string.IsNullOrWhiteSpace(StatusText))
                        {
                            return StatusText;
                        }
                        return Android.App.Application.Context.GetString(Resource.String.status_accepted);
                    case DispatchStatus.Dispatched:
                        if (!string.IsNullOrWhiteSpace(StatusText))
                        {
                            return StatusText;
                        }
                        return Android.App.Application.Context.GetString(Resource.String.status_booked);
                    case DispatchStatus.AutoDiscard:
                        if (!string.IsNullOrWhiteSpace(StatusText))
                        {
                            return StatusText;
                        }
                        return Android.App.Application.Context.GetString(Resource.String.status_auto_discard);
                    case DispatchStatus.New:
                        if (!string.IsNullOrWhiteSpace(StatusText))
                        {
                            return StatusText;
                        }
                        return Android.App.Application.Context.GetString(Resource.String.status_new);
                    case DispatchStatus.Creating:
                        return Android.App.Application.Context.GetString(Resource.String.status_creating);
                    case DispatchStatus.Cancelling:
                        return Android.App.Application.Context.GetString(Resource.String.status_cancelling);
                    // A Future booking is labelled the same as Pending and Dispatched.
                    case DispatchStatus.Future:
                        return Android.App.Application.Context.GetString(Resource.String.status_booked);
                    case DispatchStatus.Past:
                        return Android.App.Application.Context.GetString(Resource.String.status_past);
                    // Any other status, Invitation for the booking owner included, shows the
                    // unknown-status text unless BookingStatus supplied a display text.
                    default:
                        return Android.App.Application.Context.GetString(Resource.String.status_unknown);
                }
            }
        }

        [Ignored]
        public DateTime? CreatedDateUTC { get; set; }
 
        [Ignored]
        public string VehicleDescription { get; set; }

        [Ignored]
        public string VehicleRegistration { get; set; }

        [Ignored]
        public double? VehicleETAInMinutes { get; set; }

        public bool DriverRatingSubmitted { get; set; }
        [Ignored]
        public ServiceProvider System { get; set; }

        [Ignored]
        public BookingFare BookingFare { get; set; }

        [Ignored]
        public DateTime CompletedDateUTC { get; set; }

        /// <summary>
        /// The Realm-stored form of Status, kept out of JSON. Write it through Status so that
        /// BookingStatus stays in step.
        /// </summary>
        [JsonIgnore]
        public int StatusInt { get; set; }

        /// <summary>
        /// Stored by Realm and left out of JSON. Clone copies it, Update does not.
        /// </summary>
        [JsonIgnore]
        public string FrozenBooking { get; set; }
        /// <summary>
        /// Ignored by Realm, so after loading from the database it is the constructor's fresh
        /// object and Status falls back to StatusInt.
        /// </summary>
        [Ignored]
        public BookingStatus BookingStatus { get; set; }

        /// <summary>
        /// Anyone may rate a booking that is not split. For a split booking, marked on either the
        /// booking or its BookingStatus, only the owner may rate, with ownership taken from either
        /// flag.
        /// </summary>
        [Ignored, JsonIgnore]
        public bool CanRateTrip
        {
            get
            {
                if (IsSplitPayment == true || BookingStatus?.IsSplitPayment == true)
                {
                    if (BookingOwner == true)
                    {
                        return true;
                    }
                    return BookingStatus?.BookingOwner ?? false;
                }
                return true;
            }
        }
        /// <summary>
        /// Works out the pickup's time zone once and caches it in _timeZone, which
        /// BookingDetailTimeDescription shares. If no zone is found, it returns an empty string and
        /// tries again on the next read. It expects Pickup.Address, Identifier and a non-null
        /// RequestedDateUTC.
        /// </summary>
        [Ignored, JsonIgnore]
        public string HistoryTitle
        {
            get
            {
                if (_timeZone == null)
                {
                    _timeZone = Utils.Utils.Instance.GetTimeZone(Pickup.Address.GEOLocation);
                }

                if (_timeZone == null)
                {
                    return "";
                }

                // Builds "#" plus the user-facing booking reference, a space, and the requested
                // time formatted for the pickup's local zone.
                return "#" + Identifier.UserBookingReference + " " + Utils.Utils.Instance.FriendlyLocalBookingDateTime(_timeZone, RequestedDateUTC.Value);
            }
        }

        /// <summary>
        /// Uses the same cached zone as HistoryTitle, so whichever property is read first does the
        /// lookup.
        /// </summary>
        [Ignored, JsonIgnore]
        public string BookingDetailTimeDescription
        {
            get
            {
                if (_timeZone == null)
                {
                    _timeZone = Utils.Utils.Instance.GetTimeZone(Pickup.Address.GEOLocation);
                }

                if (_timeZone == null)
                {
                    return "";
                }

                return Utils.Utils.Instance.FriendlyLocalRequestedDateTime(_timeZone, RequestedDateUTC.Value);
            }
        }
        /// <summary>
        /// Lazy cache of the pickup's time zone. It is not copied by Clone, so each copy looks the
        /// zone up itself.
        /// </summary>
        private TimeZoneInfo _timeZone;

        [Ignored]
        public string Route { get; set; }
        /// <summary>
        /// Past and Future count as active along with the in-progress states, so a booking past its
        /// time that is still Pending or Dispatched is treated as active.
        /// </summary>
        [Ignored, JsonIgnore]
        public bool IsActive
        {
            get
            {
                switch (DisplayStatus)
                {
                    case DispatchStatus.Pending:
                    case DispatchStatus.PickedUp:
                    case DispatchStatus.Accepted:
                    case DispatchStatus.Dispatched:
                    case DispatchStatus.Future:
                    case DispatchStatus.Past:
                    case DispatchStatus.Invitation:
                        return true;
                    default:
                        return false;
                }
            }
        }

        [JsonIgnore]
        public bool CanCancel
        {
            get
            {
                // A non-owner on a split booking can never cancel, whatever the status.
                if (IsSplitPayment == true && BookingOwner == false)
                {
                    return false;
                }

                switch(DisplayStatus)
                {
                    case DispatchStatus.Pending:
                    case DispatchStatus.PickedUp:
                    case DispatchStatus.Accepted:
                    case DispatchStatus.Dispatched:
                    case DispatchStatus.Creating:
                    case DispatchStatus.Cancelling:
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Accepted and PickedUp are left out, so a booking can no longer be edited once a driver
        /// has taken it.
        /// </summary>
        [JsonIgnore]
        public bool CanUpdate
        {
            get
            {
                switch (DisplayStatus)
                {
                    case DispatchStatus.Pending:
                    case DispatchStatus.Dispatched:
                    case DispatchStatus.Creating:
                    case DispatchStatus.Cancelling:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Unlike CanUpdate, this also allows Accepted, so notes can change after a driver accepts
        /// but not after pickup.
        /// </summary>
        [Ignored, JsonIgnore]
        public bool CanUpdateDriverNotes
        {
            get
            {
                switch (DisplayStatus)
                {
                    case DispatchStatus.Pending:
                    case DispatchStatus.Accepted:
                    case DispatchStatus.Dispatched:
                    case DispatchStatus.Creating:
                    case DispatchStatus.Cancelling:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Only these statuses can show a route, and only when the app configuration exists and
        /// enables map routing.
        /// </summary>
        [JsonIgnore]
        public bool CanShowRoute
        {
            get
            {
                switch (DisplayStatus)
                {
                    case DispatchStatus.Pending:
                    case DispatchStatus.Dispatched:
                    case DispatchStatus.New:
                    case DispatchStatus.Future:
                    case DispatchStatus.Past:
                        return GlobalBookerModel.Instance.AppConfiguration?.MapRoutingEnabled ?? false;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Needs an Accepted or PickedUp booking and at least one non-blank driver detail, the name
        /// or the licence number, from BookingStatus.Driver.
        /// </summary>
        [JsonIgnore]
        public bool CanShowDriverInfo
        {
            get
            {
                switch (DisplayStatus)
                {
                    case DispatchStatus.PickedUp:
                    case DispatchStatus.Accepted:
                        bool driverNamePresent = string.IsNullOrWhiteSpace(BookingStatus?.Driver?.DriverName) == false;
                        bool driverTaxiLicenceNumberPresent = string.IsNullOrWhiteSpace(BookingStatus?.Driver?.DriverTaxiLicenceNumber) == false;
                        return (driverNamePresent || driverTaxiLicenceNumberPresent);
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Needs a driver on BookingStatus, and the photo is shown only if the configuration
        /// enables driver photos. A missing configuration counts as disabled.
        /// </summary>
        [JsonIgnore]
        public bool CanShowDriverPhoto
        {
            get
            {
                switch (DisplayStatus)
                {
                    case DispatchStatus.PickedUp:
                    case DispatchStatus.Accepted:
                        if (BookingStatus?.Driver == null)
                        {
                            return false;
                        }
                        return GlobalBookerModel.Instance.AppConfiguration?.DisplayDriverPhoto ?? false;
                    default:
                        return false;
                }
            }
        }
        
        /// <summary>
        /// Depends only on the status and the DriverPhotoExists flag. It does not check the
        /// DisplayDriverPhoto setting that CanShowDriverPhoto uses.
        /// </summary>
        [JsonIgnore]
        public bool CanDownloadDriverPhoto
        {
            get
            {
                switch (DisplayStatus)
                {
                    case DispatchStatus.PickedUp:
                    case DispatchStatus.Accepted:
                        return BookingStatus?.Driver?.DriverPhotoExists == true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Read-only view that deserializes TrackingContactsJson on each access. Change the
        /// contacts by assigning the JSON string, because edits to the returned list are lost.
        /// </summary>
        [Ignored]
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
        #endregion
    }
}

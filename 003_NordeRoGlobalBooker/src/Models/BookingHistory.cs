/*
 * Keeps one customer's booking history as a Realm object keyed by CustomerID. Only the two history
 * retrieval times are persisted; the booking lists live in memory. Intialize rebuilds those lists
 * from each stored Booking's frozen JSON snapshot. AddBooking, AddSplitBooking and UpdateHistory
 * merge new bookings, matched by identifier string plus roaming flag: new ones are written to the
 * realm and a clone goes into Bookings. After merging, they rebuild RecentLocations through
 * AddToRecentOnce and raise BookingHistoryChanged. FutureBookings, PastBookings and
 * CurrentBookings are filtered views over ActiveBookings and Bookings, recomputed on every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PropertyChanged;
using Realms;
using Realms.Weaving;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Models
{
    [Preserve(true, false)]
    [Woven(typeof(RealmHelper))]
    public class BookingHistory : RealmObject
    {
        private string _customerID;
        private DateTimeOffset? _homeHistoryRetrievalTime;
        private DateTimeOffset? _roamingHistoryRetrievalTime;
        /// <summary>
        /// Scratch buffer reused by AddToRecentOnce to hold Bookings sorted newest first; it is
        /// cleared and refilled on each call.
        /// </summary>
        private readonly List<Booking> _sortedBookingsByCreation;

        /// <summary>
        /// Primary key. Once the object is managed, reads and writes go to the realm through
        /// GetValue and SetValueUnique. While it is unmanaged, the backing field is used and
        /// PropertyChanged is raised by hand.
        /// </summary>
        [PrimaryKey, DoNotNotify, Preserve, WovenProperty]
        public string CustomerID
        {
            get {
                if (IsManaged) {
                    return (string)GetValue("CustomerID");
                } else {
                    return _customerID;
                }
            }
            set {
                if (IsManaged) {
                    SetValueUnique ("CustomerID", value);
                } else {
                    _customerID = value;
                    RaisePropertyChanged ("CustomerID");
                }
            }
        }

        /// <summary>
        /// In-memory list, not persisted. Intialize and the Add/Update methods fill it with clones
        /// or deserialized snapshots rather than the realm-managed Booking objects.
        /// </summary>
        [Ignored]
        public List<Booking> Bookings { get; }

        /// <summary>
        /// Stored form of the home retrieval time; Realm persists this DateTimeOffset, and
        /// HomeHistoryRetrievalTime converts it to and from DateTime.
        /// </summary>
        [DoNotNotify, Preserve, WovenProperty]
        public DateTimeOffset? HomeHistoryRetrievalTimeOffset
        {
            get {
                if (IsManaged) {
                    return (DateTimeOffset?)GetValue("HomeHistoryRetrievalTimeOffset");
                } else {
                    return _homeHistoryRetrievalTime;
                }
            }
            set {
                if (IsManaged) {
                    SetValue ("HomeHistoryRetrievalTimeOffset", value);
                } else {
                    _homeHistoryRetrievalTime = value;
                    RaisePropertyChanged ("HomeHistoryRetrievalTimeOffset");
                }
            }
        }

        /// <summary>
        /// DateTime view of the stored offset. Reads give UTC, so a stored 12:00 +02:00 reads back
        /// as 10:00 with Kind Utc. Writes use the implicit DateTime to DateTimeOffset conversion,
        /// so a Local or Unspecified value takes the machine's local offset.
        /// </summary>
        [Ignored]
        public DateTime? HomeHistoryRetrievalTime
        {
            get {
                DateTimeOffset? val = HomeHistoryRetrievalTimeOffset;
                return val is null ? (DateTime?)null : val.Value.UtcDateTime;
            }
            set {
                DateTimeOffset? val = value is null ? (DateTimeOffset?)null : value.Value;
                HomeHistoryRetrievalTimeOffset = val;
            }
        }

        [DoNotNotify, Preserve, WovenProperty]
        public DateTimeOffset? RoamingHistoryRetrievalTimeOffset
        {
            get {
                if (IsManaged) {
                    return (DateTimeOffset?)GetValue("RoamingHistoryRetrievalTimeOffset");
                } else {
                    return _roamingHistoryRetrievalTime;
                }
            }
            set {
                if (IsManaged) {
                    SetValue ("RoamingHistoryRetrievalTimeOffset", value);
                } else {
                    _roamingHistoryRetrievalTime = value;
                    RaisePropertyChanged ("RoamingHistoryRetrievalTimeOffset");
                }
            }
        }

        /// <summary>
        /// Same conversion as HomeHistoryRetrievalTime, applied to the roaming offset.
        /// </summary>
        [Ignored]
        public DateTime? RoamingHistoryRetrievalTime
        {
            get {
                DateTimeOffset? val = RoamingHistoryRetrievalTimeOffset;
                return val is null ? (DateTime?)null : val.Value.UtcDateTime;
            }
            set {
                DateTimeOffset? val = value is null ? (DateTimeOffset?)null : value.Value;
                RoamingHistoryRetrievalTimeOffset = val;
            }
        }

        /// <summary>
        /// The lists are created here so the Add methods and AddToRecentOnce can use them before
        /// Intialize has run.
        /// </summary>
        [Preserve]
        public BookingHistory()
        {
            Bookings = new List<Booking>();
            ActiveBookings = new List<Booking>();
            RecentLocations = new List<BookingLocation>();
            _sortedBookingsByCreation = new List<Booking>();
        }

        [Ignored]
        public List<Booking> FutureBookings
        {
            get
            {
                // An empty ActiveBookings gives a fresh empty list, but a null one makes the ?.
                // chain below return null.
                if (ActiveBookings?.Count == 0)
                    return new List<Booking>();

                return ActiveBookings?.Where(b => b.DisplayStatus == DispatchStatus.Future).ToList();
            }
        }

        [Ignored]
        public List<Booking> PastBookings
        {
            get
            {
                // Active bookings marked Past come first. They are followed by every booking in
                // Bookings that Except does not match against ActiveBookings under Booking's own
                // equality; Except also drops duplicates.
                List<Booking> bookings = new List<Booking>();

                if (ActiveBookings?.Count > 0)
                {
                    bookings.AddRange(ActiveBookings?.Where(b => b.DisplayStatus == DispatchStatus.Past));
                    IEnumerable<Booking> otherBookings = Bookings.Except(ActiveBookings);
                    bookings.AddRange(otherBookings);
                    return bookings;
                }
                else
                {
                    // With no active bookings, the live Bookings list itself is returned, so a
                    // caller that changes the result changes the history.
                    return Bookings;
                }
            }
        }

        [Ignored]
        public List<Booking> CurrentBookings
        {
            get
            {
                if (ActiveBookings?.Count == 0) 
                    return new List<Booking>();

                // Any active booking that is neither Future nor Past counts as current.
                return ActiveBookings?.Where(b => b.DisplayStatus != DispatchStatus.Future && b.DisplayStatus != DispatchStatus.Past).ToList();
            }
        }

        /// <summary>
        /// Bookings whose status was PickedUp, Accepted, Dispatched, Pending or Updating when
        /// merged; this class never removes entries from it.
        /// </summary>
        [Ignored]
        public IList<Booking> ActiveBookings { get; set; }

        [Ignored]
        public List<BookingLocation> RecentLocations { get; private set; }

        public event EventHandler BookingHistoryChanged;
        public event EventHandler ActiveBookingsChanged;

        /// <summary>
        /// Merges one booking and returns the in-memory copy: either the existing entry with the
        /// same identifier string and roaming flag, or a new clone. Any exception is logged, and
        /// the method returns whatever it had found so far, possibly null.
        /// </summary>
        public Booking AddBooking(Booking booking, Realm realm)
        {
            Booking newBooking = null;

            try 
			{				
				FrozenBooking frozenBooking = new FrozenBooking (booking);
				newBooking = Bookings?.FirstOrDefault(b => b.Identifier?.Identifier == booking.Identifier?.Identifier && b.Identifier?.IsRoaming == booking.Identifier?.IsRoaming);

				if (newBooking is null) 
				{
					// For a new booking, the clone and the caller's object get the same frozen
					// JSON snapshot. The caller's object, not the clone, is written to the realm,
					// so Bookings never holds the managed instance.
					newBooking = booking.Clone () as Booking;
					newBooking.FrozenBooking = JsonConvert.SerializeObject (frozenBooking);
					booking.FrozenBooking = JsonConvert.SerializeObject (frozenBooking);
					Bookings?.Add (newBooking);

					realm.Write (() => 
					{
						realm.Add<Booking>(booking,update:false);
					});
				}

				// Only these five statuses make a booking active. The duplicate check uses
				// BookingIdentifier.Equals, so the same identifier string and roaming flag is not
				// added twice.
				if (booking?.Status == DispatchStatus.PickedUp || 
					booking?.Status == DispatchStatus.Accepted || 
					booking?.Status == DispatchStatus.Dispatched || 
					booking?.Status == DispatchStatus.Pending || 
					booking?.Status == DispatchStatus.Updating) 
				{
					if (ActiveBookings?.FirstOrDefault (b => b.Identifier.Equals (booking.Identifier)) is null) {
						ActiveBookings?.Add (newBooking);
					}
				}

				AddToRecentOnce ();

				// Raised with a null sender, unlike HistoryUpdated.
				BookingHistoryChanged?.Invoke (null, null);

			} 
			catch (Exception e) 
			{
				GlobalBookerModel.Instance.LogMessage ("AddBooking :" + e.StackTrace, LogType.Error);
			}

            return newBooking;
        }

        /// <summary>
        /// Works like AddBooking, except the result joins ActiveBookings whatever its status, and
        /// exceptions are not caught here.
        /// </summary>
        public Booking AddSplitBooking(Booking booking, Realm realm)
        {
                FrozenBooking frozenBooking = new FrozenBooking(booking);
                Booking newBooking = Bookings?.FirstOrDefault(b => b.Identifier?.Identifier == booking.Identifier?.Identifier && b.Identifier?.IsRoaming == booking.Identifier?.IsRoaming);

                if (newBooking is null)
                {
                    newBooking = booking.Clone() as Booking;
                    newBooking.FrozenBooking = JsonConvert.SerializeObject(frozenBooking);
                    booking.FrozenBooking = JsonConvert.SerializeObject(frozenBooking);
                    Bookings?.Add(newBooking);

                    realm.Write(() =>
                    {
                        realm.Add<Booking>(booking, update: false);
                    });
                }

                if (ActiveBookings?.FirstOrDefault(b => b.Identifier.Equals(booking.Identifier)) is null) {
                    ActiveBookings?.Add(newBooking);
                }

                AddToRecentOnce();

                BookingHistoryChanged?.Invoke(null, null);
					
            return newBooking;
        }


		/// <summary>
		/// Records when home or roaming history was fetched, then merges a batch of bookings the
		/// same way AddBooking does.
		/// </summary>
		public void UpdateHistory(List<Booking> bookings, Realm realm, bool isHome, DateTime updateTime)
		{
			// The retrieval time is set inside a write transaction because the object may be
			// managed. It is committed before the loop, so it stays saved even if a later merge
			// throws.
			using (var tr = realm.BeginWrite ()) 
			{
				if (isHome) 
				{
					HomeHistoryRetrievalTime = updateTime;
				} 
				else 
				{
					RoamingHistoryRetrievalTime = updateTime;
				}

				// To write the above propertychanges in realm database
				tr.Commit ();
			}

			foreach (Booking booking in bookings) 
			{
				FrozenBooking frozenBooking = new FrozenBooking (booking);
				Booking newBooking = Bookings?.FirstOrDefault (b => b.Identifier?.Identifier == booking.Identifier?.Identifier && b.Identifier?.IsRoaming == booking.Identifier?.IsRoaming);

				if (newBooking is null) 
				{
					// Here only the object written to the realm receives the frozen snapshot.
					newBooking = booking.Clone () as Booking;
					booking.FrozenBooking = JsonConvert.SerializeObject (frozenBooking);
					Bookings?.Add (newBooking);

					realm.Write (() => 
					{
						realm.Add<Booking>(booking, update:false);
					});
				}

				if (booking.Status==DispatchStatus.PickedUp || 
				    booking.Status==DispatchStatus.Accepted || 
				    booking.Status==DispatchStatus.Dispatched || 
				    booking.Status==DispatchStatus.Pending || 
				    booking.Status==DispatchStatus.Updating) 
				{
					if (ActiveBookings?.FirstOrDefault (b => b.Identifier.Equals (booking.Identifier)) is null) {
						ActiveBookings?.Add (newBooking);
					}
				}
			}
			// RecentLocations and the event are refreshed only when the batch contained bookings.
			if (bookings?.Count > 0) 
			{
				AddToRecentOnce();

				BookingHistoryChanged?.Invoke (null, null);
			}
		}

		/// <summary>
		/// Rebuilds the in-memory lists from every Booking stored in the realm, taking each one's
		/// FrozenBooking JSON as the source of its values.
		/// </summary>
		public void Intialize(Realm realm)
		{
			List<Booking>bookings =realm?.All<Booking>().ToList();

			if (bookings?.Count > 0) 
			{
				foreach (Booking booking in bookings) 
				{
					try 
					{
						// The deserialized snapshot, not the managed object, is what goes into
						// Bookings and ActiveBookings.
						Booking frozenBooking = JsonConvert.DeserializeObject<Booking>(booking.FrozenBooking);
						using (var tr = realm.BeginWrite ()) 
						{
							// The stored booking's identifier is overwritten with a copy of the
							// snapshot's identifier, inside its own write transaction, so the
							// lookups below compare against the snapshot's values.
							booking.Identifier = frozenBooking.Identifier?.Clone () as BookingIdentifier;
							tr.Commit ();
						}
						Booking newBooking = Bookings?.FirstOrDefault (b => b.BkIdentifier == booking.Identifier.Identifier && b.Identifier?.IsRoaming == booking.Identifier?.IsRoaming);
						if (newBooking is null) 
						{
							Bookings?.Add (frozenBooking);
						}

						if (frozenBooking?.Status==DispatchStatus.PickedUp || 
							frozenBooking?.Status==DispatchStatus.Accepted || 
							frozenBooking?.Status==DispatchStatus.Dispatched || 
							frozenBooking?.Status==DispatchStatus.Pending || 
							frozenBooking?.Status==DispatchStatus.Updating) 
						{
							if (ActiveBookings?.FirstOrDefault (b => b.Identifier?.Identifier == booking.Identifier?.Identifier && b.Identifier?.IsRoaming == booking.Identifier?.IsRoaming) is null) {
								ActiveBookings.Add (frozenBooking);
							}
						}
					}
					catch (Exception e) 
					{
						// A failing booking, for example one whose FrozenBooking is null or not
						// valid JSON, is printed and skipped; the remaining bookings still load.
						Console.WriteLine(e);
					}
				}

				BookingHistoryChanged?.Invoke (null, null);
			}
			// RecentLocations is rebuilt even when the realm held no bookings.
			AddToRecentOnce ();
		}

        /// <summary>
        /// Rebuilds RecentLocations from Bookings, newest first by CreatedDateUTC, keeping up to
        /// five locations with each pickup before its destination. Any location whose
        /// HomeScreenAddress matches an existing entry, ignoring case, is skipped. For example, a
        /// newest trip from "Station" to "Airport" followed by one from "STATION" to "Hotel" gives
        /// Station, Airport, Hotel.
        /// </summary>
        void AddToRecentOnce()
        {
            if (Bookings is null)
                return;

            _sortedBookingsByCreation.Clear();
            _sortedBookingsByCreation.AddRange(Bookings);
            _sortedBookingsByCreation.Sort((a, b) =>
            {
                // Pairs where either date is missing compare as equal, so undated bookings get no
                // fixed place in the order.
                if (b.CreatedDateUTC != null && a.CreatedDateUTC != null)
                    return DateTime.Compare(b.CreatedDateUTC.Value, a.CreatedDateUTC.Value);
                return 0;
            });
            if (_sortedBookingsByCreation is null) return;
            RecentLocations.Clear();
            foreach (Booking booking in _sortedBookingsByCreation)
            {
                // The cap of five is checked before each add, so a pickup can fill the fifth slot
                // and its destination is then dropped.
                if (RecentLocations.Count >= 5)
                    break;
                if (RecentLocations.FirstOrDefault(loc => loc?.Address?.HomeScreenAddress?.ToUpper() == booking.Pickup?.Address?.HomeScreenAddress?.ToUpper()) is null)
                    RecentLocations.Add(booking.Pickup);
                if (RecentLocations.Count >= 5)
                    break;
                // A booking may have no destination, so a null destination is skipped.
                if (booking.Destination != null && RecentLocations.FirstOrDefault(loc => loc?.Address?.HomeScreenAddress?.ToUpper() == booking.Destination?.Address?.HomeScreenAddress?.ToUpper()) is null)
                    RecentLocations.Add(booking.Destination);
            }
        }

		/// <summary>
		/// Lets outside code raise BookingHistoryChanged, with this object as the sender.
		/// </summary>
		public void HistoryUpdated()
		{
			this.BookingHistoryChanged?.Invoke (this, null);
		}

		public void ActiveBookingsUpdated()
		{
			this.ActiveBookingsChanged?.Invoke (this, null);
		}

        /// <summary>
        /// Realm hook for this woven class: it creates instances and copies unmanaged values in
        /// when an object is added.
        /// </summary>
        private class RealmHelper : IRealmObjectHelper
        {
            [Preserve]
            public RealmHelper() { }

            public RealmObjectBase CreateInstance()
            {
                return new BookingHistory();
            }

            [Preserve]
            public void CopyToRealm(RealmObjectBase instance, bool update, bool skipDefaults)
            {
                // Copies only the two retrieval times, regardless of update or skipDefaults;
                // CustomerID is reported as the primary key through TryGetPrimaryKeyValue.
                BookingHistory history = (BookingHistory)instance;
                history.HomeHistoryRetrievalTimeOffset = history._homeHistoryRetrievalTime;
                history.RoamingHistoryRetrievalTimeOffset = history._roamingHistoryRetrievalTime;
            }

            [Preserve]
            public bool TryGetPrimaryKeyValue(RealmObject instance, out object value)
            {
                BookingHistory history = (BookingHistory)instance;
                // Always reports success, even when CustomerID is null.
                value = history.CustomerID;
                return true;
            }
        }
    }
}

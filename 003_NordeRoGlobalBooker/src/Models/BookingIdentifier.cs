/*
 * Identifies a booking by an identifier string and a roaming flag, with three further reference
 * fields, and can be stored in Realm or serialized to JSON. Only the five properties marked
 * JsonProperty are serialized. Equality looks at the identifier string and roaming flag alone,
 * which is how BookingHistory finds duplicates. Clone gives an unmanaged copy, and Update copies
 * another identifier's values onto this one. The type reports no primary key to Realm.
 */
using System;
using Newtonsoft.Json;
using PropertyChanged;
using Realms;
using Realms.Weaving;

namespace NordeRo.GlobalBooker.Models
{
    [JsonObject(MemberSerialization.OptIn)]
    [Preserve(true, false)]
    [Woven(typeof(RealmHelper))]
    public class BookingIdentifier : RealmObject, ICloneable, IEquatable<BookingIdentifier>
    {
        /// <summary>
        /// Backing fields used only while the object is unmanaged; CopyToRealm moves their values
        /// into the realm.
        /// </summary>
        private string _identifier;
        private bool _isRoaming;
        private string _systemID;
        private string _urLIdentifier;
        private string _userBookingReference;

        /// <summary>
        /// Managed reads and writes go to the realm; unmanaged writes set the field and raise
        /// PropertyChanged by hand. The other four properties follow the same pattern.
        /// </summary>
        [JsonProperty, DoNotNotify, Preserve, WovenProperty]
        public string Identifier
        {
            get {
                if (IsManaged) {
                    return (string)GetValue("Identifier");
                } else {
                    return _identifier;
                }
            }
            set {
                if (IsManaged) {
                    SetValue ("Identifier", value);
                } else {
                    _identifier = value;
                    RaisePropertyChanged ("Identifier");
                }
            }
        }

        [JsonProperty, DoNotNotify, Preserve, WovenProperty]
        public bool IsRoaming
        {
            get {
                if (IsManaged) {
                    return (bool)GetValue("IsRoaming");
                } else {
                    return _isRoaming;
                }
            }
            set {
                if (IsManaged) {
                    SetValue ("IsRoaming", value);
                } else {
                    _isRoaming = value;
                    RaisePropertyChanged ("IsRoaming");
                }
            }
        }

        [JsonProperty, DoNotNotify, Preserve, WovenProperty]
        public string SystemID
        {
            get {
                if (IsManaged) {
                    return (string)GetValue("SystemID");
                } else {
                    return _systemID;
                }
            }
            set {
                if (IsManaged) {
                    SetValue ("SystemID", value);
                } else {
                    _systemID = value;
                    RaisePropertyChanged ("SystemID");
                }
            }
        }

        [JsonProperty, DoNotNotify, Preserve, WovenProperty]
        public string URLIdentifier
        {
            get {
                if (IsManaged) {
                    return (string)GetValue("URLIdentifier");
                } else {
                    return _urLIdentifier;
                }
            }
            set {
                if (IsManaged) {
                    SetValue ("URLIdentifier", value);
                } else {
                    _urLIdentifier = value;
                    RaisePropertyChanged ("URLIdentifier");
                }
            }
        }

        [JsonProperty, DoNotNotify, Preserve, WovenProperty]
        public string UserBookingReference
        {
            get {
                if (IsManaged) {
                    return (string)GetValue("UserBookingReference");
                } else {
                    return _userBookingReference;
                }
            }
            set {
                if (IsManaged) {
                    SetValue ("UserBookingReference", value);
                } else {
                    _userBookingReference = value;
                    RaisePropertyChanged ("UserBookingReference");
                }
            }
        }

        /// <summary>
        /// Builds a new unmanaged identifier with the same values. string.Clone returns the same
        /// string instance, so the strings are shared rather than copied.
        /// </summary>
        public object Clone()
        {
            BookingIdentifier clone = new BookingIdentifier();
            clone.Identifier = Identifier?.Clone() as string;
            clone.IsRoaming = IsRoaming;
            clone.SystemID = SystemID?.Clone() as string;
            clone.URLIdentifier = URLIdentifier?.Clone() as string;
            clone.UserBookingReference = UserBookingReference?.Clone() as string;

            return clone;
        }

        /// <summary>
        /// Overwrites all five values from another identifier; a null argument leaves this one
        /// unchanged. If this object is managed, the call must run inside a write transaction.
        /// </summary>
        public void Update(BookingIdentifier bookingIdentifier)
        {
            if (bookingIdentifier == null)
                return;
            Identifier = bookingIdentifier.Identifier?.Clone() as string;
            IsRoaming = bookingIdentifier.IsRoaming;
            SystemID = bookingIdentifier.SystemID?.Clone() as string;
            URLIdentifier = bookingIdentifier.URLIdentifier?.Clone() as string;
            UserBookingReference = bookingIdentifier.UserBookingReference?.Clone() as string;
        }

        /// <summary>
        /// Only Identifier and IsRoaming count, so two identifiers that differ only in SystemID or
        /// the reference fields are equal. Casting to object compares the reference to null
        /// directly.
        /// </summary>
        public bool Equals(BookingIdentifier other)
        {
            if ((object)other == null)
                return false;
            return Identifier == other.Identifier && IsRoaming == other.IsRoaming;
        }

        [Preserve]
        public BookingIdentifier() { }

        private class RealmHelper : IRealmObjectHelper
        {
            [Preserve]
            public RealmHelper() { }

            public RealmObjectBase CreateInstance()
            {
                return new BookingIdentifier();
            }

            /// <summary>
            /// With skipDefaults set, null strings and a false IsRoaming are not written, leaving
            /// the realm's defaults; otherwise every field is copied.
            /// </summary>
            [Preserve]
            public void CopyToRealm(RealmObjectBase instance, bool update, bool skipDefaults)
            {
                BookingIdentifier identifier = (BookingIdentifier)instance;
                if (!skipDefaults || identifier._identifier != null)
                    identifier.Identifier = identifier._identifier;
                if (!skipDefaults || identifier._isRoaming)
                    identifier.IsRoaming = identifier._isRoaming;
                if (!skipDefaults || identifier._systemID != null)
                    identifier.SystemID = identifier._systemID;
                if (!skipDefaults || identifier._urLIdentifier != null)
                    identifier.URLIdentifier = identifier._urLIdentifier;
                if (!skipDefaults || identifier._userBookingReference != null)
                    identifier.UserBookingReference = identifier._userBookingReference;
            }

            /// <summary>
            /// Returning false tells Realm that this type has no primary key.
            /// </summary>
            [Preserve]
            public bool TryGetPrimaryKeyValue(RealmObject instance, out object value)
            {
                value = null;
                return false;
            }
        }
    }
}

/*
 * Holds one booking location as a Realm object that works both detached and stored. Each woven
 * property uses its private backing field while the object is unmanaged, raising PropertyChanged
 * itself, and switches to Realm's GetValue and SetValue once IsManaged is true. When the object is
 * added to a Realm, the nested RealmHelper's CopyToRealm pushes the backing fields into storage
 * and adds the linked Address and Remark objects first. Clone and Update copy each value into a
 * new or existing instance, cloning the linked objects instead of sharing references.
 */
using System;
using Realms;
using Realms.Weaving;

using Newtonsoft.Json;
using PropertyChanged;

namespace NordeRo.GlobalBooker.Models
{
    [Preserve(AllMembers = true)]
    [Woven(typeof(RealmHelper))]
    public class BookingLocation : RealmObject, ICloneable
    {
        /// <summary>
        /// These fields hold the values only until the object becomes managed; after that the
        /// getters read the Realm copy and ignore these fields.
        /// </summary>
        private string identifier;
        private int addressTypeInt;
        private string locationIdentifier;
        private Address address;
        private NameIdentifierPair remark;

        /// <summary>
        /// Unmanaged sets raise PropertyChanged by hand because DoNotNotify stops the weaver from
        /// injecting its own notification; managed sets go straight to the Realm.
        /// </summary>
        [Preserve]
        [DoNotNotify]
        [WovenProperty]
        public string Identifier
        {
            get => IsManaged ? (string)GetValue(nameof(Identifier)) : identifier;
            set
            {
                if(!IsManaged)
                {
                    identifier = value;
                    RaisePropertyChanged(nameof(Identifier));
                }
                else
                {
                    SetValue(nameof(Identifier), value);
                }
            }
        }
        
        /// <summary>
        /// Stored as an int, with the enum exposed through AddressType, which Realm ignores;
        /// JsonIgnore keeps the raw number out of JSON.
        /// </summary>
        [Preserve]
        [DoNotNotify]
        [WovenProperty]
        [JsonIgnore]
        public int AddressTypeInt
        {
            get => IsManaged ? (int)GetValue(nameof(AddressTypeInt)) : addressTypeInt;
            set
            {
                if (!IsManaged)
                {
                    addressTypeInt = value;
                    RaisePropertyChanged(nameof(AddressTypeInt));
                }
                else
                {
                    SetValue(nameof(AddressTypeInt), value);
                }
            }
        }

        /// <summary>
        /// Casts without a range check, so a stored 7 reads back as (LocationAddressType)7 even if
        /// the enum defines no such member.
        /// </summary>
        [Ignored]
        public LocationAddressType AddressType
        {
            get => (LocationAddressType)AddressTypeInt;
            set => AddressTypeInt = (int)value;
        }

        [Preserve]
        [DoNotNotify]
        [WovenProperty]
        public string LocationIdentifier
        {
            get => IsManaged ? (string)GetValue(nameof(LocationIdentifier)) : locationIdentifier;
            set
            {
                if (!IsManaged)
                {
                    locationIdentifier = value;
                    RaisePropertyChanged(nameof(LocationIdentifier));
                }
                else
                {
                    SetValue(nameof(LocationIdentifier), value);
                }
            }
        }

        [Preserve]
        [DoNotNotify]
        [WovenProperty]
        public Address Address
        {
            get => IsManaged ? (Address)(RealmObjectBase)GetValue(nameof(Address)) : address;
            set
            {
                if (!IsManaged)
                {
                    address = value;
                    RaisePropertyChanged(nameof(Address));
                }
                else
                {
                    SetValue(nameof(Address), (RealmObjectBase)value);
                }
            }
        }

        [Preserve]
        [DoNotNotify]
        [WovenProperty]
        public NameIdentifierPair Remark
        {
            get => IsManaged ? (NameIdentifierPair)(RealmObjectBase)GetValue(nameof(Remark)) : remark;
            set
            {
                if (!IsManaged)
                {
                    remark = value;
                    RaisePropertyChanged(nameof(Remark));
                }
                else
                {
                    SetValue(nameof(Remark), (RealmObjectBase)value);
                }
            }
        }

        [Preserve]
        public BookingLocation() { }

        /// <summary>
        /// Clone on a string returns the same instance, so only Address and Remark get new objects;
        /// the 'as' casts turn a clone of an unexpected type into null.
        /// </summary>
        public object Clone()
        {
            return new BookingLocation
            {
                Identifier = Identifier?.Clone() as string,
                AddressType = AddressType,
                LocationIdentifier = LocationIdentifier?.Clone() as string,
                Address = Address?.Clone() as Address,
                Remark = Remark?.Clone() as NameIdentifierPair
            };
        }
        /// <summary>
        /// Overwrites all five values from bookingLocation, which must not be null because its
        /// first property is read without a check; linked objects are replaced by clones instead of
        /// shared references.
        /// </summary>
        public void Update(BookingLocation bookingLocation)
        {
            Identifier = bookingLocation.Identifier?.Clone() as string;
            AddressType = bookingLocation.AddressType;
            LocationIdentifier = bookingLocation.LocationIdentifier?.Clone() as string;
            Address = bookingLocation.Address?.Clone() as Address;
            Remark = bookingLocation.Remark?.Clone() as NameIdentifierPair;
        }

        private class RealmHelper : IRealmObjectHelper
        {
            [Preserve]
            public RealmHelper() { }

            public RealmObjectBase CreateInstance()
            {
                return new BookingLocation();
            }

            [Preserve]
            public void CopyToRealm(RealmObjectBase instance, bool update, bool skipDefaults)
            {
                var location = (BookingLocation)instance;
                // With skipDefaults set, a null string or a zero type is not written, which leaves
                // the stored default in place.
                if (!skipDefaults || location.identifier != null)
                {
                    location.Identifier = location.identifier;
                }
                if (!skipDefaults || location.addressTypeInt != 0)
                {
                    location.AddressTypeInt = location.addressTypeInt;
                }
                if (!skipDefaults || location.locationIdentifier != null)
                {
                    location.LocationIdentifier = location.locationIdentifier;
                }
                // A non-null linked object is added to this object's Realm first, passing on the
                // update flag, so that the assignment below links to a stored object; the
                // assignment runs even when the field is null, leaving the link empty.
                if (location.address != null)
                {
                    location.Realm.Add(location.address, update);
                }
                location.Address = location.address;
                if (location.remark != null)
                {
                    location.Realm.Add(location.remark, update);
                }
                location.Remark = location.remark;
            }

            /// <summary>
            /// Returns false with a null value because this type has no primary key.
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

/*
 * Holds one fleet service's booking settings as a Realm object that works both before and after it
 * is added to a realm. Each scalar property uses its backing field while unmanaged and raises the
 * change notification itself. Once managed, it reads and writes the realm through GetValue and
 * SetValue, keyed by the property name. List properties start with the lists the constructor
 * creates; once the object is managed, every get fetches the list from the realm instead. Payment
 * methods are stored as integers and exposed as BookingPaymentMethod values through wrapper
 * properties. Clone builds a detached copy, and Update overwrites this instance's values from
 * another instance.
 */
using System.Collections.Generic;
using System;
using Realms;
using Newtonsoft.Json;
using System.Linq;
using Android.App;
using PropertyChanged;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Preserve with AllMembers keeps the platform linker from removing any member of this class.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class FleetServiceSettings : RealmObject, ICloneable
    {
        /// <summary>
        /// Backing fields are used only while the object is unmanaged. Once it is managed, the
        /// scalar properties bypass them, and each list get replaces the list fields with the
        /// realm's lists.
        /// </summary>
        int _ParentHash;
        string _Name;
        string _Identifier;
        bool _PreferredServiceEnabled;
        string _PreferredServiceMessage;
        float? _PreferredServiceMinimumFare;
        bool _FixedPriceBidEnabled;
        int? _FixedPriceBidRange;
        /// <summary>
        /// Backs DefaultPaymentMethodInt, not the enum-typed DefaultPaymentMethod property.
        /// </summary>
        int _DefaultPaymentMethod;
        bool _TipsEnabled;
        /// <summary>
        /// Raw integers that the PaymentMethods property casts to and from BookingPaymentMethod.
        /// </summary>
        IList<int> _PaymentMethods;
        IList<string> _CarTypeIdentifiers;
        IList<BookingPaymentFacility> _BookingPaymentFacilities;
        bool _OutloadTargetSelectionEnabled;

        #region Constructors
        /// <summary>
        /// The constructor fills the list fields, so an unmanaged instance keeps its own lists and
        /// the Realm lookup in the list getters runs once the object is managed.
        /// </summary>
        [Preserve]
        public FleetServiceSettings()
        {
            _PaymentMethods = new List<int>();
            _CarTypeIdentifiers = new List<string>();
            _BookingPaymentFacilities = new List<BookingPaymentFacility>();
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// JsonIgnore keeps this value out of JSON, but it is still a persisted realm property,
        /// because only the Realm Ignored attribute removes a property from the schema.
        /// </summary>
        [JsonIgnoreAttribute]
        [DoNotNotify]
        public int ParentHash
        {
            get
            {
                // IsManaged turns true once the object is added to a realm. From then on the value
                // lives in the realm under the string nameof produces, so renaming the property
                // also renames what the realm looks up.
                if (IsManaged)
                {
                    return (int)GetValue(nameof(ParentHash));
                }

                return _ParentHash;
            }
            set
            {
                // Unmanaged writes go to the field and raise the notification by hand. DoNotNotify
                // keeps the PropertyChanged weaver from injecting a second notification.
                if (!IsManaged)
                {
                    _ParentHash = value;
                    RaisePropertyChanged(nameof(ParentHash));
                }
                else
                {
                    // Setting a value on a managed object writes to the realm, so it must happen
                    // inside a write transaction.
                    SetValue(nameof(ParentHash), value);
                }
            }
        }

        [DoNotNotify]
        public string Name
        {
            get
            {
                if (IsManaged)
                {
                    return (string)GetValue(nameof(Name));
                }

                return _Name;
            }
            set
            {
                if (!IsManaged)
                {
                    _Name = value;
                    RaisePropertyChanged(nameof(Name));
                }
                else
                {
                    SetValue(nameof(Name), value);
                }
            }
        }

        [DoNotNotify]
        public string Identifier
        {
            get
            {
                if (IsManaged)
                {
                    return (string)GetValue(nameof(Identifier));
                }

                return _Identifier;
            }
            set
            {
                if (!IsManaged)
                {
                    _Identifier = value;
                    RaisePropertyChanged(nameof(Identifier));
                }
                else
                {
                    SetValue(nameof(Identifier), value);
                }
            }
        }

        [DoNotNotify]
        public bool PreferredServiceEnabled
        {
            get
            {
                if (IsManaged)
                {
                    return (bool)GetValue(nameof(PreferredServiceEnabled));
                }

                return _PreferredServiceEnabled;
            }
            set
            {
                if (!IsManaged)
                {
                    _PreferredServiceEnabled = value;
                    RaisePropertyChanged(nameof(PreferredServiceEnabled));
                }
                else
                {
                    SetValue(nameof(PreferredServiceEnabled), value);
                }
            }
        }

        [DoNotNotify]
        public string PreferredServiceMessage
        {
            get
            {
                if (IsManaged)
                {
                    return (string)GetValue(nameof(PreferredServiceMessage));
                }

                return _PreferredServiceMessage;
            }
            set
            {
                if (!IsManaged)
                {
                    _PreferredServiceMessage = value;
                    RaisePropertyChanged(nameof(PreferredServiceMessage));
                }
                else
                {
                    SetValue(nameof(PreferredServiceMessage), value);
                }
            }
        }

        [DoNotNotify]
        public float? PreferredServiceMinimumFare
        {
            get
            {
                if (IsManaged)
                {
                    return (float?)GetValue(nameof(PreferredServiceMinimumFare));
                }

                return _PreferredServiceMinimumFare;
            }
            set
            {
                if (!IsManaged)
                {
                    _PreferredServiceMinimumFare = value;
                    RaisePropertyChanged(nameof(PreferredServiceMinimumFare));
                }
                else
                {
                    SetValue(nameof(PreferredServiceMinimumFare), value);
                }
            }
        }

        [DoNotNotify]
        public bool FixedPriceBidEnabled
        {
            get
            {
                if (IsManaged)
                {
                    return (bool)GetValue(nameof(FixedPriceBidEnabled));
                }

                return _FixedPriceBidEnabled;
            }
            set
            {
                if (!IsManaged)
                {
                    _FixedPriceBidEnabled = value;
                    RaisePropertyChanged(nameof(FixedPriceBidEnabled));
                }
                else
                {
                    SetValue(nameof(FixedPriceBidEnabled), value);
                }
            }
        }

        [DoNotNotify]
        public int? FixedPriceBidRange
        {
            get
            {
                if (IsManaged)
                {
                    return (int?)GetValue(nameof(FixedPriceBidRange));
                }

                return _FixedPriceBidRange;
            }
            set
            {
                if (!IsManaged)
                {
                    _FixedPriceBidRange = value;
                    RaisePropertyChanged(nameof(FixedPriceBidRange));
                }
                else
                {
                    SetValue(nameof(FixedPriceBidRange), value);
                }
            }
        }

        /// <summary>
        /// Excluded from JSON; JSON carries the enum-typed PaymentMethods view instead.
        /// </summary>
        [JsonIgnoreAttribute]
        public IList<int> PaymentMethodsInt
        {
            get
            {
                // A managed instance, or one whose field is null, looks the list up from the realm
                // by this property's name.
                if (IsManaged || _PaymentMethods == null)
                {
                    // On a managed instance this replaces the field with the realm's list, so Add
                    // and Clear on the returned list change stored data.
                    _PaymentMethods = GetListValue<int>(nameof(PaymentMethodsInt));
                }

                return _PaymentMethods;
            }
        }

        /// <summary>
        /// Ignored keeps this wrapper out of the realm schema, so only the integers in
        /// PaymentMethodsInt are stored. The wrapper is still serialized to and from JSON.
        /// </summary>
        [Ignored]
        public List<BookingPaymentMethod> PaymentMethods
        {
            get
            {
                // A missing or empty list yields null, not an empty list, so callers must handle
                // null. Each get builds a new list, so editing the result does not change the
                // stored integers.
                if (!(PaymentMethodsInt?.Count > 0))
                {
                    return null;
                }

                var paymentMethods = new List<BookingPaymentMethod>();
                foreach (var item in PaymentMethodsInt)
                {
                    // A plain cast keeps integers that match no enum member as they are, without
                    // any validation.
                    paymentMethods.Add((BookingPaymentMethod)item);
                }
                return paymentMethods;
            }
            set
            {
                // The setter always clears first, so assigning null or an empty list leaves no
                // payment methods. For example, assigning a two-item list over three stored
                // integers leaves exactly two integers.
                PaymentMethodsInt.Clear();
                if (!(value?.Count > 0))
                {
                    return;
                }

                foreach (var item in value)
                {
                    PaymentMethodsInt.Add((int)item);
                }
            }
        }

        /// <summary>
        /// The stored integer form of the default method; it is excluded from JSON in favour of the
        /// enum property below.
        /// </summary>
        [JsonIgnoreAttribute]
        [DoNotNotify]
        public int DefaultPaymentMethodInt
        {
            get
            {
                if (IsManaged)
                {
                    return (int)GetValue(nameof(DefaultPaymentMethodInt));
                }

                return _DefaultPaymentMethod;
            }
            set
            {
                if (!IsManaged)
                {
                    _DefaultPaymentMethod = value;
                    RaisePropertyChanged(nameof(DefaultPaymentMethodInt));
                }
                else
                {
                    SetValue(nameof(DefaultPaymentMethodInt), value);
                }
            }
        }

        /// <summary>
        /// An enum view with no storage of its own: reads and writes go through
        /// DefaultPaymentMethodInt, so they follow its managed or unmanaged path.
        /// </summary>
        public BookingPaymentMethod DefaultPaymentMethod
        {
            get
            {
                return (BookingPaymentMethod)DefaultPaymentMethodInt;
            }
            set
            {
                DefaultPaymentMethodInt = (int)value;
            }
        }

        [DoNotNotify]
        public bool TipsEnabled
        {
            get
            {
                if (IsManaged)
                {
                    return (bool)GetValue(nameof(TipsEnabled));
                }

                return _TipsEnabled;
            }
            set
            {
                if (!IsManaged)
                {
                    _TipsEnabled = value;
                    RaisePropertyChanged(nameof(TipsEnabled));
                }
                else
                {
                    SetValue(nameof(TipsEnabled), value);
                }
            }
        }

        public IList<string> CarTypeIdentifiers
        {
            get
            {
                // Same lookup rule as PaymentMethodsInt: a managed instance gets the realm's list
                // on each read.
                if (IsManaged || _CarTypeIdentifiers == null)
                {
                    _CarTypeIdentifiers = GetListValue<string>(nameof(CarTypeIdentifiers));
                }

                return _CarTypeIdentifiers;
            }
        }

        public IList<BookingPaymentFacility> BookingPaymentFacilities
        {
            get
            {
                if (IsManaged || _BookingPaymentFacilities == null)
                {
                    // Facility objects in a managed list belong to the realm along with this
                    // object.
                    _BookingPaymentFacilities = GetListValue<BookingPaymentFacility>(nameof(BookingPaymentFacilities));
                }

                return _BookingPaymentFacilities;
            }
        }

        [DoNotNotify]
        public bool OutloadTargetSelectionEnabled
        {
            get
            {
                if (IsManaged)
                {
                    return (bool)GetValue(nameof(OutloadTargetSelectionEnabled));
                }

                return _OutloadTargetSelectionEnabled;
            }
            set
            {
                if (!IsManaged)
                {
                    _OutloadTargetSelectionEnabled = value;
                    RaisePropertyChanged(nameof(OutloadTargetSelectionEnabled));
                }
                else
                {
                    SetValue(nameof(OutloadTargetSelectionEnabled), value);
                }
            }
        }

		#endregion Properties

		#region Methods

        /// <summary>
        /// Returns the display text for a payment method. A matching entry in
        /// BookingPaymentFacilities takes priority, and only the first match counts when several
        /// share a method.
        /// </summary>
        public string PaymentMethodDescription(BookingPaymentMethod paymentMethod)
        {
            var paymentFacility = BookingPaymentFacilities?.FirstOrDefault(pf => pf.PaymentFacility == paymentMethod);
            if (paymentFacility != null)
            {
                // The facility's Label is returned as it is, even if it is null or empty; there is
                // no fallback to the built-in text.
                return paymentFacility.Label;
            }

            // Without a facility, the text comes from Android string resources. For example, Card
            // with no Card facility returns the card resource string. None, and any value outside
            // the listed cases, fall back to the cash text.
            switch (paymentMethod)
            {
                case BookingPaymentMethod.Cash:
                case BookingPaymentMethod.None:
                    return Application.Context.GetString(Resource.String.cash);
                case BookingPaymentMethod.Account:
                    return Application.Context.GetString(Resource.String.account);
                case BookingPaymentMethod.Card:
                    return Application.Context.GetString(Resource.String.card);
                case BookingPaymentMethod.Other:
                    return Application.Context.GetString(Resource.String.other);
                default:
                    return Application.Context.GetString(Resource.String.cash);
            }
        }

        /// <summary>
        /// Returns a new unmanaged instance. Its lists are the ones its constructor created, so the
        /// copy can be edited or added to a realm without touching the source's lists.
        /// </summary>
        public object Clone()
        {
            var fleetServiceSettings = new FleetServiceSettings()
            {
                Name = Name?.Clone() as string,
                Identifier = Identifier?.Clone() as string,
                PreferredServiceEnabled = PreferredServiceEnabled,
                PreferredServiceMessage = PreferredServiceMessage?.Clone() as string,
                PreferredServiceMinimumFare = PreferredServiceMinimumFare,
                FixedPriceBidEnabled = FixedPriceBidEnabled,
                FixedPriceBidRange = FixedPriceBidRange,
                DefaultPaymentMethod = DefaultPaymentMethod,
                TipsEnabled = TipsEnabled,
                OutloadTargetSelectionEnabled = OutloadTargetSelectionEnabled
            };

            // Each list is copied element by element, because the list properties have no setters.
            if (CarTypeIdentifiers?.Count > 0)
            {
                foreach (var item in CarTypeIdentifiers)
                {
                    fleetServiceSettings.CarTypeIdentifiers?.Add(item);
                }
            }

            // Facility objects are added as the same instances, not clones, so the copy and the
            // source share them.
            if (BookingPaymentFacilities?.Count > 0)
            {
                foreach (var item in BookingPaymentFacilities)
                {
                    fleetServiceSettings.BookingPaymentFacilities.Add(item);
                }
            }

            // The count check goes through the converted PaymentMethods view, but the raw integers
            // are copied, so values with no enum member are kept.
            if (PaymentMethods?.Count > 0)
            {
                foreach (var item in PaymentMethodsInt)
                {
                    fleetServiceSettings.PaymentMethodsInt.Add(item);
                }
            }

            return fleetServiceSettings;
        }

        /// <summary>
        /// Overwrites this instance's settings with another's; a null argument leaves everything
        /// unchanged. Every assignment goes through the setters, so on a managed instance the whole
        /// call must run inside one write transaction.
        /// </summary>
        public void Update(FleetServiceSettings fleetServiceSettings)
        {
            if (fleetServiceSettings == null)
            {
                return;
            }

            Name = fleetServiceSettings.Name?.Clone() as string;
            Identifier = fleetServiceSettings.Identifier?.Clone() as string;
            PreferredServiceEnabled = fleetServiceSettings.PreferredServiceEnabled;
            PreferredServiceMessage = fleetServiceSettings.PreferredServiceMessage?.Clone() as string;
            PreferredServiceMinimumFare = fleetServiceSettings.PreferredServiceMinimumFare;
            FixedPriceBidEnabled = fleetServiceSettings.FixedPriceBidEnabled;
            FixedPriceBidRange = fleetServiceSettings.FixedPriceBidRange;
            // The PaymentMethods getter builds a fresh list, so the source's values are read
            // before the setter's Clear runs. A source with no payment methods clears this one.
            PaymentMethods = fleetServiceSettings.PaymentMethods;
            DefaultPaymentMethod = fleetServiceSettings.DefaultPaymentMethod;
            TipsEnabled = fleetServiceSettings.TipsEnabled;
            // Lists are cleared and refilled rather than replaced, because the list properties
            // have no setters. On a managed instance this edits the stored lists in place.
            CarTypeIdentifiers?.Clear();
            foreach (var carTypeIdentifier in fleetServiceSettings.CarTypeIdentifiers)
            {
                CarTypeIdentifiers?.Add(carTypeIdentifier?.Clone() as string);
            }
            // Booking Payment Facilities
            BookingPaymentFacilities?.Clear();
            foreach (var bookingPaymentFacility in fleetServiceSettings?.BookingPaymentFacilities)
            {
                // Unlike Clone, this clones each facility, so this instance does not share
                // facility objects with the source.
                BookingPaymentFacilities?.Add(bookingPaymentFacility?.Clone() as BookingPaymentFacility);
            }
            OutloadTargetSelectionEnabled = fleetServiceSettings.OutloadTargetSelectionEnabled;
        }
        #endregion Methods
    }
}

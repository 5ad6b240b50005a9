/*
 * Stores a booking's notification choices as seven nullable flags in a Realm object usable both
 * detached and stored. Each property uses its backing field while unmanaged, raising
 * PropertyChanged by hand, and Realm's GetValue and SetValue once managed. A constructor seeds two
 * flags from customer settings, Clone and Update copy all seven, and the nested RealmHelper pushes
 * the backing fields into the Realm when the object is added. A null flag stays null through
 * cloning, updating and storing instead of becoming false.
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
    public class BookingOptions : RealmObject, ICloneable
    {
        /// <summary>
        /// Nullable so a flag can stay unset; all seven start as null on an instance made with the
        /// parameterless constructor.
        /// </summary>
        private bool? emailOnApproach;
        private bool? emailOnDelivery;
        private bool? emailOnPickup;
        private bool? messageOnApproach;
        private bool? callOnApproach;
        private bool? customerCallOut;
        private bool? emailBookingDetails;

        /// <summary>
        /// JSON uses the short key EOA here, and each other flag has its own three-letter key, so
        /// renaming the C# property does not change the serialized name.
        /// </summary>
        [Preserve]
        [DoNotNotify]
        [WovenProperty]
        [JsonProperty("EOA")]
        public bool? EmailOnApproach
        {
            // Once managed, the value comes from the Realm and the backing field is no longer
            // read, so emailOnApproach can differ from the stored value after later managed sets.
            get => IsManaged ? (bool?)GetValue(nameof(EmailOnApproach)) : emailOnApproach;
            set
            {
                if (!IsManaged)
                {
                    emailOnApproach = value;
                    RaisePropertyChanged(nameof(EmailOnApproach));
                }
                else
                {
                    SetValue(nameof(EmailOnApproach), value);
                }
            }
        }
        
        [Preserve]
        [DoNotNotify]
        [WovenProperty]
        [JsonProperty("EOD")]
        public bool? EmailOnDelivery
        {
            get => IsManaged ? (bool?)GetValue(nameof(EmailOnDelivery)) : emailOnDelivery;
            set
            {
                if (!IsManaged)
                {
                    emailOnDelivery = value;
                    RaisePropertyChanged(nameof(EmailOnDelivery));
                }
                else
                {
                    SetValue(nameof(EmailOnDelivery), value);
                }
            }
        }

        [Preserve]
        [DoNotNotify]
        [WovenProperty]
        [JsonProperty("EOP")]
        public bool? EmailOnPickup
        {
            get => IsManaged ? (bool?)GetValue(nameof(EmailOnPickup)) : emailOnPickup;
            set
            {
                if (!IsManaged)
                {
                    emailOnPickup = value;
                    RaisePropertyChanged(nameof(EmailOnPickup));
                }
                else
                {
                    SetValue(nameof(EmailOnPickup), value);
                }
            }
        }

        [Preserve]
        [DoNotNotify]
        [WovenProperty]
        [JsonProperty("MOA")]
        public bool? MessageOnApproach
        {
            get => IsManaged ? (bool?)GetValue(nameof(MessageOnApproach)) : messageOnApproach;
            set
            {
                if (!IsManaged)
                {
                    messageOnApproach = value;
                    RaisePropertyChanged(nameof(MessageOnApproach));
                }
                else
                {
                    SetValue(nameof(MessageOnApproach), value);
                }
            }
        }

        [Preserve]
        [DoNotNotify]
        [WovenProperty]
        [JsonProperty("COA")]
        public bool? CallOnApproach
        {
            get => IsManaged ? (bool?)GetValue(nameof(CallOnApproach)) : callOnApproach;
            set
            {
                if (!IsManaged)
                {
                    callOnApproach = value;
                    RaisePropertyChanged(nameof(CallOnApproach));
                }
                else
                {
                    SetValue(nameof(CallOnApproach), value);
                }
            }
        }

        [Preserve]
        [DoNotNotify]
        [WovenProperty]
        [JsonProperty("CCO")]
        public bool? CustomerCallOut
        {
            get => IsManaged ? (bool?)GetValue(nameof(CustomerCallOut)) : customerCallOut;
            set
            {
                if (!IsManaged)
                {
                    customerCallOut = value;
                    RaisePropertyChanged(nameof(CustomerCallOut));
                }
                else
                {
                    SetValue(nameof(CustomerCallOut), value);
                }
            }
        }

        [Preserve]
        [DoNotNotify]
        [WovenProperty]
        [JsonProperty("EBD")]
        public bool? EmailBookingDetails
        {
            get => IsManaged ? (bool?)GetValue(nameof(EmailBookingDetails)) : emailBookingDetails;
            set
            {
                if (!IsManaged)
                {
                    emailBookingDetails = value;
                    RaisePropertyChanged(nameof(EmailBookingDetails));
                }
                else
                {
                    SetValue(nameof(EmailBookingDetails), value);
                }
            }
        }

        [Preserve]
        public BookingOptions() { }
        /// <summary>
        /// Only two flags come from settings: EmailOnApproach from EmailOnApproach, and
        /// MessageOnApproach from SMSOnApproach; the other five stay null. A null settings argument
        /// throws NullReferenceException.
        /// </summary>
        public BookingOptions(CustomerSettings settings)
        {
            EmailOnApproach = settings.EmailOnApproach;
            MessageOnApproach = settings.SMSOnApproach;
        }

        /// <summary>
        /// A plain assignment copies each flag because bool? is a value type; the new instance is
        /// unmanaged even when the source is stored.
        /// </summary>
        public object Clone()
        {
            return new BookingOptions
            {
                EmailOnApproach = EmailOnApproach,
                EmailOnDelivery = EmailOnDelivery,
                EmailOnPickup = EmailOnPickup,
                MessageOnApproach = MessageOnApproach,
                CallOnApproach = CallOnApproach,
                CustomerCallOut = CustomerCallOut,
                EmailBookingDetails = EmailBookingDetails
            };
        }
        /// <summary>
        /// A null argument leaves this instance unchanged; otherwise all seven flags are
        /// overwritten, nulls included, so this cannot merge only the flags that are set. Example:
        /// source EmailOnPickup null and this one true gives null.
        /// </summary>
        public void Update(BookingOptions bookingOptions)
        {
            if(bookingOptions is null)
            {
                return;
            }

            EmailOnApproach = bookingOptions.EmailOnApproach;
            EmailOnDelivery = bookingOptions.EmailOnDelivery;
            EmailOnPickup = bookingOptions.EmailOnPickup;
            MessageOnApproach = bookingOptions.MessageOnApproach;
            CallOnApproach = bookingOptions.CallOnApproach;
            CustomerCallOut = bookingOptions.CustomerCallOut;
            EmailBookingDetails = bookingOptions.EmailBookingDetails;
        }

        private class RealmHelper : IRealmObjectHelper
        {
            [Preserve]
            public RealmHelper() { }

            public RealmObjectBase CreateInstance()
            {
                return new BookingOptions();
            }

            [Preserve]
            public void CopyToRealm(RealmObjectBase instance, bool update, bool skipDefaults)
            {
                // These flags are written regardless of skipDefaults, so a null flag is stored
                // explicitly. Realm calls this once the instance is managed, so each assignment
                // reads the backing field and writes it through SetValue.
                var options = (BookingOptions)instance;
                options.EmailOnApproach = options.emailOnApproach;
                options.EmailOnDelivery = options.emailOnDelivery;
                options.EmailOnPickup = options.emailOnPickup;
                options.MessageOnApproach = options.messageOnApproach;
                options.CallOnApproach = options.callOnApproach;
                options.CustomerCallOut = options.customerCallOut;
                options.EmailBookingDetails = options.emailBookingDetails;
            }

            /// <summary>
            /// Returns false with a null value: the type has no primary key, so Realm cannot match
            /// an existing object by key.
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

/*
 * Records one payment facility of a booking, a payment method plus a display label, as a Realm
 * object that works detached or stored. The method is stored as an int and exposed as a
 * BookingPaymentMethod enum through an ignored wrapper property. The nested RealmHelper writes the
 * backing fields into the Realm when the object is added.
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
    public class BookingPaymentFacility : RealmObject, ICloneable
    {
        private int paymentFacilityInt;
        private string label;

        /// <summary>
        /// JsonIgnore hides the raw int, while the wrapper below is serialized under the name
        /// PaymentFacility, so JSON carries the enum and Realm carries the int.
        /// </summary>
        [Preserve]
        [DoNotNotify]
        [WovenProperty]
        [JsonIgnore]
        public int PaymentFacilityInt
        {
            get => IsManaged ? (int)GetValue(nameof(PaymentFacilityInt)) : paymentFacilityInt;
            set
            {
                if (!IsManaged)
                {
                    paymentFacilityInt = value;
                    RaisePropertyChanged(nameof(PaymentFacilityInt));
                }
                else
                {
                    SetValue(nameof(PaymentFacilityInt), value);
                }
            }
        }

        [Ignored]
        [JsonProperty("PaymentFacility")]
        public BookingPaymentMethod PaymentFacility
        {
            get => (BookingPaymentMethod)PaymentFacilityInt;
            set => PaymentFacilityInt = (int)value;
        }

        [Preserve]
        [DoNotNotify]
        [WovenProperty]
        public string Label
        {
            get => IsManaged ? (string)GetValue(nameof(Label)) : label;
            set
            {
                if (!IsManaged)
                {
                    label = value;
                    RaisePropertyChanged(nameof(Label));
                }
                else
                {
                    SetValue(nameof(Label), value);
                }
            }
        }

        [Preserve]
        public BookingPaymentFacility() { }

        /// <summary>
        /// Copies the int directly, so a method value the enum does not define survives cloning
        /// unchanged; Label stays the same string instance.
        /// </summary>
        public object Clone()
        {
            return new BookingPaymentFacility
            {
                PaymentFacilityInt = PaymentFacilityInt,
                Label = Label?.Clone() as string
            };
        }

        private class RealmHelper : IRealmObjectHelper
        {
            [Preserve]
            public RealmHelper() { }

            public RealmObjectBase CreateInstance()
            {
                return new BookingPaymentFacility();
            }

            [Preserve]
            public void CopyToRealm(RealmObjectBase instance, bool update, bool skipDefaults)
            {
                var facility = (BookingPaymentFacility)instance;
                // With skipDefaults, a zero method or a null label is not written, which leaves
                // the stored default in place.
                if (!skipDefaults || facility.paymentFacilityInt != 0)
                {
                    facility.PaymentFacilityInt = facility.paymentFacilityInt;
                }
                if (!skipDefaults || facility.label != null)
                {
                    facility.Label = facility.label;
                }
            }

            /// <summary>
            /// No primary key, so Realm cannot look up an existing facility by key.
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

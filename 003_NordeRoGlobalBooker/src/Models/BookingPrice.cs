/*
 * Keeps a booking's price as an optional amount, an optional estimate and a price type, in a Realm
 * object usable detached or stored. Properties switch between backing fields and Realm storage on
 * IsManaged, and Type wraps the stored TypeInt as a BookingPriceType enum. Clone and Update copy
 * all three values, and ResetFixedPrice clears the amount when a type other than None is set.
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
    public class BookingPrice : RealmObject, ICloneable
    {
        /// <summary>
        /// Null means no amount or no estimate; float keeps single precision, so a price such as
        /// 0.1 is not held exactly.
        /// </summary>
        private float? amount;
        private float? estimate;
        private int typeInt;

        [Preserve]
        [DoNotNotify]
        [WovenProperty]
        public float? Amount
        {
            get => IsManaged ? (float?)GetValue(nameof(Amount)) : amount;
            set
            {
                if (!IsManaged)
                {
                    amount = value;
                    RaisePropertyChanged(nameof(Amount));
                }
                else
                {
                    SetValue(nameof(Amount), value);
                }
            }
        }

        [Preserve]
        [DoNotNotify]
        [WovenProperty]
        public float? Estimate
        {
            get => IsManaged ? (float?)GetValue(nameof(Estimate)) : estimate;
            set
            {
                if (!IsManaged)
                {
                    estimate = value;
                    RaisePropertyChanged(nameof(Estimate));
                }
                else
                {
                    SetValue(nameof(Estimate), value);
                }
            }
        }

        [Preserve]
        [DoNotNotify]
        [WovenProperty]
        [JsonIgnore]
        public int TypeInt
        {
            get => IsManaged ? (int)GetValue(nameof(TypeInt)) : typeInt;
            set
            {
                if (!IsManaged)
                {
                    typeInt = value;
                    RaisePropertyChanged(nameof(TypeInt));
                }
                else
                {
                    SetValue(nameof(TypeInt), value);
                }
            }
        }

        /// <summary>
        /// Each read and write passes through TypeInt, so the enum follows the same managed or
        /// unmanaged storage as the int.
        /// </summary>
        public BookingPriceType Type
        {
            get => (BookingPriceType)TypeInt;
            set => TypeInt = (int)value;
        }

        [Preserve]
        public BookingPrice() { }

        public object Clone()
        {
            return new BookingPrice
            {
                Amount = Amount,
                Estimate = Estimate,
                Type = Type
            };
        }
        /// <summary>
        /// A null argument is ignored; otherwise nulls in the source overwrite this instance's
        /// amount and estimate.
        /// </summary>
        public void Update(BookingPrice bookingPrice)
        {
            if(bookingPrice is null)
            {
                return;
            } 

            Amount = bookingPrice.Amount;
            Estimate = bookingPrice.Estimate;
            Type = bookingPrice.Type;
        }
        /// <summary>
        /// Example: Type not None, Amount 40 and Estimate 35 with resetEstimate false gives Type
        /// None, Amount null and Estimate 35. If Type is already None, Amount is left as it is even
        /// when it holds a value.
        /// </summary>
        public void ResetFixedPrice(bool resetEstimate)
        {
            if(resetEstimate)
            {
                Estimate = null;
            }

            if(Type != BookingPriceType.None)
            {
                Type = BookingPriceType.None;
                Amount = null;
            }
        }

        private class RealmHelper : IRealmObjectHelper
        {
            [Preserve]
            public RealmHelper() { }

            public RealmObjectBase CreateInstance()
            {
                return new BookingPrice();
            }

            [Preserve]
            public void CopyToRealm(RealmObjectBase instance, bool update, bool skipDefaults)
            {
                var price = (BookingPrice)instance;
                // Amount and Estimate are written even under skipDefaults, so a null is stored
                // explicitly; only a zero TypeInt can be skipped.
                price.Amount = price.amount;
                price.Estimate = price.estimate;
                if (!skipDefaults || price.typeInt != 0)
                {
                    price.TypeInt = price.typeInt;
                }
            }

            /// <summary>
            /// No primary key is reported for this type.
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

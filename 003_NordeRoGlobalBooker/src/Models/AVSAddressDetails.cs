/*
 * Holds a postal address split into unit, number, street, suburb, state, postcode and country,
 * plus two free-form address lines. Clone builds a separate instance with the same values, and
 * ISAVSDetailsComplete reports whether enough parts are filled in. Neither method changes the
 * current object.
 */
using System;
namespace NordeRo.GlobalBooker.Models
{
    public class AVSAddressDetails : ICloneable
    {
        public string Unit { get; set; }
        public string Number { get; set; }
        public string Street { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string Suburb { get; set; }
        public string State { get; set; }
        public string PostCode { get; set; }
        public string Country { get; set; }

        public object Clone()
        {
            var cloned = new AVSAddressDetails();
            // The null-conditional keeps a null field null in the copy rather than throwing;
            // strings are immutable, so sharing them between copies is harmless.
            cloned.Unit = this.Unit?.Clone() as string;
            cloned.Number = this.Number?.Clone() as string;
            cloned.Street = this.Street?.Clone() as string;
            cloned.AddressLine1 = this.AddressLine1?.Clone() as string;
            cloned.AddressLine2 = this.AddressLine2?.Clone() as string;
            cloned.Suburb = this.Suburb?.Clone() as string;
            cloned.State = this.State?.Clone() as string;
            cloned.PostCode = this.PostCode?.Clone() as string;
            cloned.Country = this.Country?.Clone() as string;
            return cloned;
        }

        //UNIT or NUMBER
        //STREET
        //SUBURB
        //STATE
        //POSTCODE
        //COUNTRY
        public bool ISAVSDetailsComplete()
        {
            // True when Unit or Number holds a non-blank value; for example Unit "3" with Number
            // empty passes, while both blank fails whatever else is filled.
            var isComplete = (!string.IsNullOrWhiteSpace(Unit) || !string.IsNullOrWhiteSpace(Number) || (string.IsNullOrWhiteSpace(Unit) && !string.IsNullOrWhiteSpace(Number)));
            // Each later check can only clear the flag, never set it, so one blank required part
            // makes the result false; AddressLine1 and AddressLine2 are never checked.
            if (string.IsNullOrWhiteSpace(Street))
            {
                isComplete = false;
            }
            if (string.IsNullOrWhiteSpace(Suburb))
            {
                isComplete = false;
            }
            if (string.IsNullOrWhiteSpace(State))
            {
                isComplete = false;
            }
            if (string.IsNullOrWhiteSpace(PostCode))
            {
                isComplete = false;
            }
            if (string.IsNullOrWhiteSpace(Country))
            {
                isComplete = false;
            }
            return isComplete;
        }
    }
}

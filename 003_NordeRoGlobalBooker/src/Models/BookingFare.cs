using System;
using Realms;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// The fare of a booking, as the server sends it; the app only copies it.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class BookingFare : RealmObject, ICloneable
    {
        public object Clone()
        {
            return new BookingFare();
        }
    }
}

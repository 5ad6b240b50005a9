using System;
using Realms;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// The time zone of a booking, as the server sends it; the app only copies it and works out zones itself from the pickup position.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class TimeZone : RealmObject, ICloneable
    {
        public object Clone()
        {
            return new TimeZone();
        }
    }
}

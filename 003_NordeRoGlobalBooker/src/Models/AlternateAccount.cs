using System;
using Realms;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// A second account on a booking, as the server sends it; the app only copies it.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class AlternateAccount : RealmObject, ICloneable
    {
        public object Clone()
        {
            return new AlternateAccount();
        }
    }
}

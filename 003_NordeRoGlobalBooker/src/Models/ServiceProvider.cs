using System;
using Realms;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// The system that serves a booking, as the server sends it; the app only copies it.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class ServiceProvider : RealmObject, ICloneable
    {
        public object Clone()
        {
            return new ServiceProvider();
        }
    }
}

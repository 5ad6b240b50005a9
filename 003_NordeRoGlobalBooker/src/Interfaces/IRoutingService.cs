using System;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Networking.RoutingService
{
    /// <summary>
    /// Driving directions between two points, handed back as the raw reply text or null.
    /// </summary>
    public interface IRoutingService
    {
        void GetDirections(GEOLocation pickup, GEOLocation destination, Action<string> callbackAction);
    }
}

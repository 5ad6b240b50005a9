using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// The booking whose passenger reports being picked up; its Identifier also goes in the path.
    /// </summary>
    public class NotifyUserPickedUpStatusRequestData
    {
        public BookingIdentifier Identifier { get; set; }
    }
}

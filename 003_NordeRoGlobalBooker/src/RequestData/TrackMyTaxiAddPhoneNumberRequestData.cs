using System.Collections.Generic;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// Mobile numbers to add to the customer's tracker contacts, and the PIN that guards them.
    /// </summary>
    public class TrackMyTaxiAddPhoneNumberRequestData
    {
        public List<string> Mobiles { get; set; }

        public string PIN { get; set; }
    }
}

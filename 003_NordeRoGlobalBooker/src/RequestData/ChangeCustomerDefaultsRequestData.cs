using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// The booking defaults (fleet, car type, payment method, tip) to store for the customer.
    /// </summary>
    public class ChangeCustomerDefaultsRequestData
    {
        public CustomerBookingDefaults Defaults { get; set; }
    }
}

using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// The customer's booking defaults for the host that answered (home or roaming).
    /// </summary>
    public class GetCustomerDefaultsResponseData
    {
        public CustomerBookingDefaults Defaults { get; set; }
    }
}

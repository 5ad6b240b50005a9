using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// The customer's edited profile details and notification settings.
    /// </summary>
    public class ChangeCustomerDetailsRequestData
    {
        public CustomerDetailsMain Customer { get; set; }

        public CustomerSettings Settings { get; set; }
    }
}

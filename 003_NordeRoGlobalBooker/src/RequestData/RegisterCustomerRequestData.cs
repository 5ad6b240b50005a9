using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// A new customer's details and password, with an optional promo code.
    /// </summary>
    public class RegisterCustomerRequestData
    {
        public CustomerDetailsMain Customer { get; set; }

        public string Password { get; set; }

        public string PromoCode { get; set; }
    }
}

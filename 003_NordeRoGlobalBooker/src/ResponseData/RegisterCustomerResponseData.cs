using System.Collections.Generic;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// The session opened for a new customer, plus what the app needs to finish signing up:
    /// whether a verification code must be entered, the taxi company, and the payment methods
    /// and default payment gateway.
    /// </summary>
    public class RegisterCustomerResponseData : LoginResponseData
    {
        public bool IsVerificationTextEnabled { get; set; }

        public TaxiCompanyDetails TaxiCompany { get; set; }

        public PaymentGatewaySettings DefaultPaymentGatewaySettings { get; set; }

        public IList<BookingPaymentMethod> PaymentMethods { get; set; }
    }
}

using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// Add registered credit card response.
    /// | Property       | Value               |
    /// |----------------|---------------------|
    /// | Header         | ResponseHeader      |
    /// | Data           |  [AddRegisteredCreditCardResponseData](#Response-Data_AddRegisteredCreditCard) |
    /// </summary>
    public class AddRegisteredCreditCardResponseData : MessageResponse
    {
        /// <summary>
        /// An array of every registered card; null if the server leaves it out.
        /// </summary>
        public CreditCardRegistration[] RegisteredCards { get; set; }
    }

}

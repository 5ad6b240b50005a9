using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// The customer's billing account; null when the customer has none.
    /// </summary>
    public class GetAccountDetailsResponseData
    {
        public AccountDetails Account { get; set; }
    }
}

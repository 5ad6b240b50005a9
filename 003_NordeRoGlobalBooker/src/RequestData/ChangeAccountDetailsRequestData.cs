using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// The customer's billing account details as they should be stored.
    /// </summary>
    public class ChangeAccountDetailsRequestData
    {
        public AccountDetails Account { get; set; }
    }
}

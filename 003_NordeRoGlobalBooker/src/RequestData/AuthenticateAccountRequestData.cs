using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// The billing account details to check with the server.
    /// </summary>
    public class AuthenticateAccountRequestData
    {
        public AccountDetails Account { get; set; }

        public AuthenticateAccountRequestData(AccountDetails account)
        {
            Account = account;
        }
    }
}

using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.RequestData
{
    /// <summary>
    /// The billing account whose required details (PINs, user number, cost centre) are asked for.
    /// </summary>
    public class GetAccountRequiredDetailsRequestData
    {
        public AccountDetails Account { get; set; }

        public GetAccountRequiredDetailsRequestData(AccountDetails account)
        {
            Account = account;
        }
    }
}

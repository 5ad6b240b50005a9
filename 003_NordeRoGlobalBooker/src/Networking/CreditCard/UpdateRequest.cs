using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.CreditCard
{
    public class UpdateRequest : WebAPIRequest
    {
        /// <summary>
        /// Posts "Update" under "CreditCard"; the card is named in the body, not in the path.
        /// </summary>
        public UpdateRequest(RequestType requestType, UpdateCreditCardRequestData requestData) : base(requestType, "CreditCard", null, HttpMethod.Post, "Update")
        {
            this.RequestObject = requestData;
        }
    }
}

/*
 * Describes a POST to the "CreditCard" group's "Add" action. The card data passed in is stored in
 * RequestObject after the base constructor has run.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;
using NordeRo.GlobalBooker.ResponseData;

namespace NordeRo.GlobalBooker.Networking.CreditCard
{
    public class AddRequest : WebAPIRequest
    {
        public AddRequest(RequestType requestType, AddRegisteredCreditCardRequestData requestData) : base(requestType, "CreditCard", null, HttpMethod.Post, "Add")
        {
            this.RequestObject = requestData;
        }
    }
}

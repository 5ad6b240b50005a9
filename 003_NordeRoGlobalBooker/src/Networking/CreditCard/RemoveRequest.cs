/*
 * Describes a POST to the "CreditCard" group's "Remove" action, keeping the given
 * RemoveCreditCardRequestData in RequestObject; a null argument is stored as given.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.CreditCard
{
    public class RemoveRequest : WebAPIRequest
    {
        public RemoveRequest(RequestType requestType, RemoveCreditCardRequestData requestData) : base(requestType, "CreditCard", null, HttpMethod.Post, "Remove")
        {
            this.RequestObject = requestData;
        }
    }
}

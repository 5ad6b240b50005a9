/*
 * Builds a POST request naming Registration and VerifyCustomer, assigning the given
 * VerifyCustomerRequestData as its request object.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.Registration
{
	public class VerifyCustomerRequest : WebAPIRequest
	{
		public VerifyCustomerRequest(RequestType requestType, VerifyCustomerRequestData requestData)
			: base(requestType, "Registration", null, HttpMethod.Post, "VerifyCustomer")
		{
			this.RequestObject = requestData;
		}
	}
}

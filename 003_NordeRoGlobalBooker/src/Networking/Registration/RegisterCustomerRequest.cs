/*
 * Builds a POST request naming Registration and RegisterCustomer, assigning the given
 * RegisterCustomerRequestData as its request object.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.Registration
{
	public class RegisterCustomerRequest : WebAPIRequest
	{
		public RegisterCustomerRequest(RequestType requestType, RegisterCustomerRequestData requestData)
			: base(requestType, "Registration", null, HttpMethod.Post, "RegisterCustomer")
		{
			this.RequestObject = requestData;
		}
	}
}

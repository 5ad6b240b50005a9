/*
 * Builds a POST request naming Registration and CancelRegistration, assigning the given
 * CancelRegistrationRequestData as its request object.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.Registration
{
	public class CancelRegistrationRequest : WebAPIRequest
	{
		public CancelRegistrationRequest(RequestType requestType, CancelRegistrationRequestData requestData)
			: base(requestType, "Registration", null, HttpMethod.Post, "CancelRegistration")
		{
			this.RequestObject = requestData;
		}
	}
}

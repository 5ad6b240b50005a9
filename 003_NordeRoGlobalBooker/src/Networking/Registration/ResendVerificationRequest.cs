/*
 * Builds a POST request naming Registration and ResendVerification, assigning the given
 * ResendVerificationRequestData as its request object.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.Registration
{
	public class ResendVerificationRequest : WebAPIRequest
	{
		public ResendVerificationRequest(RequestType requestType, ResendVerificationRequestData requestData)
			: base(requestType, "Registration", null, HttpMethod.Post, "ResendVerification")
		{
			this.RequestObject = requestData;
		}
	}
}

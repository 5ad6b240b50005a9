/*
 * Wraps AuthenticateAccountRequestData as RequestObject on a WebAPIRequest labelled "Account" and
 * "Authenticate", sent with HTTP PUT and a null third argument.
 */
using NordeRo.GlobalBooker.RequestData;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Networking.Account
{
	public class AuthenticateRequest : WebAPIRequest
	{
		public AuthenticateRequest(RequestType requestType, AuthenticateAccountRequestData requestData) : base(requestType, "Account", null, System.Net.Http.HttpMethod.Put, "Authenticate")
		{
			RequestObject = requestData;
		}
	}
}

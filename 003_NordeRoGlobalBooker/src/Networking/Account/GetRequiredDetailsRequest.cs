using NordeRo.GlobalBooker.RequestData;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Networking.Account
{
	/// <summary>
	/// Uses PUT under Account, like Authenticate. No identifier is passed, so the account data
	/// travels in the body.
	/// </summary>
	public class GetRequiredDetailsRequest : WebAPIRequest
	{
		public GetRequiredDetailsRequest(RequestType requestType, GetAccountRequiredDetailsRequestData requestData) : base(requestType, "Account", null, System.Net.Http.HttpMethod.Put, "GetRequiredDetails")
		{
			RequestObject = requestData;
		}
	}
}

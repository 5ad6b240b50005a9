/*
 * Parses the reply JSON with Newtonsoft.Json into AppResponse<AuthenticateAccountResponseData>
 * after the base constructor gets the same string, then copies its Data and Header out.
 */
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.Models;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.Account
{
	public class AuthenticateResponse : WebAPIResponse
	{
		public AuthenticateResponse(string responseJson) : base(responseJson) 
		{
            var appResponse = JsonConvert.DeserializeObject<AppResponse<AuthenticateAccountResponseData>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;

        }
	}
}

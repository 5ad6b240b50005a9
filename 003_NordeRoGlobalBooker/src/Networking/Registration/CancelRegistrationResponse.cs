/*
 * Parses the reply JSON as an AppResponse of CancelRegistrationResponseData. It then copies the
 * Data and Header onto the Response and Header that this WebAPIResponse exposes.
 */
using Newtonsoft.Json;
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Networking.Registration
{
	public class CancelRegistrationResponse : WebAPIResponse
	{
		public CancelRegistrationResponse(string responseJson) : base(responseJson)
		{
			var serviceResponse = JsonConvert.DeserializeObject<AppResponse<CancelRegistrationResponseData>>(responseJson);

			this.Response = serviceResponse.Data;
			this.Header = serviceResponse.Header;
		}
	}
}

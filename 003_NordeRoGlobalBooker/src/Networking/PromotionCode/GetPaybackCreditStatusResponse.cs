/*
 * Parses the reply JSON as an AppResponse wrapping a DataStampedResponse of string, after the base
 * constructor receives the same text. It then copies the Data and Header onto this response.
 */
using Newtonsoft.Json;
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.RequestData;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Networking.PromotionCode
{
	public class GetPaybackCreditStatusResponse : WebAPIResponse
	{
		public GetPaybackCreditStatusResponse (string responseJson) : base (responseJson)
		{
			var serviceResponse = JsonConvert.DeserializeObject<AppResponse<DataStampedResponse<string>>>(responseJson);

			this.Response = serviceResponse.Data;
			this.Header = serviceResponse.Header;
		}
	}
}

/*
 * Parses the reply JSON as an AppResponse wrapping a DataStampedResponse of a CustomerPromocode
 * list, after the base constructor receives the same text. It then copies the Data and Header onto
 * this response.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Networking.PromotionCode
{
	public class GetActivePromoCodesResponse : WebAPIResponse
	{
		public GetActivePromoCodesResponse(string responseJson) : base(responseJson)
		{
			var serviceResponse = JsonConvert.DeserializeObject<AppResponse<DataStampedResponse<List<CustomerPromocode>>>>(responseJson);

			this.Response = serviceResponse.Data;
			this.Header = serviceResponse.Header;
		}
	}
}

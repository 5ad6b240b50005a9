/*
 * Builds a POST request naming PromotionCode and GetActivePromoCodes, with the given
 * DataStampedRequest assigned as its request object.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.PromotionCode
{
	public class GetActivePromoCodesRequest : WebAPIRequest
	{
		public GetActivePromoCodesRequest(RequestType requestType, DataStampedRequest requestData)
			: base(requestType, "PromotionCode", null, HttpMethod.Post, "GetActivePromoCodes")
		{
			this.RequestObject = requestData;
		}
	}
}

/*
 * Builds a POST request naming PromotionCode and GetActiveBookingPromoCodes, with the given
 * DataStampedRequest assigned as its request object.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.PromotionCode
{
	public class GetActiveBookingPromoCodesRequest : WebAPIRequest
	{
		public GetActiveBookingPromoCodesRequest(RequestType requestType, DataStampedRequest requestData)
			: base(requestType, "PromotionCode", null, HttpMethod.Post, "GetActiveBookingPromoCodes")
		{
			this.RequestObject = requestData;
		}
	}
}

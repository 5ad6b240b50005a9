/*
 * Builds a POST request naming PromotionCode and VerifyPromoCode, assigning the given
 * VerifyPromoCodeRequestData as its request object.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.PromotionCode
{
	public class VerifyPromoCodeRequest : WebAPIRequest
	{
		public VerifyPromoCodeRequest(RequestType requestType, VerifyPromoCodeRequestData requestData)
			: base(requestType, "PromotionCode", null, HttpMethod.Post, "VerifyPromoCode")
		{
			this.RequestObject = requestData;
		}
	}
}

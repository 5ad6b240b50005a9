/*
 * Builds a POST request naming PromotionCode and GetPaybackCreditStatus, with the supplied
 * DataStampedRequest assigned as its request object.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.PromotionCode
{
	public class GetPaybackCreditStatusRequest : WebAPIRequest
	{
		public GetPaybackCreditStatusRequest (RequestType requestType, DataStampedRequest requestData)
			: base(requestType, "PromotionCode", null, HttpMethod.Post, "GetPaybackCreditStatus")
		{
			this.RequestObject = requestData;
		}
	}
}

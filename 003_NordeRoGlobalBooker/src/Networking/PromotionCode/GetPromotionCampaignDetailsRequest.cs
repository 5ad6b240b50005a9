using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.PromotionCode
{
	/// <summary>
	/// POST to "PromotionCode"/"GetPromotionCampaignDetails". The promo code travels inside
	/// requestData, which is stored as the RequestObject.
	/// </summary>
	public class GetPromotionCampaignDetailsRequest : WebAPIRequest
	{
		/// <summary>
		/// Retrieves details regarding the specified promo code
		/// </summary>
		/// <param name="requestData">The promo code for which to retrieve details.</param>
		public GetPromotionCampaignDetailsRequest(RequestType requestType, GetPromotionCampaignDetailsRequestData requestData)
			: base(requestType, "PromotionCode", null, HttpMethod.Post, "GetPromotionCampaignDetails")
		{
			this.RequestObject = requestData;
		}
	}
}

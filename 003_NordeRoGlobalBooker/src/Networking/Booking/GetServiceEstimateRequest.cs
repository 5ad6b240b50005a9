/*
 * Creates a "Booking" POST request for "GetServiceEstimate", null as third base argument, with the
 * ServiceEstimateRequestData argument kept as RequestObject.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;

namespace NordeRo.GlobalBooker.Networking.Booking
{
	public class GetServiceEstimateRequest : WebAPIRequest
	{
		public GetServiceEstimateRequest(RequestType requestType, ServiceEstimateRequestData requestData) : base(requestType, "Booking", null, HttpMethod.Post, "GetServiceEstimate")
		{
            RequestObject = requestData;
		}
	}
}

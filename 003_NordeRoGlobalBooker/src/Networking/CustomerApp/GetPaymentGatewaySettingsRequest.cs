/*
 * Describes a POST to "CustomerApp"/"GetPaymentGatewaySettings". The
 * GetPaymentGatewaySettingsRequestData passed in is stored unchanged in RequestObject, after the
 * base constructor has received the group, method and action.
 */
using System.Net.Http;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;
using NordeRo.GlobalBooker.ResponseData;

namespace NordeRo.GlobalBooker.Networking.CustomerApp
{
    public class GetPaymentGatewaySettingsRequest : WebAPIRequest
    {
        public GetPaymentGatewaySettingsRequest(RequestType requestType, GetPaymentGatewaySettingsRequestData requestData) : base (requestType, "CustomerApp", null, HttpMethod.Post, "GetPaymentGatewaySettings")
        {
            this.RequestObject = requestData;
        }
    }
}

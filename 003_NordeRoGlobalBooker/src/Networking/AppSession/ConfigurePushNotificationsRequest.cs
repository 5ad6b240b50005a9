/*
 * Sends ConfigurePushNotificationsRequestData as RequestObject on an "AppSession" request named
 * "ConfigurePushNotifications", using HTTP POST and passing null as the third base argument.
 */
using NordeRo.GlobalBooker.RequestData;
using NordeRo.GlobalBooker.Models;
using System.Net.Http;

namespace NordeRo.GlobalBooker.Networking.AppSession
{
	public class ConfigurePushNotificationsRequest : WebAPIRequest
	{
        public ConfigurePushNotificationsRequest(RequestType requestType, ConfigurePushNotificationsRequestData requestData) : base(requestType, "AppSession", null, HttpMethod.Post, "ConfigurePushNotifications")
        {
            RequestObject = requestData;
        }
	}
}

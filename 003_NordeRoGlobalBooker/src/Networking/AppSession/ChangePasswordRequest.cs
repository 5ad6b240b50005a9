/*
 * Builds an "AppSession" request for the "ChangePassword" action, sent with HTTP POST and a null
 * third argument, carrying ChangePasswordRequestData as RequestObject.
 */
using NordeRo.GlobalBooker.RequestData;
using NordeRo.GlobalBooker.Models;
using System.Net.Http;

namespace NordeRo.GlobalBooker.Networking.AppSession
{
	public class ChangePasswordRequest : WebAPIRequest
	{
        public ChangePasswordRequest(RequestType requestType, ChangePasswordRequestData requestData) : base(requestType, "AppSession", null, HttpMethod.Post, "ChangePassword")
        {
            RequestObject = requestData;
        }
	}
}

/*
 * Builds an "AppSession" POST request for "SendForgottenPasswordEmail", passing null as the third
 * base argument and storing the SendForgottenPasswordEmailRequestData argument as RequestObject.
 */
using NordeRo.GlobalBooker.RequestData;
using NordeRo.GlobalBooker.Models;
using System.Net.Http;

namespace NordeRo.GlobalBooker.Networking.AppSession
{
    public class SendForgottenPasswordEmailRequest : WebAPIRequest
    {
        public SendForgottenPasswordEmailRequest(RequestType requestType, SendForgottenPasswordEmailRequestData requestData) : base(requestType, "AppSession", null, HttpMethod.Post, "SendForgottenPasswordEmail")
        {
            RequestObject = requestData;
        }
    }
}

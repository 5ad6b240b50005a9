/*
 * Deserializes the reply JSON as AppResponse<SendForgottenPasswordEmailResponseData> after the
 * base constructor receives it, then assigns the parsed Data to Response and the parsed header to
 * Header.
 */
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.Models;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.AppSession
{
    public class SendForgottenPasswordEmailResponse : WebAPIResponse
    {
        public SendForgottenPasswordEmailResponse(string responseJson) : base(responseJson)
        {
            // If the JSON text is the literal null, DeserializeObject returns null and the next
            // line throws NullReferenceException.
            var appResponse = JsonConvert.DeserializeObject<AppResponse<SendForgottenPasswordEmailResponseData>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

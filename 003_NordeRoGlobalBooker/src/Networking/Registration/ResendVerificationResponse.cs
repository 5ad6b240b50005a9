/*
 * Reads the JSON reply to a resend-verification request into a typed response with the envelope's
 * data and header.
 */
using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.Registration
{
    public class ResendVerificationResponse: WebAPIResponse
    {
        public ResendVerificationResponse(string responseJson): base(responseJson)
        {
            // The base constructor receives this string first, and this parse runs afterwards.
            var response = JsonConvert.DeserializeObject<AppResponse<ResendVerificationResponseData>>(responseJson);

            Response = response.Data;
            Header = response.Header;
        }
    }
}

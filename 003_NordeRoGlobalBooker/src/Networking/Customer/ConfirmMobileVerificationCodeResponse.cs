using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.Customer
{
    /// <summary>
    /// The reply to a mobile verification code carries only a message.
    /// </summary>
    public class ConfirmMobileVerificationCodeResponse : WebAPIResponse
    {
        public ConfirmMobileVerificationCodeResponse(string responseJson) : base(responseJson)
        {
            // A JSON body of "null" gives a null result, so reading Data below throws.
            var appResponse = JsonConvert.DeserializeObject<AppResponse<MessageResponse>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

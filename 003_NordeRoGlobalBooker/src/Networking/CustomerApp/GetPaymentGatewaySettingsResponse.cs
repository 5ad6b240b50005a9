using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.CustomerApp
{
    /// <summary>
    /// Unpacks a payment gateway's settings into a header and data.
    /// </summary>
    public class GetPaymentGatewaySettingsResponse : WebAPIResponse
    {
        public GetPaymentGatewaySettingsResponse(string responseJson) : base(responseJson)
        {
            // A JSON body of "null" gives a null result, so reading Data below throws.
            var appResponse = JsonConvert.DeserializeObject<AppResponse<GetPaymentGatewaySettingsResponseData>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

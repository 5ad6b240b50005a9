using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.Customer
{
    /// <summary>
    /// Unpacks the reply to changing the booking defaults: the stored defaults and a message.
    /// </summary>
    public class ChangeDefaultsResponse : WebAPIResponse
    {
        public ChangeDefaultsResponse(string responseJson) : base(responseJson)
        {
            // A JSON body of "null" gives a null result, so reading Data below throws.
            var appResponse = JsonConvert.DeserializeObject<AppResponse<ChangeCustomerDefaultsResponseData>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

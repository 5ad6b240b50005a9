using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.Customer
{
    /// <summary>
    /// Unpacks the reply to changing the billing account details into a header and data.
    /// </summary>
    public class ChangeAccountDetailsResponse : WebAPIResponse
    {
        public ChangeAccountDetailsResponse(string responseJson) : base(responseJson)
        {
            // A JSON body of "null" gives a null result, so reading Data below throws.
            var appResponse = JsonConvert.DeserializeObject<AppResponse<ChangeAccountDetailsResponseData>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

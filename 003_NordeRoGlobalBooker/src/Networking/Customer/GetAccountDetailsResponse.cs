using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.Customer
{
    /// <summary>
    /// Unpacks the customer's billing account reply into a header and data.
    /// </summary>
    public class GetAccountDetailsResponse : WebAPIResponse
    {
        public GetAccountDetailsResponse(string responseJson) : base(responseJson)
        {
            // A JSON body of "null" gives a null result, so reading Data below throws.
            var appResponse = JsonConvert.DeserializeObject<AppResponse<GetAccountDetailsResponseData>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

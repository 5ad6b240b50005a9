using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.Customer
{
    /// <summary>
    /// Unpacks the customer's details, as the server holds them, into a header and data.
    /// </summary>
    public class GetDetailsResponse : WebAPIResponse
    {
        public GetDetailsResponse(string responseJson) : base(responseJson)
        {
            // A JSON body of "null" gives a null result, so reading Data below throws.
            var appResponse = JsonConvert.DeserializeObject<AppResponse<CustomerMessageResponse>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.CustomerApp
{
    /// <summary>
    /// Data is the ServiceProviderDetail model itself, with no separate response data wrapper.
    /// </summary>
    public class GetServiceProviderDetailsResponse : WebAPIResponse
    {
        public GetServiceProviderDetailsResponse(string responseJson) : base(responseJson)
        {
            // A JSON body of "null" gives a null result, so reading Data below throws.
            var appResponse = JsonConvert.DeserializeObject<AppResponse<ServiceProviderDetail>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

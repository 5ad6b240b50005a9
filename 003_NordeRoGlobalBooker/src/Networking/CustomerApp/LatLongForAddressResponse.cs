using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.CustomerApp
{
    /// <summary>
    /// Unpacks the address found for a place ID into a header and data.
    /// </summary>
    public class LatLongForAddressResponse : WebAPIResponse
    {
        public LatLongForAddressResponse(string responseJson) : base(responseJson)
        {
            // A JSON body of "null" gives a null result, so reading Data below throws.
            var appResponse = JsonConvert.DeserializeObject<AppResponse<LatLongForAddressResponseData>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

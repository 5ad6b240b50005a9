using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.CustomerApp
{
    /// <summary>
    /// Unpacks the addresses found by an address search into a header and data.
    /// </summary>
    public class AddressLookupResponse : WebAPIResponse
    {
        public AddressLookupResponse(string responseJson) : base(responseJson)
        {
            // A JSON body of "null" gives a null result, so reading Data below throws.
            var appResponse = JsonConvert.DeserializeObject<AppResponse<AddressLookupResponseData>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

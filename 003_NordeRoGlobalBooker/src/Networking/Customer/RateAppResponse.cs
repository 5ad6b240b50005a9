using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.Customer
{
    /// <summary>
    /// The app rating reply carries only a message, unpacked as MessageResponse.
    /// </summary>
    public class RateAppResponse : WebAPIResponse
    {
        public RateAppResponse(string responseJson) : base(responseJson)
        {
            // A JSON body of "null" gives a null result, so reading Data below throws.
            var appResponse = JsonConvert.DeserializeObject<AppResponse<MessageResponse>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

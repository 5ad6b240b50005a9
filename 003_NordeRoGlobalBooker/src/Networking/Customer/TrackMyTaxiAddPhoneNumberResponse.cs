using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.Customer
{
    /// <summary>
    /// Unpacks the reply to adding tracker contacts: a message and the whole contact list.
    /// </summary>
    public class TrackMyTaxiAddPhoneNumberResponse : WebAPIResponse
    {
        public TrackMyTaxiAddPhoneNumberResponse(string responseJson) : base(responseJson)
        {
            // A JSON body of "null" gives a null result, so reading Data below throws.
            var appResponse = JsonConvert.DeserializeObject<AppResponse<TrackMyTaxiPhoneNumbersResponseData>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

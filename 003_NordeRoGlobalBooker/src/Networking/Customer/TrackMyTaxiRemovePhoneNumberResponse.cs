using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.Customer
{
    /// <summary>
    /// Unpacks the reply to removing a tracker contact: a message and the contacts left.
    /// </summary>
    public class TrackMyTaxiRemovePhoneNumberResponse : WebAPIResponse
    {
        public TrackMyTaxiRemovePhoneNumberResponse(string responseJson) : base(responseJson)
        {
            // A JSON body of "null" gives a null result, so reading Data below throws.
            var appResponse = JsonConvert.DeserializeObject<AppResponse<TrackMyTaxiPhoneNumbersResponseData>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

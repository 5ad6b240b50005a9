/*
 * Deserializes the reply as AppResponse<BookingStatus> once the base constructor holds the raw
 * JSON, so Response is a single BookingStatus and Header the parsed header.
 */
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.Models;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.Booking
{
    public class SplitPaymentsResponse : WebAPIResponse
    {
        public SplitPaymentsResponse(string responseJson) : base(responseJson)
        {
            var appResponse = JsonConvert.DeserializeObject<AppResponse<BookingStatus>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

/*
 * Reads the reply as AppResponse<BookingStatus> after the base constructor gets the string, so
 * Response is a single BookingStatus; the parsed header goes to Header.
 */
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.Models;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.Booking
{
    public class NotifyUserPickedUpStatusResponse : WebAPIResponse
    {
        public NotifyUserPickedUpStatusResponse(string responseJson) : base(responseJson)
        {
            var appResponse = JsonConvert.DeserializeObject<AppResponse<BookingStatus>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

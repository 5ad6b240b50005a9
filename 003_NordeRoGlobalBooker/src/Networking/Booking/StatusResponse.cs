/*
 * Gives the raw reply to the base constructor, parses it as AppResponse<BookingStatus>, then
 * copies the parsed Data to Response and header to Header.
 */
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.Models;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.Booking
{
    public class StatusResponse : WebAPIResponse
    {
        public StatusResponse(string responseJson) : base(responseJson)
        {
            var appResponse = JsonConvert.DeserializeObject<AppResponse<BookingStatus>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

/*
 * Passes the raw reply to the base constructor, parses it as
 * AppResponse<CancelBookingResponseData>, and exposes the parsed Data as Response and header as
 * Header.
 */
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.Models;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.Booking
{
    public class CancelResponse : WebAPIResponse
    {
        public CancelResponse(string responseJson) : base(responseJson)
        {

            var appResponse = JsonConvert.DeserializeObject<AppResponse<CancelBookingResponseData>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;

        }
    }
}

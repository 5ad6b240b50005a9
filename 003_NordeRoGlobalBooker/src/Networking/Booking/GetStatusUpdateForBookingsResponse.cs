/*
 * Parses the reply as AppResponse<List<BookingStatus>>, so Response holds a list of BookingStatus
 * entries rather than a single one; the parsed header is stored in Header.
 */
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.Models;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace NordeRo.GlobalBooker.Networking.Booking
{
    public class GetStatusUpdateForBookingsResponse : WebAPIResponse
    {
        public GetStatusUpdateForBookingsResponse(string responseJson) : base(responseJson)
        {
            var appResponse = JsonConvert.DeserializeObject<AppResponse<List<BookingStatus>>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

/*
 * Reads the reply as AppResponse<List<BookingRatingStatus>>, so Response ends up holding a list,
 * one status per entry the server returns; the parsed header goes to Header.
 */
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.Models;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace NordeRo.GlobalBooker.Networking.Booking
{
    public class GetBookingRatingStatusResponse : WebAPIResponse
    {
        public GetBookingRatingStatusResponse(string responseJson) : base(responseJson)
        {
            var appResponse = JsonConvert.DeserializeObject<AppResponse<List<BookingRatingStatus>>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

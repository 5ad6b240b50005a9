using System.Collections.Generic;
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.Models;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.BookingsApp
{
    /// <summary>
    /// Unpacks the list of bookings into a header and a List of Booking.
    /// </summary>
    public class GetHistoryResponse : WebAPIResponse
    {
        public GetHistoryResponse(string responseJson) : base(responseJson)
        {
            var appResponse = JsonConvert.DeserializeObject<AppResponse<List<Models.Booking>>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

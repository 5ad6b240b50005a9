/*
 * Parses the reply as AppResponse<UpdateBookingResponseData> after handing it to the base
 * constructor, and exposes the parsed Data as Response and the header as Header.
 */
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.Models;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.Booking
{
    public class UpdateResponse : WebAPIResponse
    {
        public UpdateResponse(string responseJson) : base(responseJson)
        {

            var appResponse = JsonConvert.DeserializeObject<AppResponse<UpdateBookingResponseData>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;

        }
    }
}

/*
 * Parses the reply with Newtonsoft.Json as AppResponse<CreateRidePayBookingResponseData> once the
 * base constructor has it, then copies the parsed Data and Header onto this object.
 */
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.Models;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.Booking
{
    public class CreateRidePayBookingResponse : WebAPIResponse
    {
        public CreateRidePayBookingResponse(string responseJson) : base(responseJson)
        {

            var appResponse = JsonConvert.DeserializeObject<AppResponse<CreateRidePayBookingResponseData>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;

        }
    }
}

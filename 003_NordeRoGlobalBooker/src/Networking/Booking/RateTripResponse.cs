/*
 * Passes the reply to the base constructor, then parses it as AppResponse<MessageResponse>;
 * Response receives the parsed Data and Header the parsed header.
 */
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.Models;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.Booking
{
    public class RateTripResponse : WebAPIResponse
    {
        public RateTripResponse(string responseJson) : base(responseJson)
        {
            var appResponse = JsonConvert.DeserializeObject<AppResponse<MessageResponse>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

/*
 * Hands the raw JSON to the base constructor, deserializes it as
 * AppResponse<GetPlaceByIDResponseData>, and stores the parsed Data in Response and the header in
 * Header.
 */
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.Models;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.Booking
{
    public class GetPlaceByIDResponse : WebAPIResponse
    {
        public GetPlaceByIDResponse(string responseJson) : base(responseJson)
        {

            var appResponse = JsonConvert.DeserializeObject<AppResponse<GetPlaceByIDResponseData>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;

        }
    }
}

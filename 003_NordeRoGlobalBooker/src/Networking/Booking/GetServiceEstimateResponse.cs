/*
 * After the base constructor receives the reply, it is parsed as
 * AppResponse<ServiceEstimateResponseData>; the resulting Data becomes Response and the parsed
 * header becomes Header.
 */
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.Models;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.Booking
{
    public class GetServiceEstimateResponse : WebAPIResponse
    {
        public GetServiceEstimateResponse(string responseJson) : base(responseJson)
        {
            var appResponse = JsonConvert.DeserializeObject<AppResponse<ServiceEstimateResponseData>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

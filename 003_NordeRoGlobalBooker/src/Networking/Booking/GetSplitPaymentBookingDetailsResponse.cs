/*
 * Deserializes the reply as AppResponse<SplitPaymentBookingResponseData> once the base constructor
 * has the raw JSON, and copies the parsed Data into Response and the header into Header.
 */
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.Models;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.Booking
{
    public class GetSplitPaymentBookingDetailsResponse : WebAPIResponse
    {
        public GetSplitPaymentBookingDetailsResponse(string responseJson) : base(responseJson)
        {
            var appResponse = JsonConvert.DeserializeObject<AppResponse<SplitPaymentBookingResponseData>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

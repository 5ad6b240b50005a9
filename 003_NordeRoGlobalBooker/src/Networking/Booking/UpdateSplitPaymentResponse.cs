/*
 * Deserializes the reply as AppResponse<UpdateSplitBookingResponseData> once the base constructor
 * has the raw string, then copies the parsed Data into Response and the header into Header.
 */
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.Models;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.Booking
{
    public class UpdateSplitPaymentResponse : WebAPIResponse
    {
        public UpdateSplitPaymentResponse(string responseJson) : base(responseJson)
        {
            var appResponse = JsonConvert.DeserializeObject<AppResponse<UpdateSplitBookingResponseData>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

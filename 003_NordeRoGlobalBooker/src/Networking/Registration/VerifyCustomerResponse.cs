/*
 * Turns the JSON reply to a customer verification into a typed response carrying the envelope's
 * data and header.
 */
using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.Registration
{
    public class VerifyCustomerResponse: WebAPIResponse
    {
        public VerifyCustomerResponse(string responseJson): base(responseJson)
        {
            var response = JsonConvert.DeserializeObject<AppResponse<VerifyCustomerResponseData>>(responseJson);

            // The data and the header are both copied out of the same parsed envelope.
            Response = response.Data;
            Header = response.Header;
        }
    }
}

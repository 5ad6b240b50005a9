/*
 * Parses the JSON reply to a customer registration into a typed response holding the envelope's
 * data and header.
 */
using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.Registration
{
    public class RegisterCustomerResponse: WebAPIResponse
    {
        public RegisterCustomerResponse(string responseJson): base(responseJson)
        {
            var response = JsonConvert.DeserializeObject<AppResponse<RegisterCustomerResponseData>>(responseJson);

            // Response takes the unwrapped data, and Header takes the envelope header.
            Response = response.Data;
            Header = response.Header;
        }
    }
}

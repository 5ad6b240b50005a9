using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.CreditCard
{
    /// <summary>
    /// Unpacks the reply to registering a card: a message and every registered card.
    /// </summary>
    public class AddResponse : WebAPIResponse
    {
        public AddResponse(string responseJson) : base(responseJson)
        {
            // A JSON body of "null" gives a null result, so reading Data below throws.
            var appResponse = JsonConvert.DeserializeObject<AppResponse<AddRegisteredCreditCardResponseData>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.CreditCard
{
    /// <summary>
    /// Unpacks the customer's registered cards into a header and data.
    /// </summary>
    public class GetResponse : WebAPIResponse
    {
        public GetResponse(string responseJson) : base(responseJson)
        {
            // A JSON body of "null" gives a null result, so reading Data below throws.
            var appResponse = JsonConvert.DeserializeObject<AppResponse<GetCreditCardsResponseData>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

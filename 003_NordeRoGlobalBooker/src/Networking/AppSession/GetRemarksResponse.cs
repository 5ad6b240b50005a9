/*
 * Parses the reply text as AppResponse<RemarksResponseData> after passing it to the base
 * constructor, then lifts the parsed Data into Response and the header into Header.
 */
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.Models;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.AppSession
{
    public class GetRemarksResponse : WebAPIResponse
    {
        public GetRemarksResponse(string responseJson) : base(responseJson)
        {
            var appResponse = JsonConvert.DeserializeObject<AppResponse<RemarksResponseData>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

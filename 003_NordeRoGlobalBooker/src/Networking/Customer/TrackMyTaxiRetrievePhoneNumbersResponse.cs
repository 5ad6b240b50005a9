using System.Collections.Generic;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.Customer
{
    /// <summary>
    /// Data is the data-stamped tracker contact list itself, with no wrapper of its own.
    /// </summary>
    public class TrackMyTaxiRetrievePhoneNumbersResponse : WebAPIResponse
    {
        public TrackMyTaxiRetrievePhoneNumbersResponse(string responseJson) : base(responseJson)
        {
            // A JSON body of "null" gives a null result, so reading Data below throws.
            var appResponse = JsonConvert.DeserializeObject<AppResponse<DataStampedResponse<List<TrackMyTaxiData>>>>(responseJson);

            Response = appResponse.Data;
            Header = appResponse.Header;
        }
    }
}

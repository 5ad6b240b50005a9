/*
 * Turns a nearby-vehicles JSON reply into typed data. The base constructor first receives the raw
 * text; the same text is then deserialized with Newtonsoft.Json, and its Data and Header are
 * copied into Response and Header.
 */
using System;
using Newtonsoft.Json;
using NordeRo.GlobalBooker.ResponseData;

namespace NordeRo.GlobalBooker.Networking.CustomerApp
{
    public class GetNearbyVehiclesResponse : WebAPIResponse
    {
        public GetNearbyVehiclesResponse(string responseJson) : base(responseJson)
        {
            try
            {
                AppResponse<GetNearbyVehiclesResponseData>? responseObject = JsonConvert.DeserializeObject<AppResponse<GetNearbyVehiclesResponseData>>(responseJson);
                Response = responseObject.Data;
                Header = responseObject.Header;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // A bare throw rethrows after logging, so the caller still sees the original
                // exception and stack trace.
                throw;
            }
        }
    }
}

/*
 * Sends a PlacesAutoCompleteRequest to Google's Place Autocomplete service and reads the
 * predictions.
 */
using System.Threading.Tasks;
using NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Places.AutoComplete.Request;
using NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Places.AutoComplete.Response;

namespace NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.GooglePlaces
{
    /// <summary>
    /// Google's Place Autocomplete web service.
    /// </summary>
    public static class AutoComplete
    {
        public static Task<PlacesAutoCompleteResponse> QueryAsync(PlacesAutoCompleteRequest request)
        {
            // Null and empty parameters are dropped here, so SessionToken is left out when empty
            // and "strictbounds" when false, but "radius" is always sent, even as "0".
            return GoogleWebService.QueryAsync<PlacesAutoCompleteResponse>(PlacesAutoCompleteRequest.Url, request.GetParameters());
        }
    }
}

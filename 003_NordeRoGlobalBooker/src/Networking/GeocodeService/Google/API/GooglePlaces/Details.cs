/*
 * Sends a PlacesDetailsRequest to Google's Place Details service and reads one place.
 */
using System.Threading.Tasks;
using NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Places.Details.Request;
using NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Places.Details.Response;

namespace NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.GooglePlaces
{
    /// <summary>
    /// Google's Place Details web service.
    /// </summary>
    public static class Details
    {
        public static Task<PlacesDetailsResponse> QueryAsync(PlacesDetailsRequest request)
        {
            // With Fields at 0 the "fields" value is empty, so GoogleWebService leaves that
            // parameter out.
            return GoogleWebService.QueryAsync<PlacesDetailsResponse>(PlacesDetailsRequest.Url, request.GetParameters());
        }
    }
}

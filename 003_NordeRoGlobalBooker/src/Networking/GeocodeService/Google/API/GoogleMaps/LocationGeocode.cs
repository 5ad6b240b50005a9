using System.Threading.Tasks;
using NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Maps.GeoCoding.Request;
using NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.Entities.Maps.GeoCoding.Response;

namespace NordeRo.GlobalBooker.Networking.GeocodeService.Google.API.GoogleMaps
{
    /// <summary>
    /// Google's Geocoding web service, asked for the addresses at a point.
    /// </summary>
    public static class LocationGeocode
    {
        public static Task<GeocodeResponse> QueryAsync(LocationGeocodeRequest request)
        {
            return GoogleWebService.QueryAsync<GeocodeResponse>(LocationGeocodeRequest.Url, request.GetParameters());
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace NordeRo.GlobalBooker.Networking.GeocodeService.Google.API
{
    /// <summary>
    /// Calls a Google Maps web service over HTTPS with GET and reads its JSON reply.
    /// </summary>
    internal static class GoogleWebService
    {
        private static readonly HttpClient HttpClient = new HttpClient();

        /// <summary>
        /// Parameters with a null or empty value are left out of the query; the rest are URL
        /// encoded. A reply status outside 2xx throws.
        /// </summary>
        internal static async Task<T> QueryAsync<T>(string url, IDictionary<string, string> parameters)
        {
            var query = string.Join("&", parameters
                .Where(p => !string.IsNullOrEmpty(p.Value))
                .Select(p => $"{p.Key}={Uri.EscapeDataString(p.Value)}"));

            using (var response = await HttpClient.GetAsync($"{url}?{query}"))
            {
                response.EnsureSuccessStatusCode();

                return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
            }
        }
    }
}

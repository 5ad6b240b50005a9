using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Networking.GlobalBookerWebAPI
{
    /// <summary>
    /// Sends WebAPIRequest bodies as JSON to one kind of base URL. The base URL is read from the
    /// model at each send, so an instance follows the URL once it changes (host or service details
    /// arriving after start).
    /// </summary>
    public class GlobalBookerWebAPIClient
    {
        /// <summary>
        /// Used when the request sets no TimeOut.
        /// </summary>
        private static readonly TimeSpan DefaultTimeOut = TimeSpan.FromSeconds(30);

        private readonly Func<string> _baseURL;
        private readonly HttpClient _httpClient;

        public static GlobalBookerWebAPIClient DefaultInstance { get; } = new GlobalBookerWebAPIClient(() => GlobalBookerModel.Instance.DefaultURL);

        public static GlobalBookerWebAPIClient HostHomeInstanceWithImage { get; } = new GlobalBookerWebAPIClient(() => GlobalBookerModel.Instance.HostHomeURL);

        public static GlobalBookerWebAPIClient HostHomeInstanceWithoutImage { get; } = new GlobalBookerWebAPIClient(() => GlobalBookerModel.Instance.HostHomeURL);

        public static GlobalBookerWebAPIClient HostRoamingInstanceWithImage { get; } = new GlobalBookerWebAPIClient(() => GlobalBookerModel.Instance.HostRoamingURL);

        public static GlobalBookerWebAPIClient HostRoamingInstanceWithoutImage { get; } = new GlobalBookerWebAPIClient(() => GlobalBookerModel.Instance.HostRoamingURL);

        public static GlobalBookerWebAPIClient ServiceHomeInstanceWithImage { get; } = new GlobalBookerWebAPIClient(() => GlobalBookerModel.Instance.ServiceHomeURL);

        public static GlobalBookerWebAPIClient ServiceHomeInstanceWithoutImage { get; } = new GlobalBookerWebAPIClient(() => GlobalBookerModel.Instance.ServiceHomeURL);

        public static GlobalBookerWebAPIClient ServiceRoamingInstanceWithImage { get; } = new GlobalBookerWebAPIClient(() => GlobalBookerModel.Instance.ServiceRoamingURL);

        public static GlobalBookerWebAPIClient ServiceRoamingInstanceWithoutImage { get; } = new GlobalBookerWebAPIClient(() => GlobalBookerModel.Instance.ServiceRoamingURL);

        private GlobalBookerWebAPIClient(Func<string> baseURL)
        {
            _baseURL = baseURL;
            // The per-request timeout below governs instead of the client's own.
            _httpClient = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        }

        /// <summary>
        /// Sends the body and passes the reply text to successAction. errorAction gets true when
        /// the call timed out (which the request may retry), false for any other failure,
        /// including a reply status outside 2xx.
        /// </summary>
        public async void SendRequest(string relativePath, HttpMethod method, object body, Action<string> successAction, Action<bool> errorAction, TimeSpan? timeOut)
        {
            string reply;

            try
            {
                using (var response = await SendAsync(relativePath, method, body, "application/json", timeOut))
                {
                    reply = await response.Content.ReadAsStringAsync();
                }
            }
            catch (TimeoutException)
            {
                errorAction?.Invoke(true);
                return;
            }
            catch (Exception)
            {
                errorAction?.Invoke(false);
                return;
            }

            successAction?.Invoke(reply);
        }

        /// <summary>
        /// As the text overload, but the reply body is passed on as bytes.
        /// </summary>
        public async void SendRequest(string relativePath, HttpMethod method, object body, Action<byte[]> successAction, Action<bool> errorAction, TimeSpan? timeOut)
        {
            byte[] reply;

            try
            {
                using (var response = await SendAsync(relativePath, method, body, "image/*", timeOut))
                {
                    reply = await response.Content.ReadAsByteArrayAsync();
                }
            }
            catch (TimeoutException)
            {
                errorAction?.Invoke(true);
                return;
            }
            catch (Exception)
            {
                errorAction?.Invoke(false);
                return;
            }

            successAction?.Invoke(reply);
        }

        /// <summary>
        /// Throws TimeoutException when the reply does not arrive within the timeout.
        /// </summary>
        private async Task<HttpResponseMessage> SendAsync(string relativePath, HttpMethod method, object body, string accept, TimeSpan? timeOut)
        {
            var baseURL = _baseURL();
            var uri = new Uri(new Uri(baseURL.EndsWith("/") ? baseURL : $"{baseURL}/"), relativePath);

            var message = new HttpRequestMessage(method, uri)
            {
                Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")
            };
            message.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));

            using (var cancellation = new CancellationTokenSource(timeOut ?? DefaultTimeOut))
            {
                HttpResponseMessage response;
                try
                {
                    response = await _httpClient.SendAsync(message, cancellation.Token);
                }
                catch (OperationCanceledException) when (cancellation.IsCancellationRequested)
                {
                    throw new TimeoutException();
                }

                response.EnsureSuccessStatusCode();
                return response;
            }
        }
    }
}

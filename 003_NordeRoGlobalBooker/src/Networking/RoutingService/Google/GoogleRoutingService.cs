/*
 * Fetches directions between two points from the Google Directions web service and passes the raw
 * JSON text to a callback. GetDirections builds the query URL from both coordinates and the
 * configured client ID, then hands it to Sign. Sign appends an HMAC-SHA1 signature made with the
 * configured private key, and GetDirections then issues a GET. The callback receives the body on a
 * success status, and null otherwise, including when any step throws.
 */
using System;
using System.Globalization;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Security.Cryptography;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Networking.RoutingService.Google
{
	public class GoogleRoutingService : IRoutingService
	{
		public async void GetDirections(GEOLocation pickup, GEOLocation destination, Action<string> callbackAction)
		{
			// https://developers.google.com/maps/documentation/directions/web-service?hl=en#TransitMode
			try
			{
				// InvariantCulture keeps the coordinates written with '.' decimals whatever the
				// device locale is. A missing AppConfiguration formats the client ID as an empty
				// string.
				var strUrl = string.Format(CultureInfo.InvariantCulture, "https://maps.googleapis.com/maps/api/directions/json?origin={0},{1}&destination={2},{3}&client={4}&sensor=true",
					pickup.Latitude, pickup.Longitude,
					destination.Latitude, destination.Longitude,
					GlobalBookerModel.Instance.AppConfiguration?.GoogleClientID);

				var strUrlSigned = this.Sign(strUrl, GlobalBookerModel.Instance.AppConfiguration?.GooglePrivateKey);

				using (var client = new HttpClient())
				{
					client.DefaultRequestHeaders.Accept.Clear();
					client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

					// Caps the request at 15 seconds; a timeout throws, and the catch below
					// reports it as null.
					client.Timeout = TimeSpan.FromSeconds(15);

					HttpResponseMessage response = await client.GetAsync(strUrlSigned);
					if (response?.IsSuccessStatusCode == true)
					{
						var routeResults = await response.Content.ReadAsStringAsync();

						callbackAction?.Invoke(routeResults);
					}
					else
					{
						callbackAction?.Invoke(null);
					}
				}
			}
			catch(Exception)
			{
				callbackAction?.Invoke(null);
			}
		}

		private string Sign(string url, string keyString)
		{
			ASCIIEncoding encoding = new ASCIIEncoding();

			// converting key to bytes will throw an exception, need to replace '-' and '_' characters first.
			string usablePrivateKey = keyString.Replace("-", "+").Replace("_", "/");
			byte[] privateKeyBytes = Convert.FromBase64String(usablePrivateKey);

			Uri uri = new Uri(url);
			// Only the path and query are hashed, as ASCII bytes; the scheme and host stay out of
			// the signature.
			byte[] encodedPathAndQueryBytes = encoding.GetBytes(uri.LocalPath + uri.Query);

			// compute the hash
			HMACSHA1 algorithm = new HMACSHA1(privateKeyBytes);
			byte[] hash = algorithm.ComputeHash(encodedPathAndQueryBytes);

			// convert the bytes to string and make url-safe by replacing '+' and '/' characters
			string signature = Convert.ToBase64String(hash).Replace("+", "-").Replace("/", "_");

			// Add the signature to the existing URI.
			return uri.Scheme + "://" + uri.Host + uri.LocalPath + uri.Query + "&signature=" + signature;
		}
	}
}

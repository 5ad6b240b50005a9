// Replacement for Google's geocode / places web services (maps.googleapis.com) and for the card payment gateway, answered from the seed's address list.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using static GlobalBooker.Server.ServerState;

namespace GlobalBooker.Server
{
	/// <summary>The address list of the seed: search, nearest, and the shapes the booking API and Google give it.</summary>
	internal static class Places
	{
		private static IEnumerable<JObject> All(ServerState s, string sg = null) =>
			s.SystemGroups.Where(g => sg == null || g == sg).SelectMany(g => s.System(g)["Addresses"].Cast<JObject>());

		/// <summary>The address with this id, or the place with this name (the app keeps a place's name, not its id).</summary>
		public static JObject Find(ServerState s, string id) => id == null ? null : All(s).FirstOrDefault(a => string.Equals((string)a["Id"], id.Trim(), StringComparison.OrdinalIgnoreCase))
			?? All(s).FirstOrDefault(a => string.Equals((string)a["Place"], id.Trim(), StringComparison.OrdinalIgnoreCase));

		public static JObject Nearest(ServerState s, string sg, double lat, double lng) => All(s, sg).OrderBy(a => Distance(a, lat, lng)).First();

		public static double Distance(JObject a, double lat, double lng) => Km((double)a["Lat"], (double)a["Lng"], lat, lng);

		/// <summary>
		/// The address at a point: the nearest listed one within 5 km (the list stands in for the
		/// town's streets), else an unnamed road of the nearest one's town at the point itself.
		/// </summary>
		public static JObject At(ServerState s, string sg, double lat, double lng)
		{
			var nearest = Nearest(s, sg, lat, lng);
			if (Distance(nearest, lat, lng) <= 5)
			{
				return nearest;
			}
			var at = new JObject { ["StreetName"] = "Unnamed Road", ["Lat"] = lat, ["Lng"] = lng };
			foreach (var name in new[] { "Locality1", "AdminLevel1", "AdminLevel1Name", "Country", "CountryCode", "System" })
			{
				at[name] = nearest[name]?.DeepClone();
			}
			return at;
		}

		/// <summary>Addresses holding every word of the text, nearest first when a point is given.</summary>
		public static IEnumerable<JObject> Search(ServerState s, string sg, string text, (double lat, double lng)? near)
		{
			var words = (text ?? "").ToLowerInvariant().Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				return Enumerable.Empty<JObject>();
			}
			return All(s, sg).Where(a => words.All(w => (Full(a) + " " + a["Id"]).ToLowerInvariant().Contains(w)))
				.OrderBy(a => near == null ? 0 : Distance(a, near.Value.lat, near.Value.lng)).ToList();
		}

		public static string Street(JObject a) => $"{a["Number"]} {a["StreetName"]}".Trim();

		public static string Rest(JObject a) => $"{a["Locality1"]}, {a["AdminLevel1"]} {a["PostCode"]}, {a["Country"]}";

		public static string Full(JObject a) => (a["Place"] != null ? a["Place"] + ", " : "") + Street(a) + ", " + Rest(a);

		/// <summary>The booking API's Address.</summary>
		public static JObject AddressJson(JObject a) => new JObject
		{
			["FullTextAddress"] = Full(a), ["Place"] = a["Place"], ["Unit"] = a["Unit"], ["Number"] = a["Number"], ["StreetName"] = a["StreetName"],
			["Locality1"] = a["Locality1"], ["Locality2"] = a["Locality2"], ["AdminLevel1"] = a["AdminLevel1"], ["AdminLevel2"] = a["AdminLevel2"],
			["Country"] = a["Country"], ["PostCode"] = a["PostCode"], ["GEOLocation"] = GeoJson((double)a["Lat"], (double)a["Lng"]),
			["AddressLine1"] = (string)a["Place"] ?? Street(a), ["AddressLine2"] = a["Place"] != null ? Street(a) + ", " + a["Locality1"] : $"{a["Locality1"]} {a["AdminLevel1"]}"
		};
	}

	internal sealed class MapsApi
	{
		private readonly ServerState _s;

		public MapsApi(ServerState state)
		{
			_s = state;
		}

		/// <summary>Answers a Google web service call; the second value is Google's status, for the log.</summary>
		public (JObject body, string status) Handle(HttpRequest request)
		{
			var q = request.Query;
			var path = request.Path.Value ?? "";
			lock (_s.Gate)
			{
				// Any key that is not blank is accepted here. Google checks the key and answers
				// REQUEST_DENIED for one it does not know.
				var denied = Denied(request);
				JObject reply;
				if (denied != null)
				{
					reply = new JObject { ["status"] = "REQUEST_DENIED", ["error_message"] = denied };
				}
				else if (path.EndsWith("/geocode/json"))
				{
					reply = Geocode(q);
				}
				else if (path.EndsWith("/place/autocomplete/json"))
				{
					reply = Autocomplete(q);
				}
				else if (path.EndsWith("/place/details/json"))
				{
					// If no place id is given, this answers NOT_FOUND, whereas Google answers
					// INVALID_REQUEST. A place's name is also taken in place of its id, which
					// Google does not accept.
					var place = Places.Find(_s, q["placeid"].FirstOrDefault() ?? q["place_id"].FirstOrDefault());
					reply = place == null
						? new JObject { ["status"] = "NOT_FOUND" }
						: new JObject { ["html_attributions"] = new JArray(), ["result"] = Result(place, true), ["status"] = "OK" };
				}
				else
				{
					return (null, "NotFound");
				}
				return (reply, (string)reply["status"]);
			}
		}

		/// <summary>Calls need a key.</summary>
		private static string Denied(HttpRequest request) =>
			string.IsNullOrWhiteSpace(request.Query["key"].FirstOrDefault()) ? "You must use an API key to authenticate each request to Google Maps Platform APIs." : null;

		private JObject Geocode(IQueryCollection q)
		{
			var latlng = LatLng(q["latlng"].FirstOrDefault());
			List<JObject> found;
			if (latlng != null)
			{
				// Reverse geocoding gives at most one result, the nearest listed address within 50
				// km. Google returns several results of different types for a point.
				var nearest = Places.Nearest(_s, null, latlng.Value.lat, latlng.Value.lng);
				found = Places.Distance(nearest, latlng.Value.lat, latlng.Value.lng) < 50 ? new List<JObject> { nearest } : new List<JObject>();
			}
			else if (!string.IsNullOrWhiteSpace(q["address"].FirstOrDefault()))
			{
				// An address matches only when it contains every word of the text. Google's
				// geocoder matches loosely rather than word by word.
				found = Places.Search(_s, null, q["address"], null).ToList();
			}
			else
			{
				return new JObject { ["results"] = new JArray(), ["status"] = "INVALID_REQUEST", ["error_message"] = "Invalid request. Missing the 'address' or 'latlng' parameter." };
			}
			return new JObject { ["results"] = new JArray(found.Select(a => Result(a, false))), ["status"] = found.Count > 0 ? "OK" : "ZERO_RESULTS" };
		}

		private JObject Autocomplete(IQueryCollection q)
		{
			var input = q["input"].FirstOrDefault();
			if (string.IsNullOrWhiteSpace(input))
			{
				return new JObject { ["predictions"] = new JArray(), ["status"] = "INVALID_REQUEST" };
			}
			var centre = LatLng(q["location"].FirstOrDefault());
			var radiusKm = double.TryParse(q["radius"].FirstOrDefault(), NumberStyles.Float, CultureInfo.InvariantCulture, out var r) ? r / 1000 : double.MaxValue;
			var found = Places.Search(_s, null, input, centre)
				.Where(a => centre == null || !q.ContainsKey("strictbounds") || Places.Distance(a, centre.Value.lat, centre.Value.lng) <= radiusKm).Take(5)
				.Select(a =>
				{
					var main = (string)a["Place"] ?? Places.Street(a);
					var secondary = a["Place"] != null ? Places.Street(a) + ", " + Places.Rest(a) : Places.Rest(a);
					// matched_substrings is always empty and terms holds a single entry. Google
					// fills matched_substrings with the matched ranges and splits terms into the
					// parts of the description.
					return new JObject
					{
						["description"] = main + ", " + secondary, ["place_id"] = a["Id"], ["reference"] = a["Id"], ["matched_substrings"] = new JArray(),
						["structured_formatting"] = new JObject { ["main_text"] = main, ["secondary_text"] = secondary },
						["terms"] = new JArray(new JObject { ["offset"] = 0, ["value"] = main }), ["types"] = Types(a)
					};
				}).ToList();
			return new JObject { ["predictions"] = new JArray(found), ["status"] = found.Count > 0 ? "OK" : "ZERO_RESULTS" };
		}

		private static JObject Result(JObject a, bool details)
		{
			JObject component(string longName, string shortName, params string[] types) => new JObject { ["long_name"] = longName, ["short_name"] = shortName, ["types"] = new JArray(types) };
			var components = new JArray();
			if (a["Place"] != null)
			{
				components.Add(component((string)a["Place"], (string)a["Place"], "premise"));
			}
			components.Add(component((string)a["Number"], (string)a["Number"], "street_number"));
			components.Add(component((string)a["StreetName"], (string)a["StreetName"], "route"));
			components.Add(component((string)a["Locality1"], (string)a["Locality1"], "locality", "political"));
			components.Add(component((string)a["AdminLevel1Name"], (string)a["AdminLevel1"], "administrative_area_level_1", "political"));
			components.Add(component((string)a["Country"], (string)a["CountryCode"], "country", "political"));
			components.Add(component((string)a["PostCode"], (string)a["PostCode"], "postal_code"));
			double lat = (double)a["Lat"], lng = (double)a["Lng"];
			// location_type is always ROOFTOP and the viewport is a fixed 0.0013 degrees on each
			// side of the point. Google varies both with the kind and size of the result.
			var result = new JObject
			{
				["address_components"] = components, ["formatted_address"] = Places.Street(a) + ", " + Places.Rest(a),
				["geometry"] = new JObject
				{
					["location"] = new JObject { ["lat"] = lat, ["lng"] = lng }, ["location_type"] = "ROOFTOP",
					["viewport"] = new JObject { ["northeast"] = new JObject { ["lat"] = lat + 0.0013, ["lng"] = lng + 0.0013 }, ["southwest"] = new JObject { ["lat"] = lat - 0.0013, ["lng"] = lng - 0.0013 } }
				},
				["place_id"] = a["Id"], ["types"] = Types(a)
			};
			if (details)
			{
				result["name"] = (string)a["Place"] ?? Places.Street(a);
				result["vicinity"] = Places.Street(a) + ", " + a["Locality1"];
				result["business_status"] = a["Place"] != null ? "OPERATIONAL" : null;
			}
			return result;
		}

		private static JArray Types(JObject a) => a["Place"] != null ? new JArray("establishment", "point_of_interest") : new JArray("street_address");

		private static (double lat, double lng)? LatLng(string text)
		{
			var parts = (text ?? "").Split(',');
			return parts.Length == 2 && double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var lat) && double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var lng)
				? (lat, lng) : null;
		}
	}

	/// <summary>
	/// The card gateway the app's payment service calls (BPoint-style AddToken / SearchTokens /
	/// DeleteToken), as SOAP. It keeps the tokens in the state.
	/// </summary>
	internal sealed class GatewayApi
	{
		private readonly ServerState _s;

		public GatewayApi(ServerState state)
		{
			_s = state;
		}

		public (string body, string contentType, string result) Handle(string body)
		{
			var op = XDocument.Parse(body).Descendants().First(e => e.Name.LocalName == "Body").Elements().First();
			var name = op.Name.LocalName;
			string value(string field) => op.Descendants().FirstOrDefault(e => e.Name.LocalName.Equals(field, StringComparison.OrdinalIgnoreCase))?.Value;
			var result = new Dictionary<string, string>();
			string code;
			lock (_s.Gate)
			{
				var gateway = _s.Seed["PaymentGateway"];
				if (value("userName") != (string)gateway["UserName"] || value("password") != (string)gateway["Password"] || value("merchantNumber") != (string)gateway["MerchantNumber"])
				{
					code = "INVALID_LOGIN_DETAILS";
				}
				else if (name == "AddToken")
				{
					var number = new string((value("CardNumber") ?? "").Where(char.IsDigit).ToArray());
					var expiry = value("ExpiryDate") ?? "";
					if (number.Length < 12 || !Luhn(number) || expiry.Length != 4 || !int.TryParse(expiry.Substring(0, 2), out var month) || month < 1 || month > 12)
					{
						code = "INVALID_CARD";
					}
					else
					{
						var token = "9" + string.Concat(Enumerable.Range(0, 15).Select(_ => Random.Shared.Next(10)));
						result["Token"] = token;
						result["CRN1"] = value("CRN1");
						result["MaskedCardNumber"] = number.Substring(0, 6) + new string('x', number.Length - 10) + number.Substring(number.Length - 4);
						result["ExpiryDate"] = expiry;
						_s.GatewayTokens[token] = new JObject { ["CRN1"] = result["CRN1"], ["MaskedCardNumber"] = result["MaskedCardNumber"], ["ExpiryMonth"] = expiry.Substring(0, 2), ["ExpiryYear"] = expiry.Substring(2) };
						code = "SUCCESS";
					}
				}
				else if (name is "SearchTokens" or "DeleteToken")
				{
					var token = value("Token") ?? value("token");
					code = token != null && _s.GatewayTokens.ContainsKey(token) ? "SUCCESS" : "INVALID_TOKEN";
					if (code == "SUCCESS" && name == "DeleteToken")
					{
						_s.GatewayTokens.Remove(token);
					}
					else if (code == "SUCCESS")
					{
						result["Token"] = token;
						result["MaskedCardNumber"] = (string)_s.GatewayTokens[token]["MaskedCardNumber"];
					}
				}
				else
				{
					return (null, null, "NotFound");
				}
			}
			XNamespace ns = op.Name.Namespace, env = "http://schemas.xmlsoap.org/soap/envelope/";
			var reply = new XElement(ns + (name + "Response"),
				new XElement(ns + (name + "Result"), result.Select(r => new XElement(ns + r.Key, r.Value)), new XElement(ns + "ResponseCode", code)),
				new XElement(ns + "response", new XElement(ns + "ResponseCode", code), new XElement(ns + "ResponseMessage", code == "SUCCESS" ? "" : code)));
			return (new XDocument(new XElement(env + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", env), new XElement(env + "Body", reply))).ToString(), "text/xml; charset=utf-8", code);
		}

		private static bool Luhn(string number) =>
			number.Reverse().Select((ch, i) => (ch - '0') * (i % 2 == 1 ? 2 : 1)).Sum(d => d > 9 ? d - 9 : d) % 10 == 0;
	}
}

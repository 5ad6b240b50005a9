// Replacement for the booking server and Google's web services: starts them (in-process or from Program), serves each request by its Host, answers the control calls and logs every request.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GlobalBooker.Server
{
	/// <summary>
	/// The replacement servers. <see cref="Start"/> listens on loopback at <see cref="Port"/> as an
	/// HTTPS proxy; the app reaches it with the settings in the README and the tests' run settings. Tests
	/// drive the taxi fleet with <see cref="Advance"/> and <see cref="PlaceVehicle"/> and read
	/// <see cref="State"/>; the same is served as control calls on http://127.0.0.1:PORT/control/.
	/// </summary>
	public sealed class BookingServer : IDisposable
	{
		public const int DefaultPort = 18480;
		public const string DefaultCaFolder = "/tmp/globalbooker-proxy";

		private readonly WebApplication _app;
		private readonly Proxy _proxy;
		private readonly BookingApi _api;
		private readonly MapsApi _maps;
		private readonly GatewayApi _gateway;
		private readonly TextWriter _log;
		private readonly string _bookingHost;

		public int Port { get; }

		/// <summary>The local CA's certificate (PEM); the app's SSL_CERT_FILE.</summary>
		public string CaPath { get; }

		public ServerState State { get; }

		public string ProxyUrl => $"http://127.0.0.1:{Port}";

		/// <summary>
		/// Starts the servers from the embedded seed.json; the log gets one line per request (standard
		/// output by default).
		/// </summary>
		public static BookingServer Start(int port = DefaultPort, TextWriter log = null, string caFolder = DefaultCaFolder) =>
			new BookingServer(port, log ?? Console.Out, caFolder);

		private BookingServer(int port, TextWriter log, string caFolder)
		{
			_log = log;
			State = new ServerState(ReadJson(EmbeddedSeed())) { Log = Log };
			_bookingHost = new Uri((string)State.Seed["BaseUrl"]).Host;
			_api = new BookingApi(State);
			_maps = new MapsApi(State);
			_gateway = new GatewayApi(State);
			var ca = new LocalCa(caFolder);
			CaPath = ca.CertificatePath;

			var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
			builder.Logging.ClearProviders();
			// No console lifetime: the host must not take Ctrl+C or SIGTERM from a test process or from Program.
			builder.Services.AddSingleton<IHostLifetime, QuietLifetime>();
			builder.WebHost.ConfigureKestrel(k =>
			{
				k.AddServerHeader = false;
				k.Listen(IPAddress.Loopback, 0);
			});
			_app = builder.Build();
			_app.Run(Serve);
			_app.StartAsync().GetAwaiter().GetResult();
			var backendPort = new Uri(_app.Urls.First()).Port;
			try
			{
				_proxy = new Proxy(port, backendPort, ca);
			}
			catch
			{
				_app.StopAsync().GetAwaiter().GetResult();
				throw;
			}
			Port = port;
		}

		/// <summary>Moves a booking to its next status (Pending, Dispatched, Accepted, PickedUp, Completed); returns it.</summary>
		public string Advance(string bookingIdentifier) => State.Advance(bookingIdentifier);

		/// <summary>Places the car of a booking at a point; the ETA follows.</summary>
		public void PlaceVehicle(string bookingIdentifier, double latitude, double longitude) => State.PlaceVehicle(bookingIdentifier, latitude, longitude);

		/// <summary>Makes every session token stale, so that the app's next call answers InvalidSessionToken.</summary>
		public void ExpireSessions() => State.ExpireSessions();

		public void Stop()
		{
			_proxy.Stop();
			_app.StopAsync().GetAwaiter().GetResult();
		}

		public void Dispose()
		{
			Stop();
			((IDisposable)_app).Dispose();
		}

		private void Log(string line)
		{
			lock (_log)
			{
				_log.WriteLine(line);
				_log.Flush();
			}
		}

		private async Task Serve(HttpContext ctx)
		{
			var request = ctx.Request;
			var host = request.Host.Host.ToLowerInvariant();
			string result;
			try
			{
				result = host is "127.0.0.1" or "localhost" or "[::1]" ? await Control(ctx)
					: host == "maps.googleapis.com" ? await Maps(ctx)
					: host == _bookingHost ? await Booking(ctx)
					: await Gateway(ctx);
			}
			catch (Exception e) when (e is JsonException or FormatException or System.Xml.XmlException or InvalidOperationException)
			{
				result = e.Message;
				ctx.Response.StatusCode = 400;
				await Write(ctx, "text/plain; charset=utf-8", e.Message);
			}
			Log($"{request.Host.Host} {request.Method} {request.Path} {ctx.Response.StatusCode} {result}");
		}

		/// <summary>https://booking.example/GA/{SystemGroup}/api/{Controller}[/{id}]/{Method}, any verb, JSON envelope both ways.</summary>
		private async Task<string> Booking(HttpContext ctx)
		{
			var segments = (ctx.Request.Path.Value ?? "").Split('/', StringSplitOptions.RemoveEmptyEntries);
			var api = Array.FindIndex(segments, s => s.Equals("api", StringComparison.OrdinalIgnoreCase));
			var tail = api < 1 ? 0 : segments.Length - api - 1;
			(string reply, string result) answer = (null, "NotFound");
			if (tail == 2 || tail == 3)
			{
				answer = _api.Handle(segments[api - 1], segments[api + 1], tail == 3 ? segments[api + 2] : null, segments[^1], ReadJson(await Body(ctx.Request)));
			}
			if (answer.reply == null)
			{
				ctx.Response.StatusCode = 404;
				answer.reply = _api.Envelope("UnknownError", $"There is no method {ctx.Request.Path}.", Array.Empty<string>(), null).ToString(Formatting.None);
			}
			await Write(ctx, "application/json; charset=utf-8", answer.reply);
			return answer.result;
		}

		private async Task<string> Maps(HttpContext ctx)
		{
			var (body, status) = _maps.Handle(ctx.Request);
			if (body == null)
			{
				ctx.Response.StatusCode = 404;
			}
			await Write(ctx, "application/json; charset=UTF-8", body?.ToString(Formatting.Indented) ?? "");
			return status;
		}

		private async Task<string> Gateway(HttpContext ctx)
		{
			var (body, type, result) = _gateway.Handle(await Body(ctx.Request));
			if (body == null)
			{
				ctx.Response.StatusCode = 404;
			}
			await Write(ctx, type ?? "text/plain", body ?? "");
			return result;
		}

		/// <summary>
		/// GET /control/state (also /control/customers, /control/bookings); POST /control/booking/{id}/advance,
		/// POST /control/booking/{id}/vehicle?lat=&amp;lng=, POST /control/sessions/expire, POST /control/reset.
		/// </summary>
		private async Task<string> Control(HttpContext ctx)
		{
			var path = (ctx.Request.Path.Value ?? "").Trim('/').Split('/');
			var post = HttpMethods.IsPost(ctx.Request.Method);
			JToken reply;
			try
			{
				if (path.Length == 2 && path[0] == "control" && !post && path[1] is "state" or "customers" or "bookings")
				{
					var state = State.Snapshot();
					reply = path[1] == "state" ? state : state[char.ToUpperInvariant(path[1][0]) + path[1].Substring(1)];
				}
				else if (post && path.Length == 4 && path[0] == "control" && path[1] == "booking" && path[3] == "advance")
				{
					reply = new JObject { ["Identifier"] = path[2], ["Status"] = Advance(path[2]) };
				}
				else if (post && path.Length == 4 && path[0] == "control" && path[1] == "booking" && path[3] == "vehicle")
				{
					var point = ctx.Request.HasFormContentType || ctx.Request.Query.ContainsKey("lat") ? null : ReadJson(await Body(ctx.Request));
					double lat = point != null ? (double)point["Latitude"] : double.Parse(ctx.Request.Query["lat"], System.Globalization.CultureInfo.InvariantCulture);
					double lng = point != null ? (double)point["Longitude"] : double.Parse(ctx.Request.Query["lng"], System.Globalization.CultureInfo.InvariantCulture);
					PlaceVehicle(path[2], lat, lng);
					reply = State.Snapshot()["Bookings"].First(b => (string)b["Identifier"] == path[2]);
				}
				else if (post && string.Join("/", path) == "control/sessions/expire")
				{
					ExpireSessions();
					reply = new JObject { ["Expired"] = true };
				}
				else if (post && string.Join("/", path) == "control/reset")
				{
					State.Reset();
					reply = new JObject { ["Reset"] = true };
				}
				else
				{
					ctx.Response.StatusCode = 404;
					reply = new JObject { ["error"] = "Control calls: GET /control/state|customers|bookings, POST /control/booking/{id}/advance, POST /control/booking/{id}/vehicle?lat=&lng=, POST /control/sessions/expire, POST /control/reset" };
				}
			}
			catch (ArgumentException e)
			{
				ctx.Response.StatusCode = 404;
				reply = new JObject { ["error"] = e.Message };
			}
			catch (InvalidOperationException e)
			{
				ctx.Response.StatusCode = 409;
				reply = new JObject { ["error"] = e.Message };
			}
			await Write(ctx, "application/json; charset=utf-8", reply.ToString(Formatting.Indented));
			return ctx.Response.StatusCode == 200 ? "OK" : (string)reply["error"];
		}

		private static async Task<string> Body(HttpRequest request)
		{
			var stream = request.Headers.ContentEncoding.ToString().Contains("gzip", StringComparison.OrdinalIgnoreCase) ? new GZipStream(request.Body, CompressionMode.Decompress) : request.Body;
			using var reader = new StreamReader(stream, Encoding.UTF8);
			return await reader.ReadToEndAsync();
		}

		private static Task Write(HttpContext ctx, string contentType, string text)
		{
			ctx.Response.ContentType = contentType;
			return ctx.Response.WriteAsync(text);
		}

		/// <summary>JSON with dates kept as the strings sent; a blank text is an empty object.</summary>
		private static JObject ReadJson(string text)
		{
			if (string.IsNullOrWhiteSpace(text))
			{
				return new JObject();
			}
			using var reader = new JsonTextReader(new StringReader(text)) { DateParseHandling = DateParseHandling.None };
			return JObject.Load(reader, new JsonLoadSettings { CommentHandling = CommentHandling.Ignore });
		}

		private static string EmbeddedSeed()
		{
			using var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("seed.json");
			using var reader = new StreamReader(stream);
			return reader.ReadToEnd();
		}

		private sealed class QuietLifetime : IHostLifetime
		{
			public Task WaitForStartAsync(CancellationToken cancellationToken) => Task.CompletedTask;

			public Task StopAsync(CancellationToken cancellationToken) => Task.CompletedTask;
		}
	}
}

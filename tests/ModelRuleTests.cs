/*
 * Tests rules of the process-wide GlobalBookerModel and nearby classes: home-area checks, which
 * base URL a request goes to, a resend after a timeout, deferral while logging in, global and
 * per-customer storage, keeping cached remarks, and UTC header time. Each call to the model goes
 * through _app.Main, and the assertions read what it returns. Tests that change shared model state
 * save it first and restore it in finally. Request tests point the model's URLs at a local
 * SlowListener, which records every path and answers its first request a second late.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using NordeRo.GlobalBooker.Managers;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.Networking;
using NordeRo.GlobalBooker.Networking.Booking;
using NordeRo.GlobalBooker.Networking.Customer;
using NordeRo.GlobalBooker.ResponseData;
using Xunit;

namespace GlobalBooker.Tests
{
	/// <summary>The model's rules that every job rests on, through the app's own classes.</summary>
	[Collection("app")]
	public class ModelRuleTests
	{
		/// <summary>
		/// Injected by xUnit as the fixture shared by the "app" collection.
		/// </summary>
		private readonly App _app;

		public ModelRuleTests(App app)
		{
			_app = app;
		}

		/// <summary>
		/// One instance for the whole process, so a change made here is seen by every other test in
		/// the collection.
		/// </summary>
		private static GlobalBookerModel Model => GlobalBookerModel.Instance;

		[Fact]
		public void HomeLocationIsInsideTheServiceAreaOnly()
		{
			ServiceDetails details = null;
			// Configurations are fetched first, because the nested callback reads
			// AppConfig.HomeCityCentre; details is non-null only if that callback ran.
			_app.Main(() => Model.RetrieveAppConfigurations(configuration =>
				Model.GetServiceDetails(Model.AppConfig.HomeCityCentre, true, d => details = d)));

			Assert.NotNull(details);
			Assert.True(_app.Main(() => Model.IsHomeLocation(Model.AppConfig.HomeCityCentre)));
			// Both a point away from the home centre and null must count as outside the home area.
			Assert.False(_app.Main(() => Model.IsHomeLocation(new GEOLocation { Latitude = 51.045, Longitude = -114.06 })));
			Assert.False(_app.Main(() => Model.IsHomeLocation(null)));
		}

		[Fact]
		public void RequestGoesToItsKindsUrlAndIsSentAgainAfterATimeout()
		{
			using var listener = new SlowListener();
			// Saved so that the finally block can restore them for later tests.
			var (homeUrl, roamingUrl) = _app.Main(() => (Model.ServiceHomeURL, Model.ServiceRoamingURL));
			try
			{
				_app.Main(() =>
				{
					// One base ends without a slash and one with, yet the expected paths below
					// join both the same way.
					Model.ServiceHomeURL = listener.Url + "home";
					Model.ServiceRoamingURL = listener.Url + "roaming/";
				});
				var answered = new List<string>();

				_app.Main(() =>
				{
					// The 300 ms timeout is shorter than the one-second delay on the listener's
					// first request, so this request is sent twice.
					var home = new StatusRequest(RequestType.ServiceHome, "42") { SendWhenLoggedOut = true, Delegate = Model, TimeOut = TimeSpan.FromMilliseconds(300) };
					home.OnSuccess += (request, response) => answered.Add("home");
					home.Execute(true);
				});
				_app.Main(() =>
				{
					var roaming = new GetDefaultsRequest(RequestType.ServiceRoaming) { SendWhenLoggedOut = true, Delegate = Model };
					roaming.OnSuccess += (request, response) => answered.Add("roaming");
					roaming.Execute(true);
				});

				// Sorted so that arrival order does not matter; the home request is expected to
				// report a single success despite two sends.
				Assert.Equal(new[] { "/home/CCMG/api/Booking/42/Status", "/home/CCMG/api/Booking/42/Status", "/roaming/CCMG/api/Customer/GetDefaults" },
					listener.Paths.OrderBy(p => p));
				Assert.Equal(new[] { "home", "roaming" }, answered.OrderBy(a => a));
			}
			finally
			{
				_app.Main(() =>
				{
					Model.ServiceHomeURL = homeUrl;
					Model.ServiceRoamingURL = roamingUrl;
				});
			}
		}

		[Fact]
		public void RequestIsDeferredWhileLoggingInAndDroppedWhenLoggedOut()
		{
			using var listener = new SlowListener();
			var homeUrl = _app.Main(() => Model.ServiceHomeURL);
			var previousState = _app.Main(() => Model.LoginState);
			try
			{
				_app.Main(() => Model.ServiceHomeURL = listener.Url);
				// Private method that replays requests held back during login; if it is renamed
				// this is null and Invoke throws.
				var processDeferred = typeof(GlobalBookerModel).GetMethod("ProcessDeferredLoginRequests", BindingFlags.Instance | BindingFlags.NonPublic);

				_app.Main(() =>
				{
					Model.LoginState = LoginState.LoggingIn;
					// Without SendWhenLoggedOut, a request made while LoggingIn is held back, so
					// no path is recorded yet.
					new GetDefaultsRequest(RequestType.ServiceHome) { Delegate = Model }.Execute(true);
				});
				Assert.Empty(listener.Paths);
				_app.Main(() =>
				{
					// After leaving LoggingIn, the replay sends the held-back request.
					Model.LoginState = LoginState.InRegistration;
					processDeferred.Invoke(Model, null);
				});
				Assert.Single(listener.Paths);

				_app.Main(() =>
				{
					// A request made while LoggedOut is neither sent nor kept, so the replay adds
					// nothing and the count stays at one.
					Model.LoginState = LoginState.LoggedOut;
					new GetDefaultsRequest(RequestType.ServiceHome) { Delegate = Model }.Execute(true);
					processDeferred.Invoke(Model, null);
				});
				Assert.Single(listener.Paths);
			}
			finally
			{
				_app.Main(() =>
				{
					Model.ServiceHomeURL = homeUrl;
					Model.LoginState = previousState;
				});
			}
		}

		[Fact]
		public void StoredValueIsGlobalOrTheCustomersOwn()
		{
			string loginResult = null;
			// A logged-in customer is needed, because values stored without the global flag belong
			// to that customer.
			_app.Main(() => Model.EmailLogin("ann@example.com", "secret1", false, false, (state, message) => loginResult = state.ToString()));
			Assert.Equal("LoggedIn", loginResult);
			var storage = LORRIRIAStorageManager.Instance;

			_app.Main(() =>
			{
				// true stores the value globally; the next line stores the customer's own value
				// under the same key.
				storage.Set(StorageKeys.LatestPlayStoreVersion, "global", true);
				storage.Set(StorageKeys.LatestPlayStoreVersion, "ann's");
			});

			Assert.Equal("global", _app.Main(() => storage.Get<string>(StorageKeys.LatestPlayStoreVersion, true)));
			Assert.Equal("ann's", _app.Main(() => storage.Get<string>(StorageKeys.LatestPlayStoreVersion)));
			// Removing without the flag clears only the customer's value, and the global one
			// stays.
			_app.Main(() => storage.Remove(StorageKeys.LatestPlayStoreVersion));
			Assert.Null(_app.Main(() => storage.Get<string>(StorageKeys.LatestPlayStoreVersion)));
			Assert.Equal("global", _app.Main(() => storage.Get<string>(StorageKeys.LatestPlayStoreVersion, true)));
		}

		[Fact]
		public void RemarksAnswerWithoutItsSectionKeepsTheCachedRemarks()
		{
			var remarks = new Remarks(new RemarksResponseData
			{
				Remarks = new DataStampedResponse<RemarksData> { DataStamp = "7", Data = new RemarksData { Pickup = new List<NameIdentifierPair> { new NameIdentifierPair { Identifier = "P1", Name = "At the gate" } } } }
			});

			// The answer has no remarks section, so stamp "7" and pickup P1 must survive the
			// update.
			remarks.Update(new RemarksResponseData(), null);

			Assert.Equal("7", remarks.RemarksDataStamp);
			Assert.Equal("P1", remarks.Pickup.Single().Identifier);
		}

		[Fact]
		public void RequestHeaderTellsTheDeviceTimeInUtc()
		{
			var header = _app.Main(() => new RequestHeader());

			Assert.Equal(DateTimeKind.Utc, header.DeviceTimeUTC.Kind);
		}

		/// <summary>Answers every request with an empty success, the first one only after a second.</summary>
		private sealed class SlowListener : IDisposable
		{
			private readonly HttpListener _listener = new HttpListener();
			private int _count;

			public SlowListener()
			{
				// Next excludes its upper bound, so the port is 20000–39999.
				var port = new Random().Next(20000, 40000);
				Url = $"http://127.0.0.1:{port}/";
				_listener.Prefixes.Add(Url);
				_listener.Start();
				// A background thread does not keep the test process alive.
				new Thread(Serve) { IsBackground = true }.Start();
			}

			public string Url { get; }

			public List<string> Paths { get; } = new List<string>();

			private void Serve()
			{
				while (_listener.IsListening)
				{
					HttpListenerContext context;
					// An HttpListenerException from GetContext ends the serving thread.
					try { context = _listener.GetContext(); }
					catch (HttpListenerException) { return; }
					// The path is recorded before the reply, so the resent request shows up even
					// while the first answer is still delayed.
					lock (Paths) { Paths.Add(context.Request.Url.AbsolutePath); }
					// Only the request that brings the count to 1 is delayed.
					bool slow = Interlocked.Increment(ref _count) == 1;
					// Each reply gets its own thread, so a delayed answer does not stop the loop
					// accepting the resend.
					new Thread(() =>
					{
						Thread.Sleep(slow ? 1000 : 0);
						var body = System.Text.Encoding.UTF8.GetBytes("{\"Header\":{\"ErrorCode\":0},\"Data\":null}");
						// Failures while writing, such as when the client has already given up,
						// are ignored.
						try { context.Response.OutputStream.Write(body, 0, body.Length); context.Response.Close(); }
						catch (Exception) { }
					}) { IsBackground = true }.Start();
				}
			}

			public void Dispose() => _listener.Close();
		}
	}
}

using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;

namespace GlobalBooker.Tests
{
	/// <summary>Push notifications: the device registered at login, a push shown and tapped, a booking following its pushes.</summary>
	public class PushNotificationTests : PhoneJob
	{
		public PushNotificationTests(App app) : base(app)
		{
		}

		/// <summary>The token that Firebase gave this phone.</summary>
		private string Token => Regex.Match(File.ReadAllText(Path.Combine(Phone.DataRoot, "com.nordero.eldeno", "shared_prefs", "com.google.firebase.messaging.xml")), "fcm-[0-9a-f]+").Value;

		/// <summary>Logs in, books a taxi at the city centre and returns the server's booking.</summary>
		private GlobalBooker.Server.Booking Book()
		{
			var phone = LogIn();
			phone.Location(50.030844, -110.67716);
			BookNow();
			phone.Tap("OK");
			var ann = Server.State.FindCustomer("ann@example.com", "CCMG");
			return Server.State.Bookings.Last(b => b.CustomerID == ann.CustomerID);
		}

		/// <summary>Hands this phone the last push that the server sent to its token.</summary>
		private void DeliverLastPush()
		{
			var push = Server.State.Snapshot()["Pushes"].Last(p => (string)p["Token"] == Token);
			Phone.Push(push["Data"].ToObject<Dictionary<string, string>>());
		}

		/// <summary>The list row whose lines hold the text (the screen's one list).</summary>
		private int RowOf(string text)
		{
			var row = -1;
			foreach (var line in Phone.Screen().Split('\n').Select(l => l.Trim()))
			{
				row = line.StartsWith("[") ? int.Parse(line.Trim('[', ']')) : row;
				if (line.Contains(text))
				{
					return row;
				}
			}
			return -1;
		}

		[Fact]
		public void TheTokenReachesTheServerAndATappedPushReturnsToTheApp()
		{
			var booking = Book();
			Assert.Contains(Server.State.Snapshot()["PushTargets"].Children<JProperty>(), t => (string)t.Value["Context"] == Token);
			Server.Advance(booking.Identifier);
			DeliverLastPush();
			Assert.Contains(": Your booking has been sent to the taxis nearby", Phone.Screen());
			var sessions = Server.State.Snapshot()["Sessions"].Count();

			Phone.TapNotification(0);

			Assert.DoesNotContain("notification 0:", Phone.Screen());
			Assert.Equal(sessions, Server.State.Snapshot()["Sessions"].Count());
		}

		[Fact]
		public void TheBookingOnScreenFollowsItsPushes()
		{
			var booking = Book();
			Phone.Tap("toolbar");
			Phone.Tap("menuBookings");
			Phone.Tap("rvBookings", RowOf($"\"#{booking.UserBookingReference} "));
			Server.Advance(booking.Identifier);
			Server.Advance(booking.Identifier);

			DeliverLastPush();
			Server.PlaceVehicle(booking.Identifier, 50.03, -110.68);
			DeliverLastPush();

			var screen = Phone.Screen();
			// The trip ends, so that the car is free for the other tests.
			Server.Advance(booking.Identifier);
			Server.Advance(booking.Identifier);
			Assert.Contains($"lblStatus TextView \"Taxi {booking.Vehicle.Name} is on its way", screen);
			Assert.Contains($"marker {booking.Vehicle.Description} at 50.03,-110.68", screen);
		}

		[Fact]
		public void APushWithoutBookingDetailsStillShowsItsText()
		{
			Start();

			Phone.Push(new Dictionary<string, string> { ["notification"] = "Half-price rides tonight" });

			Assert.Contains("notification 0: GlobalBooker: Half-price rides tonight", Phone.Screen());
		}
	}
}

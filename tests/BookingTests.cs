/*
 * Drives a customer's trips on the phone and checks each result both on screen and in the server's
 * state. NewCustomer signs up and verifies a fresh customer and keeps it in _customer, so Dispose
 * can finish that customer's open trips; OpenNewBooking builds on it to land on a booking's
 * details screen. The test side moves a trip on with Server.Advance, one status step per call, and
 * WaitFor lets the app's polling catch up before the screen is read. The Booking objects read from
 * Server.State are the server's own, so their Status and Data show what the phone's taps changed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Device;
using GlobalBooker.Server;
using Newtonsoft.Json.Linq;
using Xunit;

namespace GlobalBooker.Tests
{
	/// <summary>Book, follow, cancel, change and rate a trip.</summary>
	public class BookingTests : PhoneJob, IDisposable
	{
		/// <summary>
		/// The customer made by the latest NewCustomer call. When a test signs none up it stays
		/// null, and Dispose then matches bookings whose CustomerID is null.
		/// </summary>
		private Customer _customer;

		public BookingTests(App app) : base(app)
		{
		}

		/// <summary>Ends the trips left with a car, so that other tests find the cars free.</summary>
		public new void Dispose()
		{
			base.Dispose();
			// Quits the phone first. ToList then takes a snapshot of this customer's accepted or
			// picked-up bookings, so advancing them does not alter the sequence being walked.
			foreach (var booking in Server.State.Bookings.Where(b => b.CustomerID == _customer?.CustomerID && b.Status is "Accepted" or "PickedUp").ToList())
			{
				while (booking.Status != "Completed")
				{
					Server.Advance(booking.Identifier);
				}
			}
		}

		/// <summary>
		/// Signs up a new customer through the form (<paramref name="arrange"/> may first change what
		/// the server holds for it), verifies it and sets the pickup at the phone's location.
		/// </summary>
		private (Phone, Customer) NewCustomer(Action<Customer> arrange = null)
		{
			// A Guid in N format gives 32 hex digits, so each run signs up an address that no
			// other customer has.
			var email = $"j7-{Guid.NewGuid():N}@example.com";
			var phone = Start();
			phone.Tap("btnShowSignUp");
			phone.Type("txtFirstName", "Jo");
			phone.Type("txtLastName", "Seven");
			phone.Type("txtSignUpEmail", email);
			phone.Type("txtContactNumber", "4035550177");
			phone.Type("txtSignUpPassword", "secret7");
			phone.Type("txtPasswordConfirm", "secret7");
			phone.Tap("btnSignUp");
			// The server holds the customer as soon as the form is sent, before it is verified, so
			// arrange can change it before the verified login.
			var customer = _customer = Server.State.FindCustomer(email, "CCMG");
			// The change is made under State.Gate, the same lock other tests take when they edit
			// server state directly.
			lock (Server.State.Gate)
			{
				arrange?.Invoke(customer);
			}
			phone.Type("txtVerificationCode", Server.State.VerificationCode(email, "CCMG"));
			phone.Tap("btnVerify");
			// The disclaimer can appear again after verifying, so it is accepted only if it is
			// present.
			if (phone.Screen().Contains("alert \"Disclaimer\""))
			{
				phone.Tap("OK");
			}
			// Sets the pickup point; BookForTomorrowAtHalfPastTen looks up the time zone for these
			// same coordinates.
			phone.Location(50.030844, -110.67716);
			return (phone, customer);
		}

		/// <summary>A new customer's booking made now, opened from My bookings.</summary>
		private (Phone, Booking) OpenNewBooking()
		{
			var (phone, customer) = NewCustomer();
			BookNow();
			// Dismisses the "Booking created" alert before the side menu is opened.
			phone.Tap("OK");
			phone.Tap("toolbar");
			phone.Tap("menuBookings");
			phone.Tap("rvBookings", 1);
			// The customer is new and has booked once, so its last booking is the one just made.
			return (phone, Server.State.Bookings.Last(b => b.CustomerID == customer.CustomerID));
		}

		/// <summary>
		/// Each Server.Advance call moves the booking one status step. The tests here expect 2
		/// steps to show the taxi on its way, 3 to put the rider on board and 4 to end the trip.
		/// </summary>
		private void Advance(Booking booking, int steps)
		{
			for (var i = 0; i < steps; i++)
			{
				Server.Advance(booking.Identifier);
			}
		}

		/// <summary>Lets the app's status polls run until the screen shows the text (at most 40 s).</summary>
		private string WaitFor(string text)
		{
			var clock = Stopwatch.StartNew();
			string screen;
			// The screen is read before any wait, so text that is already showing returns at once.
			// After 40 s the last screen is returned whether or not it holds the text, and the
			// caller's assertion decides.
			while (!(screen = Phone.Screen()).Contains(text) && clock.Elapsed < TimeSpan.FromSeconds(40))
			{
				Thread.Sleep(1000);
				// Lets the app handle the work that came due during the sleep, such as its status
				// polls.
				Phone.RunUntilIdle();
			}
			return screen;
		}

		[Fact]
		public void BookNowTellsTheTrackersOnceAgreed()
		{
			// The tracker contact is stored on the server before verification, so it is already
			// known when the customer books now.
			var (phone, customer) = NewCustomer(c => c.Contacts.Add(new JObject { ["ID"] = "j7", ["Mobile"] = "4035550178", ["PIN"] = 1234 }));

			BookNow();
			Assert.Contains("4035550178", phone.Screen());
			// Yes agrees to tell the tracker whose mobile the prompt showed.
			phone.Tap("Yes");

			Assert.Contains("\"Booking created\"", phone.Screen());
			// Single also checks that exactly one booking was made.
			var booking = Server.State.Bookings.Single(b => b.CustomerID == customer.CustomerID);
			Assert.Equal("4035550178", (string)booking.TrackingContacts.Single()["Mobile"]);
		}

		[Fact]
		public void BookForTomorrowAtHalfPastTen()
		{
			var (phone, customer) = NewCustomer();
			// The pickup's zone as the phone's zone lookup gives it (the nearest reference city).
			var zone = NordeRo.GlobalBooker.Utils.Utils.Instance.GetTimeZone(new NordeRo.GlobalBooker.Models.GEOLocation { Latitude = 50.030844, Longitude = -110.67716 });
			// Tomorrow is counted in the pickup's zone, not the test machine's: the current UTC
			// time converted to local time, cut to the date, plus one day.
			var tomorrow = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, zone).Date.AddDays(1);

			phone.Tap("btnBookLater");
			phone.Tap("btnDateSelection");
			phone.Pick("datePicker", tomorrow.ToString("yyyy-MM-dd"));
			phone.Tap("btnOk");
			phone.Pick("timePicker", "10:30");
			phone.Tap("btnOk");
			phone.Tap("btnDone");
			phone.Tap("btnConfirm");

			Assert.Contains("\"Booking created\"", phone.Screen());
			var booking = Server.State.Bookings.Single(b => b.CustomerID == customer.CustomerID);
			// The local 10:30 is converted back to UTC for the check. In a zone 7 hours behind UTC
			// it would be 17:30 on that date.
			Assert.Equal(TimeZoneInfo.ConvertTimeToUtc(tomorrow.AddHours(10.5), zone), booking.RequestedUtc);
		}

		[Fact]
		public void PlaceDataFieldsGoWithTheBooking()
		{
			var (phone, customer) = NewCustomer();
			// Moves the phone to a pickup place whose details have data fields to fill in.
			phone.Location(50.0189, -110.7211);

			phone.Tap("btnBookNow");
			phone.Tap("lblPlaceDetails");
			phone.Tap("rvDataFields", 0);
			phone.Type("txtValue", "WS 3114");
			phone.Tap("btnOk");
			phone.Tap("btnSave");
			phone.Tap("btnConfirm");

			Assert.Contains("\"Booking created\"", phone.Screen());
			var booking = Server.State.Bookings.Single(b => b.CustomerID == customer.CustomerID);
			Assert.Equal("WS 3114", (string)booking.Data["DataFields"][0]["FieldContent"]);
		}

		[Fact]
		public void FollowTheTaxiThenSayIAmInIt()
		{
			var (phone, booking) = OpenNewBooking();

			Advance(booking, 2);
			// After two steps the app's polls must show the taxi coming and its marker on the map.
			var screen = WaitFor($"Taxi {booking.Vehicle.Name} is on its way");
			Assert.Contains($"marker {booking.Vehicle.Description} at ", screen);
			phone.Tap("btnPickedUp");

			// The tap changes the same booking object that the server state holds.
			Assert.Equal("PickedUp", booking.Status);
			Assert.Contains("lblStatus TextView \"On board\"", phone.Screen());
		}

		[Fact]
		public void CancelTheBooking()
		{
			var (phone, booking) = OpenNewBooking();

			phone.Tap("btnBookingCancel");
			phone.Tap("btnCancelBooking");

			Assert.Equal("Cancelled", booking.Status);
			Assert.Contains($"Booking #{booking.UserBookingReference} has been cancelled.", phone.Screen());
		}

		[Fact]
		public void CancelOnBoardIsRefused()
		{
			var (phone, booking) = OpenNewBooking();
			// Three steps put the rider on board, so the cancel below must be refused and the
			// status must stay PickedUp.
			Advance(booking, 3);
			WaitFor("\"On board\"");

			phone.Tap("btnBookingCancel");
			phone.Tap("btnCancelBooking");

			Assert.Equal("PickedUp", booking.Status);
			Assert.Contains($"Booking #{booking.UserBookingReference} can no longer be cancelled.", phone.Screen());
		}

		[Fact]
		public void AddATipAndANoteForTheDriver()
		{
			var (phone, booking) = OpenNewBooking();

			phone.Tap("btnBookingOptions");
			phone.Tap("btnUpdateTip");
			phone.Pick("tipPicker", "$2");
			phone.Tap("btnSelect");
			phone.Tap("OK");
			phone.Tap("btnBookingOptions");
			phone.Tap("btnDriverRemarks");
			phone.Tap("Meet at the front door");
			phone.Tap("OK");

			// The $2 tip and the chosen remark are stored by their identifiers, "1" and "P1".
			Assert.Equal("1", (string)booking.Data["Tip"]["Identifier"]);
			Assert.Equal("P1", (string)booking.Data["Pickup"]["Remark"]["Identifier"]);
			Assert.Contains("txtValue TextView \"Meet at the front door\"", phone.Screen());
		}

		[Fact]
		public void RateTheTripWhenItEnds()
		{
			var (phone, customer) = NewCustomer();
			// Each trip of the run is offered for rating.
			for (var trip = 0; trip < 2; trip++)
			{
				BookNow();
				phone.Tap("OK");
				var booking = Server.State.Bookings.Last(b => b.CustomerID == customer.CustomerID);

				// Four steps end the trip, which brings up the trip summary where the rating is
				// given.
				Advance(booking, 4);
				WaitFor("fragment TripSummaryFragment");
				phone.Pick("ratingbar", "5");

				Assert.Contains("\"Driver rating\"", phone.Screen());
				Assert.Equal(5, (int)booking.Rating["Rating"]);
				// Closes the rating alert so that the next trip can be booked.
				phone.Tap("OK");
			}
			// The snapshots that the next login rebuilds the trips from know them rated.
			var store = JObject.Parse(File.ReadAllText(Directory.GetFiles(Path.Combine(phone.DataRoot, "com.nordero.eldeno", "files"), "customer*").Single()));
			Assert.All(store["Objects"].Where(o => o["FrozenBooking"] != null), o => Assert.True((bool)JObject.Parse((string)o["FrozenBooking"])["DriverRatingSubmitted"]));
		}
	}
}

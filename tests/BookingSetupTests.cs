using System;
using System.Linq;
using Device;
using Newtonsoft.Json.Linq;
using Xunit;

namespace GlobalBooker.Tests
{
	/// <summary>Pickup, destination, estimate and the booking's options on the home screen.</summary>
	public class BookingSetupTests : PhoneJob
	{
		/// <summary>
		/// Starting point for the Medicine Hat (CCMG) tests; BookingTests.NewCustomer puts the
		/// phone at the same point.
		/// </summary>
		private const double HatLat = 50.030844, HatLng = -110.67716;

		public BookingSetupTests(App app) : base(app)
		{
		}

		[Fact]
		public void MapPickupSetsServicedBooking()
		{
			var phone = LogIn();
			phone.Location(HatLat, HatLng);
			phone.Map(50.0405, -110.6764);

			var screen = phone.Screen();
			Assert.Contains("txtPickUpAddress TextView \"Medicine Hat City Hall", screen);
			Assert.Contains("llServicedAreaBookingOptions", screen);
		}

		[Fact]
		public void SearchPickupAndEditItsNumber()
		{
			var phone = LogIn();
			phone.Location(HatLat, HatLng);
			phone.Tap("llPickupAddressDetails");
			phone.Type("txtSearch", "College");
			phone.Tap("rvAddresses", 0);
			phone.Type("txtNumber", "301");
			phone.Tap("btnSave");

			var screen = phone.Screen();
			Assert.Contains("Medicine Hat College, 301 College Dr SE", screen);
			Assert.Contains("map: camera 50.0214,-110.6446", screen);
		}

		[Fact]
		public void FavouritesAreOfferedForPickupAndDestination()
		{
			// Favourites are changed under the server's Gate, and Stamp is raised with them, as
			// the other tests that seed server data do.
			var ann = Server.State.FindCustomer("ann@example.com", "CCMG");
			lock (Server.State.Gate)
			{
				foreach (var (name, line, lat, lng) in new[] { ("Home", "1050 Kingsway Ave SE", 50.0296, -110.6651), ("Gym", "25 Ross Glen Dr SE", 50.0059, -110.6388) })
				{
					ann.Favourites.Add(new JObject
					{
						["Identifier"] = name, ["Name"] = name,
						["Address"] = new JObject { ["AddressLine1"] = line, ["FullTextAddress"] = line + ", Medicine Hat", ["GEOLocation"] = new JObject { ["Latitude"] = lat, ["Longitude"] = lng } }
					});
				}
				ann.Stamp++;
			}
			var phone = LogIn();
			phone.Location(HatLat, HatLng);
			phone.Tap("llPickupAddressDetails");
			// Favourite rows are tapped by their address line, so the two seeded lines must
			// differ.
			phone.Tap("25 Ross Glen Dr SE");
			phone.Tap("btnSave");
			phone.Tap("llShowDestination");
			phone.Tap("rlDestinationDetails");

			phone.Tap("1050 Kingsway Ave SE");

			var screen = phone.Screen();
			Assert.Contains("txtPickUpAddress TextView \"25 Ross Glen Dr SE", screen);
			Assert.Contains("txtDestinationAddress TextView \"1050 Kingsway Ave SE", screen);
		}

		[Fact]
		public void SetThenClearDestination()
		{
			var phone = LogIn();
			phone.Location(HatLat, HatLng);
			SetDestination(phone, "Airport");
			Assert.Contains("txtDestinationAddress TextView \"Medicine Hat Airport", phone.Screen());

			phone.Tap("hideDestinationView");

			var screen = phone.Screen();
			Assert.DoesNotContain("rlDestinationDetails", screen);
			Assert.Contains("lblCarousal TextView \"Fare estimate\"", screen);
		}

		[Fact]
		public void NearbyTaxisAndEtaShow()
		{
			var (phone, _) = NewCustomer();
			phone.Location(HatLat, HatLng);

			var screen = phone.Screen();
			// Only free CCMG cars are counted, since one marker is expected per free car. Marker
			// lines are the two-space-indented lines that start with "marker ".
			var freeCars = Server.State.Snapshot()["Vehicles"].Count(v => (string)v["SystemGroup"] == "CCMG" && (string)v["BookingID"] == null);
			Assert.Equal(freeCars, screen.Split('\n').Count(l => l.StartsWith("  marker ")));
			Assert.Matches("lblEtaMins TextView \"ETA \\d+MINS\"", screen);

			// With no taxi in reach the badge goes, and no ETA reaches the confirm screen.
			lock (Server.State.Gate)
			{
				// One degree of latitude is about 111 km, so every car ends far out of reach.
				Server.State.Vehicles.ForEach(v => v.Latitude += 1);
			}
			// The map is moved by 0.001° (about 110 m) so the screen is drawn again for a new
			// position after the cars moved.
			phone.Map(HatLat + 0.001, HatLng);
			Assert.DoesNotContain("lblEtaMins", phone.Screen());
			phone.Tap("btnBookNow");
			Assert.DoesNotContain("lblEta ", phone.Screen());
		}

		[Fact]
		public void FareEstimateForTheTrip()
		{
			var phone = LogIn();
			phone.Location(HatLat, HatLng);
			SetDestination(phone, "Airport");
			Assert.Contains("lblHeader TextView \"$ 11\"", phone.Screen());

			phone.Tap("rvCourousal", 0);

			Assert.Contains("lblTitle TextView \"Fare estimate\"", phone.Screen());
		}

		[Fact]
		public void AcceptQuoteAndBook()
		{
			// Calgary (CCCG) needs its own app and system group. LastBooking must then be asked
			// for CCCG too.
			var (phone, email) = NewCustomer("002_DorsaRen", "CCCG");
			phone.Location(51.045, -114.06);
			// Carousel row 1 is the car type. The OK that follows confirms the change.
			phone.Tap("rvCourousal", 1);
			phone.Pick("npCarTypes", "Executive sedan");
			phone.Tap("btnSelect");
			phone.Tap("OK");
			SetDestination(phone, "Airport");
			Assert.Contains("lblHeader TextView \"$ 46\"", phone.Screen());
			phone.Tap("rvCourousal", 0);
			phone.Tap("Accept and book");
			phone.Tap("btnConfirm");

			Assert.Contains("Booking created", phone.Screen());
			var price = LastBooking(email, "CCCG")["Price"];
			Assert.Equal(46m, (decimal)price["Amount"]);
		}

		[Fact]
		public void DefaultCarTypeNotOfferedIsUpdated()
		{
			// Fleet 20 and car type 21 are defaults that this place does not offer. The app is
			// expected to replace them with fleet 10 and "-1".
			var (phone, email) = NewCustomer("002_DorsaRen", "CCCG", defaults =>
			{
				defaults["FleetID"] = "20";
				defaults["CarTypeID"] = "21";
				defaults["PaymentMethod"] = "Card";
			});
			phone.Location(50.9981, -114.0735);
			Assert.Contains("Executive sedan", phone.Screen());

			phone.Tap("btnTwo");

			var defaults = Server.State.FindCustomer(email, "CCCG").Defaults;
			Assert.Equal("10", (string)defaults["FleetID"]);
			Assert.Equal("-1", (string)defaults["CarTypeID"]);
		}

		[Fact]
		public void BookingIsPaidByCard()
		{
			var (phone, email) = NewCustomer();
			phone.Location(HatLat, HatLng);
			PayByCard(phone);
			Assert.Contains("lblDetail TextView \"Card\"", phone.Screen());

			BookNow();

			// The app sends the enum's number: None, Cash, Account, Card.
			Assert.Equal(3, (int)LastBooking(email)["PaymentMethod"]);
		}

		[Fact]
		public void AddTip()
		{
			var (phone, email) = NewCustomer();
			phone.Location(HatLat, HatLng);
			PayByCard(phone);
			// With card payment chosen first, row 3 opens the tip picker. Without it
			// (RemarkForTheDriver), the same row opens the notes.
			phone.Tap("rvCourousal", 3);
			// The new type's first tip, as the picker shows it.
			phone.Pick("tipTypePicker", "Percentage");
			phone.Tap("btnSelect");
			Assert.Contains("lblDetail TextView \"10%\"", phone.Screen());

			BookNow();

			Assert.Equal("10%", (string)LastBooking(email)["Tip"]["Name"]);
		}

		[Fact]
		public void RemarkForTheDriver()
		{
			var (phone, email) = NewCustomer();
			phone.Location(HatLat, HatLng);
			phone.Tap("rvCourousal", 3);
			// Note row 5 is "Wheelchair user", which the server receives as remark P2.
			phone.Tap("rvNotes", 5);
			Assert.Contains("lblDetail TextView \"Wheelchair user\"", phone.Screen());

			BookNow();

			Assert.Equal("P2", (string)LastBooking(email)["Pickup"]["Remark"]["Identifier"]);
		}

		[Fact]
		public void RequestPreferredService()
		{
			var (phone, email) = NewCustomer();
			phone.Location(HatLat, HatLng);
			PayByCard(phone);
			phone.Tap("rvCourousal", 6);
			phone.Tap("OK");
			Assert.Contains("lblDetail TextView \"Using\"", phone.Screen());

			BookNow();

			Assert.True((bool)LastBooking(email)["IsPreferredService"]);
		}

		[Fact]
		public void PromoCodeOnTheBooking()
		{
			var (phone, email) = NewCustomer();
			phone.Location(HatLat, HatLng);
			phone.Tap("rvCourousal", 4);
			phone.Tap("rvPromoCodes", 0);
			phone.Type("txtFreeFormPromocode", "HATRIDE");
			phone.Tap("btnDone");
			Assert.Contains("lblDetail TextView \"HATRIDE\"", phone.Screen());

			BookNow();

			Assert.Equal("HATRIDE", (string)LastBooking(email)["PromoCode"]);
		}

		[Fact]
		public void PickupOutsideTheServiceAreaCannotBeBooked()
		{
			var phone = LogIn();
			phone.Location(HatLat, HatLng);
			// 50.25 is about 24 km north of HatLat (0.22° × 111 km), outside the service area.
			phone.Map(50.25, -110.67);
			Assert.DoesNotContain("btnBookNow", phone.Screen());

			phone.Tap("btnNonServiced");

			Assert.Contains("Outside service area", phone.Screen());
		}

		/// <summary>Opens the destination row and picks the first address found for the text.</summary>
		private static void SetDestination(Phone phone, string search)
		{
			phone.Tap("llShowDestination");
			phone.Tap("rlDestinationDetails");
			phone.Type("txtSearch", search);
			phone.Tap("rvAddresses", 0);
		}

		private static void PayByCard(Phone phone)
		{
			phone.Tap("rvCourousal", 2);
			phone.Pick("npPaymentTypes", "Card");
			phone.Tap("btnSelect");
		}

		/// <summary>
		/// Signs up a new customer through the form and verifies it with the code the server sent;
		/// <paramref name="arrange"/> may first change the customer's saved booking defaults.
		/// </summary>
		private (Phone, string) NewCustomer(string app = "001_EldeNo", string systemGroup = "CCMG", Action<JObject> arrange = null)
		{
			// A new address for every call, so each test signs up a customer no other test
			// touches.
			var email = $"j6-{Guid.NewGuid():N}@example.com";
			var phone = Start(app);
			phone.Tap("btnShowSignUp");
			phone.Type("txtFirstName", "Jo");
			phone.Type("txtLastName", "Six");
			phone.Type("txtSignUpEmail", email);
			phone.Type("txtContactNumber", "4035550166");
			phone.Type("txtSignUpPassword", "secret6");
			phone.Type("txtPasswordConfirm", "secret6");
			phone.Tap("btnSignUp");
			// The customer exists on the server only after btnSignUp. The defaults are changed
			// before verification, so the first login already reads them.
			lock (Server.State.Gate)
			{
				arrange?.Invoke(Server.State.FindCustomer(email, systemGroup).Defaults);
			}
			phone.Type("txtVerificationCode", Server.State.VerificationCode(email, systemGroup));
			phone.Tap("btnVerify");
			// The disclaimer does not always show, so it is dismissed only when present.
			if (phone.Screen().Contains("alert \"Disclaimer\""))
			{
				phone.Tap("OK");
			}
			return (phone, email);
		}

		/// <summary>What the customer's last booking held when it was sent.</summary>
		private JObject LastBooking(string email, string systemGroup = "CCMG")
		{
			var id = Server.State.FindCustomer(email, systemGroup).CustomerID;
			// Last gives the most recent booking of this customer, since a customer may book more
			// than once.
			return (JObject)Server.State.Snapshot()["Bookings"].Last(b => (string)b["CustomerID"] == id)["Booking"];
		}
	}
}

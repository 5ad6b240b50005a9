/*
 * Covers card management, fare splitting and paying a hailed taxi, each with customers made fresh
 * through the sign-up form. NewCustomer can add cards on the server between sign-up and
 * verification, so the app sees them when it first logs in; the first card named becomes the
 * default. RidePay takes a free car of the CCMG system and leaves the phone on the booking's
 * status screen, where SplitWith can invite riders. LastBooking then reads the owner's newest
 * booking back from the server.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace GlobalBooker.Tests
{
	/// <summary>Cards, split fare and RidePay.</summary>
	public class PaymentTests : PhoneJob
	{
		public PaymentTests(App app) : base(app)
		{
		}

		private GlobalBooker.Server.Customer Customer(string email) => Server.State.FindCustomer(email, "CCMG");

		/// <summary>
		/// Signs up a new customer with this mobile through the form and verifies it; the cards named
		/// are registered on the server (as with the gateway) before the first login fetches them.
		/// </summary>
		private string NewCustomer(string mobile, params string[] cardNames)
		{
			var email = $"j10-{Guid.NewGuid():N}@example.com";
			var phone = Start();
			phone.Tap("btnShowSignUp");
			phone.Type("txtFirstName", "Jo");
			phone.Type("txtLastName", "Ten");
			phone.Type("txtSignUpEmail", email);
			phone.Type("txtContactNumber", mobile);
			phone.Type("txtSignUpPassword", "secret10");
			phone.Type("txtPasswordConfirm", "secret10");
			phone.Tap("btnSignUp");
			lock (Server.State.Gate)
			{
				// Each card points at the seeded payment gateway through its two identifiers.
				var gateway = Server.State.Seed["PaymentGateway"];
				// Cards get masked numbers ending 4242, 4243 and so on by position, and only the
				// first one, at i 0, is the default.
				Customer(email).Cards.AddRange(cardNames.Select((name, i) => new JObject
				{
					["Identifier"] = Guid.NewGuid().ToString("N"), ["CardName"] = name, ["IsDefault"] = i == 0, ["ProviderIdentifier"] = gateway["Identifier"],
					["ProviderGlobalIdentifier"] = gateway["GlobalIdentifier"], ["MaskedCardNumber"] = $"xxxxxxxxxxxx{4242 + i}", ["ExpiryMonth"] = "07", ["ExpiryYear"] = "2031",
					["Token"] = Guid.NewGuid().ToString("N")
				}));
			}
			phone.Type("txtVerificationCode", Server.State.VerificationCode(email, "CCMG"));
			phone.Tap("btnVerify");
			if (phone.Screen().Contains("alert \"Disclaimer\""))
			{
				phone.Tap("OK");
			}
			return email;
		}

		/// <summary>
		/// Ten digits: 403 followed by a number from 1000000 to 9999998, because Next excludes its
		/// upper bound.
		/// </summary>
		private static string NewMobile() => "403" + Random.Shared.Next(1000000, 9999999);

		/// <summary>Side menu, Settings, then the home area's card row (titled by the default card).</summary>
		private void OpenCards(string cardRowTitle)
		{
			Phone.Tap("toolbar");
			Phone.Tap("menuSettings");
			// The row is titled by the default card's name, or "Card" when the customer has none.
			Phone.Tap(cardRowTitle);
		}

		private void TypeCard(string number, string month)
		{
			// Year and CVV are fixed, so the month is the only part of the expiry that a test
			// varies, as "13" does below.
			Phone.Type("txtCardNumber", number);
			Phone.Type("txtExpiryMonth", month);
			Phone.Type("txtExpiryYear", "2031");
			Phone.Type("txtCvv", "123");
			Phone.Tap("btnSave");
		}

		/// <summary>
		/// From the home screen where the phone is, RidePay for a free taxi of Medicine Hat; the
		/// booking's status screen shows. The taxi's name.
		/// </summary>
		private string RidePay()
		{
			string taxi;
			lock (Server.State.Gate)
			{
				// Picks, under the Gate, the first CCMG car that no booking holds, so the number
				// typed names a free taxi.
				taxi = Server.State.Vehicles.First(v => v.SystemGroup == "CCMG" && v.BookingID == null).Name;
			}
			Phone.Location(50.0405, -110.6766);
			// Recentres the map on the location just set before hailing.
			Phone.Tap("myLocationButton");
			Phone.Tap("btnRidePay");
			Phone.Type("txtCarNumber", taxi);
			Phone.Tap("btnRetrieveMyCode");
			Phone.Tap("OK");
			return taxi;
		}

		/// <summary>Invites the mobile, typed in, from the live booking's options.</summary>
		private void SplitWith(string mobile)
		{
			Phone.Tap("btnBookingOptions");
			Phone.Tap("btnSplitFare");
			Phone.Tap("btnAdd");
			Phone.Tap("btnAddManually");
			Phone.Type("txtManualSplitPaymentContact", mobile);
			Phone.Tap("btnSend");
		}

		private GlobalBooker.Server.Booking LastBooking(string email)
		{
			var id = Customer(email).CustomerID;
			return Server.State.Bookings.Last(b => b.CustomerID == id);
		}

		[Fact]
		public void CardAddedInSettingsIsTokenisedAndListed()
		{
			var email = NewCustomer(NewMobile());
			OpenCards("Card");

			Phone.Tap("btnAddCard");
			Phone.Type("txtCardName", "Travel");
			TypeCard("5555 5555 5555 4444", "9");

			Assert.Contains("lblCardNumber TextView \"xxxxxxxxxxxx4444\"", Phone.Screen());
			var card = Customer(email).Cards.Single();
			// The card is stored with a token that is a key of GatewayTokens, while the screen
			// shows only the masked number.
			Assert.True((string)card["CardName"] == "Travel" && Server.State.GatewayTokens.ContainsKey((string)card["Token"]));
		}

		[Fact]
		public void ImpossibleExpiryMonthIsRefused()
		{
			var email = NewCustomer(NewMobile());
			OpenCards("Card");

			Phone.Tap("btnAddCard");
			Phone.Type("txtCardName", "Travel");
			TypeCard("5555 5555 5555 4444", "13");

			Assert.Contains("Please check the card number, expiry date and security code.", Phone.Screen());
			Assert.Empty(Customer(email).Cards);
		}

		[Fact]
		public void SecondCardMadeDefaultThenFirstSwipedAway()
		{
			var email = NewCustomer(NewMobile(), "Home visa", "Work card");
			OpenCards("Home visa");

			// Row 1 is the second card, Work card. Once it is the default, row 0, Home visa, is
			// swiped away.
			Phone.Tap("rvCards", 1);
			Phone.Tap("btnSetAsDefault");
			Phone.Swipe("rvCards", 0, "left");

			Assert.DoesNotContain("lblCardName TextView \"Home visa\"", Phone.Screen());
			var card = Customer(email).Cards.Single();
			Assert.True((string)card["CardName"] == "Work card" && (bool)card["IsDefault"]);
		}

		[Fact]
		public void FareSplitWithAContactAndATypedNumberAndADeclinedOneResent()
		{
			var email = NewCustomer(NewMobile(), "Visa");
			var contact = NewMobile();
			// Writes the phone's address book before the split screen reads it: one contact with a
			// fresh mobile.
			File.WriteAllText(Path.Combine(Phone.DataRoot, "contacts.json"), new JArray(new JObject { ["name"] = "Cy Split", ["number"] = contact }).ToString());
			RidePay();
			var typed = NewMobile();
			SplitWith(typed);
			Phone.Tap("btnAdd");
			Phone.Tap("btnAddFromContacts");
			Phone.Tap("Cy Split");
			Phone.Tap("btnDone");
			Phone.Tap("btnSend");
			lock (Server.State.Gate)
			{
				// The server marks the typed invitee as declined, which gives the resend a
				// declined invitation to send again.
				LastBooking(email).Splits.First(s => (string)s["Mobile"] == typed)["RequestStatus"] = "Rejected";
			}
			Phone.Back();
			Phone.Tap("Split payments");
			Phone.Tap("lblResend", 1);

			Assert.Contains("txtContact TextView \"" + contact, Phone.Screen());
			// Two SMS to the typed number are expected, the first invitation and the resend. The
			// resend also puts every split back to Unknown.
			Assert.Equal(2, Server.State.Messages.Count(m => m.StartsWith($"sms to {typed}:")));
			Assert.All(LastBooking(email).Splits, s => Assert.Equal("Unknown", (string)s["RequestStatus"]));

			// After a restart the booking shows its riders' count.
			Phone.Restart();
			if (Phone.Screen().Contains("alert \"Disclaimer\""))
			{
				Phone.Tap("OK");
			}
			Phone.Tap("toolbar");
			Phone.Tap("menuBookings");
			Phone.Tap("rvBookings", 1);
			Assert.Matches("txtTitle TextView \"Split payments\"\\s+txtValue TextView \"2\"", Phone.Screen());
		}

		[Fact]
		public void InvitationOpenedFromItsLinkIsAccepted()
		{
			var owner = NewCustomer(NewMobile(), "Visa");
			RidePay();
			var mobile = NewMobile();
			SplitWith(mobile);
			// The invitation link is the last word of the newest SMS sent to that mobile.
			var link = Server.State.Messages.Last(m => m.StartsWith($"sms to {mobile}:")).Split(' ').Last();
			// The owner's phone is quit so that the invitee can sign up on a new phone and open
			// the link there.
			Phone.Quit();
			var invitee = NewCustomer(mobile);

			Phone.Open(link);
			Assert.Contains("lblStatus TextView \"Booking invite\"", Phone.Screen());
			Phone.Tap("btnAcceptSplit");

			Assert.Contains($"You are sharing the fare of booking #{LastBooking(owner).UserBookingReference}.", Phone.Screen());
			Assert.Equal(Customer(invitee).CustomerID, (string)LastBooking(owner).Splits.Single()["UserID"]);
		}

		[Fact]
		public void HailedTaxiPaidWithMyOnlyCard()
		{
			var email = NewCustomer(NewMobile(), "Visa");

			var taxi = RidePay();

			Assert.Contains("activity: BookingStatusActivity", Phone.Screen());
			// Waits 3.5 s and lets the app run the work that came due before going back to the
			// home screen.
			System.Threading.Thread.Sleep(3500);
			Phone.RunUntilIdle();
			Phone.Back();
			Assert.Contains("activity: HomeActivity", Phone.Screen());
			var booking = LastBooking(email);
			Assert.True(booking.Vehicle.Name == taxi && (string)booking.Data["Card"]["CardName"] == "Visa");
		}
	}
}

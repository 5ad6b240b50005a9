/*
 * Covers promo codes and payback credit, the link and share text the app shows, contacts that can
 * follow trips, and the terms and app rating on the about screen. SignUp makes a fresh verified
 * customer, and the tests use its email to read the server's record. Open and AddTracker replay
 * the taps for a side-menu screen and for saving a typed tracker under a PIN. Tracker mobiles come
 * from NewMobile, so each test can match the server state and the SMS log on its own number.
 */
using System;
using System.IO;
using System.Linq;
using Device;
using Xunit;

namespace GlobalBooker.Tests
{
	/// <summary>Promo codes and credit, track my taxi, about and share.</summary>
	public class PromotionsTrackingAndAboutTests : PhoneJob
	{
		public PromotionsTrackingAndAboutTests(App app) : base(app)
		{
		}

		/// <summary>Signs a new customer up through the form and verifies them with the code sent.</summary>
		private string SignUp()
		{
			// A unique email each run, verified through the one-argument VerificationCode
			// overload.
			var email = $"j11{Guid.NewGuid():N}@example.com";
			var phone = Start();
			phone.Tap("btnShowSignUp");
			phone.Type("txtFirstName", "Tia");
			phone.Type("txtLastName", "Moss");
			phone.Type("txtSignUpEmail", email);
			phone.Type("txtContactNumber", "4035550199");
			phone.Type("txtSignUpPassword", "secret1");
			phone.Type("txtPasswordConfirm", "secret1");
			phone.Tap("btnSignUp");
			phone.Type("txtVerificationCode", Server.State.VerificationCode(email));
			phone.Tap("btnVerify");
			if (phone.Screen().Contains("alert \"Disclaimer\""))
			{
				phone.Tap("OK");
			}
			return email;
		}

		/// <summary>Opens a screen from the home screen's side menu.</summary>
		private void Open(string menuItem)
		{
			Phone.Tap("toolbar");
			Phone.Tap(menuItem);
		}

		/// <summary>Saves the typed mobile number as a tracker under the PIN, agreeing to the privacy note.</summary>
		private void AddTracker(string mobile, string pin)
		{
			Phone.Tap("btnAdd");
			Phone.Tap("btnAddManually");
			Phone.Type("txtManualTrackingContact", mobile);
			Phone.Tap("btnSave");
			Phone.Type("txtValue", pin);
			Phone.Tap("btnOk");
			// Agree accepts the privacy note that follows the PIN.
			Phone.Tap("Agree");
		}

		/// <summary>
		/// Ten digits: 40355 followed by a number from 10000 to 99998.
		/// </summary>
		private static string NewMobile() => "40355" + Random.Shared.Next(10000, 99999);

		[Fact]
		public void TypedPromoCodeIsVerifiedAndListed()
		{
			var email = SignUp();
			Open("menuPromoCodes");
			// Typed in lower case; the server keeps it upper-cased as HATRIDE.
			Phone.Type("txtFreeFormPromocode", "hatride");
			Phone.Tap("btnDone");

			// Reopening the screen reloads the list from the customer's codes.
			Open("menuPromoCodes");

			var screen = Phone.Screen();
			// The first row after the "Your promo codes" header must hold "$3 off". No '[' may
			// come between the header, the row's [n] marker and that text.
			Assert.Matches("\"Your promo codes\"[^\\[]*\\[\\d+\\][^\\[]*\"\\$3 off\"", screen);
			Assert.Contains("HATRIDE", Server.State.FindCustomer(email).PromoCodes);
		}

		[Fact]
		public void CreditRowShowsThePaybackCredit()
		{
			var email = SignUp();
			Phone.Location(50.0405, -110.6764);
			BookNow();
			Phone.Tap("OK");
			var booking = Server.State.Bookings.Last(b => b.CustomerID == Server.State.FindCustomer(email).CustomerID);
			// The trip is driven to Completed on the server, which leads to the $1.00 credit
			// checked below.
			while (booking.Status != "Completed")
			{
				Server.Advance(booking.Identifier);
			}
			Open("menuPromoCodes");

			Phone.Tap("rvPromoCodes", 2);

			Assert.Contains("\"You have $1.00 payback credit.\"", Phone.Screen());
		}

		[Fact]
		public void PromotionBannerOpensTheCampaignPage()
		{
			LogIn();
			Phone.Location(50.0405, -110.6764);

			Phone.Tap("txtPromotionAdLabel");

			Assert.Contains("sent: android.intent.action.VIEW https://booking.example/eldeno/spring", Phone.Screen());
		}

		[Fact]
		public void ContactPickedFromThePhoneCanFollowTrips()
		{
			var mobile = NewMobile();
			var email = SignUp();
			// The phone's address book, which the contacts picker reads, holds one contact with
			// the fresh mobile.
			File.WriteAllText(Path.Combine(Phone.DataRoot, "contacts.json"), $"[{{\"name\":\"Bob Hart\",\"number\":\"{mobile}\"}}]");
			Open("menuTrackMyTaxi");
			Phone.Tap("btnAdd");
			Phone.Tap("btnAddFromContacts");
			Phone.Tap("rvContacts", 0);
			Phone.Tap("btnDone");
			Phone.Tap("btnSave");
			Phone.Type("txtValue", "0427");
			Phone.Tap("btnOk");

			Phone.Tap("Agree");

			Assert.Contains("txtContact TextView \"Bob Hart\"", Phone.Screen());
			// The PIN typed as 0427 is kept as 427, without its leading zero.
			Assert.Equal("427", Server.State.TrackingPin(email, mobile));
		}

		[Fact]
		public void ABlankTypedRowIsNotSent()
		{
			SignUp();
			Open("menuTrackMyTaxi");
			Phone.Tap("btnAdd");
			Phone.Tap("btnAddManually");
			Phone.Tap("btnSave");

			Assert.DoesNotContain("PinInfoDialog", Phone.Screen());
		}

		[Fact]
		public void SwipedTrackerIsRemovedWithItsPin()
		{
			var mobile = NewMobile();
			var email = SignUp();
			Open("menuTrackMyTaxi");
			AddTracker(mobile, "4821");

			// Row 1 is the tracker just added. Removing it asks for its PIN through the snackbar
			// action.
			Phone.Swipe("rvParentTrackerContacts", 1, "left");
			Phone.Tap("snackbar_action");
			Phone.Type("txtValue", "4821");
			Phone.Tap("btnOk");

			Assert.DoesNotContain(mobile, Phone.Screen());
			Assert.Empty(Server.State.FindCustomer(email).Contacts);
		}

		[Fact]
		public void WrongTrackerPinKeepsTheTrackerAndSendsThePin()
		{
			var mobile = NewMobile();
			var email = SignUp();
			Open("menuTrackMyTaxi");
			AddTracker(mobile, "4821");

			Phone.Swipe("rvParentTrackerContacts", 1, "left");
			Phone.Tap("snackbar_action");
			// A wrong PIN leaves the tracker and its PIN as they were, and the PIN is sent by SMS
			// to the tracker's mobile.
			Phone.Type("txtValue", "1111");
			Phone.Tap("btnOk");
			Assert.Contains("\"Invalid PIN\"", Phone.Screen());
			Phone.Tap("OK");

			Assert.Contains($"\"The PIN has been sent to {mobile}.\"", Phone.Screen());
			Assert.Equal("4821", Server.State.TrackingPin(email, mobile));
			Assert.Contains($"sms to {mobile}: the PIN for following Tia Moss is 4821", Server.State.Messages);
		}

		[Fact]
		public void LiveBookingGetsAnotherTracker()
		{
			var mobile = NewMobile();
			var email = SignUp();
			Phone.Location(50.0405, -110.6764);
			BookNow();
			Phone.Tap("OK");
			Open("menuBookings");
			Phone.Tap("rvBookings", 1);
			Phone.Tap("btnBookingOptions");
			Phone.Tap("btnTrackMyTaxi");
			Phone.Tap("btnAdd");
			Phone.Tap("btnAddManually");
			Phone.Type("txtManualTrackingContact", mobile);
			Phone.Tap("btnSave");
			Phone.Type("txtValue", "5150");

			Phone.Tap("btnOk");

			// The count in the message covers the one tracker added to this booking.
			Assert.Contains("\"1 contact(s) can follow this trip.\"", Phone.Screen());
			var booking = Server.State.Bookings.Last(b => b.CustomerID == Server.State.FindCustomer(email).CustomerID);
			Assert.Equal(mobile, (string)booking.TrackingContacts.Single()["Mobile"]);
		}

		[Fact]
		public void TermsAreAcceptedFromTheAboutScreen()
		{
			var email = SignUp();
			Open("menuAbout");
			Phone.Tap("btnTermsAndConditions");

			Phone.Tap("Accept");

			Assert.Contains("\"Thank you for accepting the terms and conditions.\"", Phone.Screen());
			// Accepting records the terms stamp "1" on the customer.
			Assert.Equal("1", Server.State.FindCustomer(email).AcceptedTermsStamp);
		}

		[Fact]
		public void AppRatingWithCommentsReachesTheServer()
		{
			var email = SignUp();
			Open("menuAbout");
			Phone.Pick("ratingBarApp", "4");
			Phone.Tap("Add comments");
			Phone.Type("txtValue", "Quick and easy");

			Phone.Tap("btnYes");

			Assert.Contains("\"Thank you for rating the app.\"", Phone.Screen());
			var rating = Server.State.FindCustomer(email).AppRating;
			Assert.Equal(4, (int)rating["Rating"]);
			Assert.Equal("Quick and easy", (string)rating["Comments"]);
		}

		[Fact]
		public void ShareCarriesTheServersShareDetails()
		{
			LogIn();

			Open("menuShare");

			Assert.Contains("text \"Book a taxi in Medicine Hat with the EldeNo app https://booking.example/eldeno\"", Phone.Screen());
		}
	}
}

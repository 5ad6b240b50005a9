/*
 * Checks profile, password, account and settings changes by making them on the phone and reading
 * them back from the server's copy of the customer. NewCustomer signs up and verifies a fresh
 * customer with a known password and opens the requested side-menu screen, so each test starts
 * there. Settings are reached by their position in rvHomeSettings; these tests use 1 for car type,
 * 2 for tip, 3 for account and 5 for the ride PIN.
 */
using System;
using System.Linq;
using Device;
using Xunit;

namespace GlobalBooker.Tests
{
	/// <summary>Profile, account and settings.</summary>
	public class ProfileAndSettingsTests : PhoneJob
	{
		public ProfileAndSettingsTests(App app) : base(app)
		{
		}

		/// <summary>
		/// Reads the customer from the server again each time. It returns null once the account is
		/// gone, which DeletedAccountLogsOut expects.
		/// </summary>
		private GlobalBooker.Server.Customer Customer(string email) => Server.State.FindCustomer(email, "CCMG");

		/// <summary>Signs up a new customer through the form, verifies it and opens a screen from the side menu.</summary>
		private (Phone, string) NewCustomer(string menuItem)
		{
			var email = $"j9-{Guid.NewGuid():N}@example.com";
			var phone = Start();
			phone.Tap("btnShowSignUp");
			phone.Type("txtFirstName", "Jo");
			phone.Type("txtLastName", "Nine");
			phone.Type("txtSignUpEmail", email);
			phone.Type("txtContactNumber", "4035550199");
			phone.Type("txtSignUpPassword", "secret9");
			phone.Type("txtPasswordConfirm", "secret9");
			phone.Tap("btnSignUp");
			phone.Type("txtVerificationCode", Server.State.VerificationCode(email, "CCMG"));
			phone.Tap("btnVerify");
			if (phone.Screen().Contains("alert \"Disclaimer\""))
			{
				phone.Tap("OK");
			}
			phone.Tap("toolbar");
			phone.Tap(menuItem);
			return (phone, email);
		}

		[Fact]
		public void ProfileSaveChangesMyName()
		{
			var (phone, email) = NewCustomer("menuProfile");

			phone.Type("txtFirstName", "Joanna");
			phone.Tap("btnSaveDetails");

			Assert.Equal("Joanna", Customer(email).FirstName);
			Assert.DoesNotContain("Profile update failed", phone.Screen());
		}

		[Fact]
		public void NewPasswordLogsInAgainAfterARestart()
		{
			var (phone, email) = NewCustomer("menuProfile");

			phone.Type("txtCurrentPassword", "secret9");
			phone.Type("txtPasswordNew", "secret10");
			phone.Type("txtPasswordConfirm", "secret10");
			phone.Tap("btnUpdatePassword");
			// After the restart the app must land on the home screen, which shows that its kept
			// login works with the changed password.
			phone.Restart();
			if (phone.Screen().Contains("alert \"Disclaimer\""))
			{
				phone.Tap("OK");
			}

			Assert.Equal("secret10", Customer(email).Password);
			Assert.Contains("activity: HomeActivity", phone.Screen());
		}

		[Fact]
		public void ConfirmationThatDiffersIsRefused()
		{
			var (phone, email) = NewCustomer("menuProfile");

			phone.Type("txtCurrentPassword", "secret9");
			phone.Type("txtPasswordNew", "secret10");
			phone.Type("txtPasswordConfirm", "secret11");
			phone.Tap("btnUpdatePassword");

			Assert.Contains("The passwords do not match.", phone.Screen());
			Assert.Equal("secret9", Customer(email).Password);
		}

		[Fact]
		public void DeletedAccountLogsOut()
		{
			var (phone, email) = NewCustomer("menuProfile");

			phone.Tap("btnDelete");
			// Deleting the account asks for the current password.
			phone.Type("txtValue", "secret9");
			phone.Tap("btnYes");
			phone.Tap("OK");

			Assert.Null(Customer(email));
			Assert.Contains("activity: LoggedOutActivity", phone.Screen());
		}

		[Fact]
		public void AccountWithACostCentreIsSaved()
		{
			var (phone, email) = NewCustomer("menuSettings");

			phone.Tap("rvHomeSettings", 3);
			// Fills account detail rows 0 to 3, each in its own edit dialog. Row 0 is the account
			// number, which the booking later carries as 7001.
			foreach (var (row, value) in new[] { (0, "7001"), (1, "4321"), (2, "15"), (3, "1515") })
			{
				phone.Tap("rvAccountDetails", row);
				phone.Type("txtValue", value);
				phone.Tap("btnOk");
			}
			// Row 4 picks the cost centre from a list.
			phone.Tap("rvAccountDetails", 4);
			phone.Tap("Head office");
			phone.Tap("btnSave");

			Assert.Equal("Head office", (string)Customer(email).Account["CostCentreName"]);
			Assert.Contains("txtValue TextView \"7001\"", phone.Screen());

			// A booking paid by the account carries it.
			phone.Back();
			phone.Location(50.030844, -110.67716);
			// Carousel row 2 opens the payment type picker, set here to Account so that the
			// booking carries the account.
			phone.Tap("rvCourousal", 2);
			phone.Pick("npPaymentTypes", "Account");
			phone.Tap("btnSelect");
			BookNow();
			var account = Server.State.Bookings.Last(b => b.CustomerID == Customer(email).CustomerID).Data["Account"];
			Assert.True((string)account["AccountNumber"] == "7001" && (string)account["CostCentreName"] == "Head office");
		}

		[Fact]
		public void AccountMissingARequiredCostCentreIsAskedForAtLogin()
		{
			var (phone, _) = NewCustomer("menuSettings");
			phone.Tap("rvHomeSettings", 3);
			foreach (var (row, value) in new[] { (0, "7001"), (1, "4321"), (2, "15"), (3, "1515") })
			{
				phone.Tap("rvAccountDetails", row);
				phone.Type("txtValue", value);
				phone.Tap("btnOk");
			}
			phone.Tap("btnSave");
			// Turns on the cost-centre requirement for the system's first account after this
			// customer has saved one without a cost centre.
			var account = Server.State.System("CCMG")["Accounts"][0];
			account["CostCentreRequired"] = true;
			try
			{
				phone.Restart();
				if (phone.Screen().Contains("alert \"Disclaimer\""))
				{
					phone.Tap("OK");
				}

				var screen = phone.Screen();
				Assert.Contains("fragment AccountFragment", screen);
				Assert.Contains("\"Your account details could not be verified.\"", screen);
			}
			finally
			{
				// The flag is reset even if an assertion fails, because the account belongs to the
				// system that the other tests also use.
				account["CostCentreRequired"] = false;
			}
		}

		[Fact]
		public void CarTypeAndTipDefaultsAreSaved()
		{
			var (phone, email) = NewCustomer("menuSettings");

			phone.Tap("rvHomeSettings", 1);
			phone.Pick("npCarTypes", "Van");
			phone.Tap("btnSelect");
			phone.Tap("OK");
			phone.Tap("rvHomeSettings", 2);
			phone.Pick("tipTypePicker", "Percentage");
			phone.Pick("tipPicker", "15%");
			phone.Tap("btnSelect");
			phone.Tap("OK");

			var defaults = Customer(email).Defaults;
			// Van and 15% are stored by identifier, and both are "3".
			Assert.Equal(("3", "3"), ((string)defaults["CarTypeID"], (string)defaults["TipID"]));
			Assert.Contains("txtValue TextView \"15%\"", phone.Screen());
		}

		[Fact]
		public void ANewTipTypeSavesTheTipItShows()
		{
			var (phone, email) = NewCustomer("menuSettings");

			phone.Tap("rvHomeSettings", 2);
			phone.Pick("tipPicker", "$2");
			// The tip is picked before the type is switched; the saved TipID is then expected to
			// be "2".
			phone.Pick("tipTypePicker", "Percentage");
			phone.Tap("btnSelect");
			phone.Tap("OK");

			Assert.Equal("2", (string)Customer(email).Defaults["TipID"]);
		}

		[Fact]
		public void TheGoKeyTakesNoEmptyAccountNumber()
		{
			var (phone, email) = NewCustomer("menuSettings");

			phone.Tap("rvHomeSettings", 3);
			phone.Tap("rvAccountDetails", 0);
			phone.Type("txtValue", "");
			// Pressing the keyboard's go key on an empty account number must leave the editor
			// open.
			phone.Submit("txtValue");

			Assert.Contains("txtValue EditText", phone.Screen());
		}

		[Fact]
		public void RidePinIsRequired()
		{
			var (phone, email) = NewCustomer("menuSettings");

			phone.Tap("rvHomeSettings", 5);
			// Turning on the ride PIN is stored as MandatedPassengerVerificationCodeEnabled.
			phone.Check("switchVerifyPINEnabled");
			phone.Tap("btnDone");

			Assert.True((bool)Customer(email).Defaults["MandatedPassengerVerificationCodeEnabled"]);
			Assert.DoesNotContain("fragment RidePINFragment", phone.Screen());
		}

		[Fact]
		public void EmailOnApproachIsTurnedOn()
		{
			var (phone, email) = NewCustomer("menuSettings");

			// Tapping row 1 toggles email on approach at once, with no save step.
			phone.Tap("rvNotificationSettings", 1);

			Assert.True((bool)Customer(email).Settings["EmailOnApproach"]);
			Assert.Matches("\"Email on approach\"\\s+chkSettings CheckBox checked", phone.Screen());
		}
	}
}

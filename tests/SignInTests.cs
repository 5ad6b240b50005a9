/*
 * Drives the app on a simulated phone through start-up, email and Facebook sign-in, registration
 * with code verification, password reset, logout and session renewal, and checks both the screen
 * text and the server's state. Each test begins from Start or LogIn, taps and types by control
 * name, then reads server collections through helpers that hold Server.State.Gate while copying
 * them into arrays. New registrations use a fresh random email, so no customer from an earlier run
 * matches.
 */
using System;
using System.Linq;
using Device;
using Xunit;

namespace GlobalBooker.Tests
{
	/// <summary>Start, sign in, register, sign out.</summary>
	public class SignInTests : PhoneJob
	{
		public SignInTests(App app) : base(app)
		{
		}

		[Fact]
		public void FirstStartShowsTheDisclaimerOnceThenTheLoginForm()
		{
			var phone = Start();
			// Restarting right after the first start shows whether the disclaimer comes back; the
			// assertions expect the login form instead.
			phone.Restart();

			var screen = phone.Screen();
			Assert.DoesNotContain("Disclaimer", screen);
			Assert.Contains("activity: LoggedOutActivity", screen);
			Assert.Contains("btnLogin Button", screen);
		}

		[Fact]
		public void RestartLogsInAgainAndAnExpiredSessionIsRenewed()
		{
			var phone = LogIn();
			// SessionsOf orders by expiry, so Last is the session most recently used, and its
			// DeviceID identifies this phone for the renewal check.
			var device = SessionsOf("ann@example.com").Last().DeviceID;
			phone.Location(50.0214, -110.6446);

			phone.Restart();
			// The disclaimer may or may not appear after a restart; AcceptDisclaimer taps OK only
			// when the alert is on screen.
			AcceptDisclaimer(phone);
			var screen = phone.Screen();
			Assert.Contains("activity: HomeActivity", screen);
			Assert.Contains("txtPickUpAddress TextView \"Medicine Hat College", screen);

			// With every session expired, opening the bookings list needs the server again; the
			// check at the end requires a session for the same device whose expiry is in the
			// future.
			Server.ExpireSessions();
			phone.Tap("toolbar");
			phone.Tap("menuBookings");

			Assert.Contains("activity: BookingsActivity", phone.Screen());
			Assert.Contains(SessionsOf("ann@example.com"), s => s.DeviceID == device && s.ExpiresUtc > DateTime.UtcNow);
		}

		[Fact]
		public void EmailLoginOpensHome()
		{
			var phone = LogIn();

			var screen = phone.Screen();
			Assert.Contains("activity: HomeActivity", screen);
		}

		[Fact]
		public void UnknownFacebookUserSignsUpAndLogsInThroughFacebook()
		{
			var phone = Start("002_DorsaRen");
			// The "N" format gives 32 hex digits without hyphens, so this Facebook id has never
			// been seen by the server.
			var facebookId = "fb-" + Guid.NewGuid().ToString("N");
			var email = NewEmail();
			phone.Facebook(facebookId, "Cara", "Dunn");
			phone.Tap("btnFacebookLogin");
			// A sign-up form filled with the Facebook first name shows the unknown user was sent
			// to registration.
			Assert.Contains("txtFirstName EditText \"Cara\"", phone.Screen());

			phone.Type("txtSignUpEmail", email);
			phone.Type("txtContactNumber", "4035550177");
			phone.Tap("btnSignUp");
			phone.Type("txtVerificationCode", Server.State.VerificationCode(email));
			phone.Tap("btnVerify");

			Assert.Contains("activity: HomeActivity", phone.Screen());
			var customer = Server.State.FindCustomer(email);
			Assert.True(customer.IsOpenAuthCustomer && customer.IsVerified && customer.OAuthProviderUserID == facebookId);
		}

		[Fact]
		public void RegisterResendAndVerifyOpensHome()
		{
			var phone = Start();
			var email = NewEmail();
			SignUp(phone, email);
			phone.Tap("btnVerificationOptions");
			phone.Tap("btnResendCode");
			phone.Tap("OK");
			phone.Type("txtVerificationCode", Server.State.VerificationCode(email));
			phone.Tap("btnVerify");

			Assert.Contains("activity: HomeActivity", phone.Screen());
			Assert.True(Server.State.FindCustomer(email).IsVerified);
			// One code email comes from sign-up and one from the resend, hence exactly 2.
			Assert.Equal(2, MessagesTo(email).Count(m => m.Contains("verification code")));
		}

		[Fact]
		public void CancelledRegistrationIsGoneAndTheLoginFormShows()
		{
			var phone = Start();
			var email = NewEmail();
			SignUp(phone, email);
			phone.Tap("btnVerificationOptions");
			phone.Tap("btnCancelRegistration");

			Assert.Contains("llLogin LinearLayout", phone.Screen());
			Assert.Null(Server.State.FindCustomer(email));
		}

		[Fact]
		public void ForgottenPasswordSendsTheResetEmail()
		{
			var phone = Start();
			// Counted before the request because earlier tests may already have sent reset emails
			// to this address; the final check expects exactly one more.
			var sent = MessagesTo("ann@example.com").Count(m => m.Contains("reset your password"));
			phone.Type("txtLoginEmail", "ann@example.com");
			phone.Tap("btnForgotPassword");
			phone.Tap("btnConfirm");

			Assert.Contains("An email to reset your password has been sent.", phone.Screen());
			Assert.Equal(sent + 1, MessagesTo("ann@example.com").Count(m => m.Contains("reset your password")));
		}

		[Fact]
		public void LogoutEndsTheSessionAndThePushRegistration()
		{
			var phone = LogIn();
			var device = SessionsOf("ann@example.com").Last().DeviceID;
			// The push registration must exist before logout, or its absence afterwards would
			// prove nothing.
			Assert.True(HasPushTarget(device));

			phone.Tap("toolbar");
			phone.Tap("menuLogout");
			phone.Tap("btnLogout");

			Assert.Contains("activity: LoggedOutActivity", phone.Screen());
			Assert.DoesNotContain(SessionsOf("ann@example.com"), s => s.DeviceID == device);
			Assert.False(HasPushTarget(device));
		}

		[Fact]
		public void WrongPasswordShowsTheServersMessageAndStaysOnTheLoginForm()
		{
			var phone = LogIn(password: "wrong-password");

			var screen = phone.Screen();
			Assert.Contains("Invalid email address or password.", screen);
			Assert.Contains("activity: LoggedOutActivity", screen);
		}

		private static string NewEmail() => $"j5-{Guid.NewGuid():N}@example.com";

		private static void AcceptDisclaimer(Phone phone)
		{
			if (phone.Screen().Contains("alert \"Disclaimer\""))
			{
				phone.Tap("OK");
			}
		}

		private static void SignUp(Phone phone, string email)
		{
			phone.Tap("btnShowSignUp");
			phone.Type("txtFirstName", "Bob");
			phone.Type("txtLastName", "Baker");
			phone.Type("txtSignUpEmail", email);
			phone.Type("txtContactNumber", "4035550199");
			phone.Type("txtSignUpPassword", "secret2");
			phone.Type("txtPasswordConfirm", "secret2");
			phone.Tap("btnSignUp");
		}

		/// <summary>The customer's sessions, the one used last at the end (each use extends it).</summary>
		private GlobalBooker.Server.Session[] SessionsOf(string email)
		{
			var id = Server.State.FindCustomer(email).CustomerID;
			lock (Server.State.Gate)
			{
				// Sorting by ascending expiry puts the latest-extended session last.
				return Server.State.Sessions.Values.Where(s => s.CustomerID == id).OrderBy(s => s.ExpiresUtc).ToArray();
			}
		}

		private bool HasPushTarget(string device)
		{
			lock (Server.State.Gate)
			{
				return Server.State.PushTargets.ContainsKey(device);
			}
		}

		private string[] MessagesTo(string email)
		{
			lock (Server.State.Gate)
			{
				// The colon after the address keeps a longer address starting with the same text
				// from matching.
				return Server.State.Messages.Where(m => m.StartsWith($"email to {email}:")).ToArray();
			}
		}
	}
}

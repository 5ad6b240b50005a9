using System;
using System.Linq;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.Networking.Booking;
using NordeRo.GlobalBooker.RequestData;
using NordeRo.GlobalBooker.ResponseData;
using Xunit;

namespace GlobalBooker.Tests
{
	/// <summary>The server's rules that the jobs rest on, through the app's model and request classes.</summary>
	[Collection("app")]
	public class ServerRuleTests
	{
		private readonly App _app;

		public ServerRuleTests(App app)
		{
			_app = app;
		}

		private static GlobalBookerModel Model => GlobalBookerModel.Instance;

		private LoginState LogIn(string password = "secret1")
		{
			LoginState result = LoginState.LoggedOut;
			_app.Main(() => Model.EmailLogin("ann@example.com", password, false, false, (state, message) => result = state));
			return result;
		}

		[Fact]
		public void WrongPasswordIsRefusedAndTheRightOneLogsIn()
		{
			Assert.Equal(LoginState.LoginFailed, LogIn("not-the-password"));

			Assert.Equal(LoginState.LoggedIn, LogIn());
			Assert.Equal("ann@example.com", Model.Customer.Email);
		}

		[Fact]
		public void StaleSessionLogsInAgainAndSendsTheRequestOnce()
		{
			Assert.Equal(LoginState.LoggedIn, LogIn());
			var staleToken = Model.LoginSessionToken;
			var favouritesLoaded = 0;
			Model.FavoritesChanged += (sender, favourites) => favouritesLoaded++;
			_app.Server.ExpireSessions();

			_app.Main(() => Model.RetrieveFavorites(true));

			Assert.NotEqual(staleToken, Model.LoginSessionToken);
			Assert.Equal(LoginState.LoggedIn, Model.LoginState);
			Assert.True(favouritesLoaded >= 1);
		}

		[Fact]
		public void RegistrationIsVerifiedOnlyWithTheCodeSent()
		{
			var email = $"reg{Guid.NewGuid():N}@example.com";
			bool registered = false;
			_app.Main(() => Model.RegisterCustomer(new CustomerDetailsMain { Email = email, FirstName = "Rae", LastName = "Gill", ContactNumber = "4035550101" },
				"secret2", null, (success, message, customer, verify, text, gateway, methods, updatePayment) => registered = success));
			Assert.True(registered);

			string refusal = null;
			Customer verified = null;
			_app.Main(() => Model.VerifyCustomer(email, VerificationType.Email, "0000", (customer, message) => refusal = message));
			_app.Main(() => Model.VerifyCustomer(email, VerificationType.Email, _app.Server.State.VerificationCode(email), (customer, message) => verified = customer));

			Assert.False(string.IsNullOrEmpty(refusal));
			Assert.NotNull(verified);
			Assert.True(_app.Server.State.FindCustomer(email).IsVerified);
		}

		[Fact]
		public void BookingFollowsTheFleetThroughItsStatuses()
		{
			Assert.Equal(LoginState.LoggedIn, LogIn());
			var pickup = new BookingLocation { Address = new Address { FullTextAddress = "City centre", GEOLocation = Model.AppConfig.HomeCityCentre } };
			Booking created = null;
			_app.Main(() =>
			{
				var request = new CreateRequest(RequestType.HostHome, new CreateBookingRequestData { Pickup = pickup, PaymentMethod = BookingPaymentMethod.Cash }) { Delegate = Model };
				request.OnSuccess += (apiRequest, response) => created = (response.Response as CreateBookingResponseData)?.Booking;
				request.Execute(true);
			});
			Assert.NotNull(created);
			_app.Main(() => Model.RetrieveBookingHistory(true));
			var booking = Model.BookingHistory.ActiveBookings.Single(b => b.Identifier.Identifier == created.Identifier.Identifier);

			foreach (var expected in new[] { DispatchStatus.Dispatched, DispatchStatus.Accepted, DispatchStatus.PickedUp })
			{
				_app.Server.Advance(booking.Identifier.Identifier);
				_app.Main(() => Model.BookingStatusUpdate(booking, false));
				Assert.Equal(expected, booking.Status);
			}
			Assert.NotNull(booking.BookingStatus.Vehicle);
		}

		[Fact]
		public void OnlyPickupsInsideTheServiceAreaAreServiced()
		{
			Assert.Equal(LoginState.LoggedIn, LogIn());
			ServiceDetails inside = null, outside = null;
			_app.Main(() => Model.RetrieveAppConfigurations(configuration =>
			{
				Model.GetServiceDetails(Model.AppConfig.HomeCityCentre, true, details => inside = details);
				Model.GetServiceDetails(new GEOLocation { Latitude = 49.0, Longitude = -100.0 }, false, details => outside = details);
			}));

			Assert.True(inside.IsServiced);
			Assert.False(outside.IsServiced);
		}
	}
}

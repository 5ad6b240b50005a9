using System;
using System.IO;
using Device;
using GlobalBooker.Server;
using Xunit;

namespace GlobalBooker.Tests
{
	/// <summary>
	/// A job driven as a user would: the branded app on the stand-in phone, against the replacement
	/// server that the "app" collection starts in this process.
	/// </summary>
	[Collection("app")]
	public abstract class PhoneJob : IDisposable
	{
		private Phone _phone;

		protected PhoneJob(App app)
		{
			Server = app.Server;
			// Each job starts on the seeded state: cars free, no bookings left by another job.
			Server.State.Reset();
		}

		protected BookingServer Server { get; }

		protected Phone Phone => _phone;

		/// <summary>Starts the app on a new phone and accepts the first start's disclaimer.</summary>
		protected Phone Start(string app = "001_EldeNo")
		{
			_phone = Phone.Launch(app, Path.Combine(Path.GetTempPath(), "globalbooker-tests", Guid.NewGuid().ToString("N")));
			if (_phone.Screen().Contains("alert \"Disclaimer\""))
			{
				_phone.Tap("OK");
			}
			return _phone;
		}

		/// <summary>Starts the app and logs in through the login form.</summary>
		protected Phone LogIn(string email = "ann@example.com", string password = "secret1", string app = "001_EldeNo")
		{
			Start(app);
			_phone.Type("txtLoginEmail", email);
			_phone.Type("txtLoginPassword", password);
			_phone.Tap("btnLogin");
			if (_phone.Screen().Contains("alert \"Disclaimer\""))
			{
				_phone.Tap("OK");
			}
			return _phone;
		}

		/// <summary>Books a taxi now from the home screen and confirms it on the confirm screen.</summary>
		protected void BookNow()
		{
			_phone.Tap("btnBookNow");
			_phone.Tap("btnConfirm");
		}

		public void Dispose() => _phone?.Quit();
	}
}

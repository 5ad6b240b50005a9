/*
 * Checks the My bookings list and the favourites screen for the seeded customer Ann. The Ann
 * property looks her up again on every access, so each assertion sees the server's current copy.
 * RowOf reads the phone's text dump of the screen and turns a piece of text into the row index
 * that Tap and Swipe take, so the tests do not depend on row order.
 */
using System;
using System.Linq;
using Device;
using Newtonsoft.Json.Linq;
using Xunit;

namespace GlobalBooker.Tests
{
	/// <summary>My bookings and favourites.</summary>
	public class BookingsAndFavouritesTests : PhoneJob
	{
		public BookingsAndFavouritesTests(App app) : base(app)
		{
		}

		private GlobalBooker.Server.Customer Ann => Server.State.FindCustomer("ann@example.com", "CCMG");

		/// <summary>Logs in and opens a screen from the home screen's side menu.</summary>
		private Phone Open(string menuItem)
		{
			var phone = LogIn();
			phone.Tap("toolbar");
			phone.Tap(menuItem);
			return phone;
		}

		/// <summary>The index of the first row of the list whose lines hold the text.</summary>
		private int RowOf(string list, string text)
		{
			var lines = Phone.Screen().Split('\n');
			// Finds the list's own line. The rows are the more deeply indented lines that follow
			// it, so the list must be on screen.
			var start = Array.FindIndex(lines, l => l.TrimStart().StartsWith(list + " "));
			var indent = lines[start].Length - lines[start].TrimStart().Length;
			var row = -1;
			foreach (var line in lines.Skip(start + 1).TakeWhile(l => l.Length - l.TrimStart().Length > indent))
			{
				// Each "[n]" line opens row n, and the lines after it belong to that row until the
				// next marker. For example, "[2]" followed by a line holding the text returns 2; a
				// match before any marker returns -1.
				row = line.TrimStart().StartsWith("[") ? int.Parse(line.Trim().Trim('[', ']')) : row;
				if (line.Contains(text))
				{
					return row;
				}
			}
			throw new InvalidOperationException($"no row of {list} holds {text}");
		}

		[Fact]
		public void MyBookingIsListedAndOpens()
		{
			var phone = LogIn();
			phone.Location(50.030844, -110.67716);
			BookNow();
			phone.Tap("OK");
			var booking = Server.State.Bookings.Last(b => b.CustomerID == Ann.CustomerID);
			phone.Tap("toolbar");
			phone.Tap("menuBookings");

			// The space after the reference keeps #12 from matching the row of #123.
			phone.Tap("rvBookings", RowOf("rvBookings", $"\"#{booking.UserBookingReference} "));

			var screen = phone.Screen();
			Assert.Contains("fragment BookingDetailsFragment", screen);
			Assert.Contains($"txtValue TextView \"#{booking.UserBookingReference}\"", screen);
		}

		[Fact]
		public void AddAFavouriteThenRenameIt()
		{
			var name = "Gym " + Guid.NewGuid().ToString("N")[..6];
			var phone = Open("menuFavourites");
			phone.Tap("btnAddFavorite");
			phone.Tap("rvFavorite", 0);
			phone.Type("txtValue", name);
			phone.Tap("btnYes");
			phone.Tap("rvFavorite", 1);
			phone.Type("txtSearch", "hospital");
			phone.Tap("rvAddresses", 0);
			phone.Tap("btnSave");
			// The new favourite's Identifier is kept so that the rename is checked on this same
			// entry, not on any entry with the new name.
			var added = Ann.Favourites.Single(f => (string)f["Name"] == name);

			phone.Tap(name);
			phone.Tap("rvFavorite", 0);
			phone.Type("txtValue", "Work " + name);
			phone.Tap("btnYes");
			phone.Tap("btnSave");

			Assert.Equal("Work " + name, (string)Ann.Favourites.Single(f => (string)f["Identifier"] == (string)added["Identifier"])["Name"]);
			Assert.Contains($"lblAddressLine1 TextView \"Work {name}\"", phone.Screen());
		}

		[Fact]
		public void AFavouriteSavedElsewhereIsListedAndSwipedAway()
		{
			var name = "Pool " + Guid.NewGuid().ToString("N")[..6];
			// The favourite is added on the server as if it had been saved elsewhere, and Ann's
			// Stamp is raised under the same lock before the app logs in.
			lock (Server.State.Gate)
			{
				Ann.Favourites.Add(new JObject
				{
					["Identifier"] = name, ["Name"] = name,
					["Address"] = new JObject { ["AddressLine1"] = "Pool", ["FullTextAddress"] = "Pool", ["GEOLocation"] = new JObject { ["Latitude"] = 50.03, ["Longitude"] = -110.67 } }
				});
				Ann.Stamp++;
			}
			var phone = Open("menuFavourites");

			phone.Swipe("rvFavorites", RowOf("rvFavorites", $"\"{name}\""), "left");

			Assert.DoesNotContain(Ann.Favourites, f => (string)f["Name"] == name);
			Assert.DoesNotContain(name, phone.Screen());
		}

		[Fact]
		public void AFavouriteWithoutANameIsNotSaved()
		{
			var phone = Open("menuFavourites");
			// The count is taken after login, so only this save attempt is measured.
			var count = Ann.Favourites.Count;
			phone.Tap("btnAddFavorite");

			phone.Tap("btnSave");

			Assert.Contains("Please enter a name that none of your other favourites has.", phone.Screen());
			Assert.Equal(count, Ann.Favourites.Count);
		}
	}
}

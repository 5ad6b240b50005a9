/*
 * Reads the device's phone contacts into an in-memory list, built when the shared instance is
 * first read. The constructor queries phone entries sorted case-insensitively by display name,
 * keeps rows flagged as having a number, and logs rather than throws on failure, so the list may
 * be partial or empty.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Managers
{
	public class ContactsManager
	{
		/// <summary>
		/// The default Lazy mode is thread-safe, so concurrent first reads run the constructor
		/// once.
		/// </summary>
		private static readonly System.Lazy<ContactsManager> Lazy = new System.Lazy<ContactsManager>(() => new ContactsManager());

		public static ContactsManager Instance
		{
			get
			{
				return Lazy.Value;
			}
		}

		public List<Contact> ContactsList { get; }

		public ContactsManager()
		{
			ContactsList = new List<Contact>();

            var uri = Android.Provider.ContactsContract.CommonDataKinds.Phone.ContentUri;

            string[] projection = new[] {
			 Android.Provider.ContactsContract.CommonDataKinds.Phone.InterfaceConsts.Id,
			 Android.Provider.ContactsContract.CommonDataKinds.Phone.Number,
			 Android.Provider.ContactsContract.CommonDataKinds.Phone.InterfaceConsts.DisplayName,
			 Android.Provider.ContactsContract.CommonDataKinds.Phone.InterfaceConsts.HasPhoneNumber};

			Android.Database.ICursor cursor = null;

            try
			{
                 AndroidX.Loader.Content.CursorLoader loader = new AndroidX.Loader.Content.CursorLoader(Android.App.Application.Context, uri, projection, null, null,
                    "display_name COLLATE NOCASE ASC");
                // LoadInBackground is called directly, so the query runs synchronously on the
                // calling thread.
                cursor = (Android.Database.ICursor)loader.LoadInBackground();

				if (cursor.MoveToFirst())
				{
					do
					{

						// A flag other than "1", including null, skips the row.
						if (string.CompareOrdinal(cursor.GetString(cursor.GetColumnIndex(projection[3])), "1") == 0)
						{

							var contact = new Contact
							{
								Identifier = cursor.GetString(cursor.GetColumnIndex(projection[0])),
								PhoneNumber = cursor.GetString(cursor.GetColumnIndex(projection[1])),
								Name = cursor.GetString(cursor.GetColumnIndex(projection[2]))
							};

							ContactsList.Add(contact);

						}
					} while (cursor.MoveToNext());
				}

			}
			catch (System.Exception ex1)
			{
				// Not rethrown: contacts added before the failure stay in the list.
				GlobalBookerModel.Instance.LogMessage("ContactsManager :" + ex1.StackTrace, LogType.Error, null, true);
			}
			finally
			{
				// Keeps a failing Close from escaping the constructor.
				try
				{
					if (cursor != null)
						cursor.Close();
				}
				catch (System.Exception ex2)
				{
					GlobalBookerModel.Instance.LogMessage("ContactsManager Cursor: " + ex2.StackTrace, LogType.Error, null, true);
				}
			}

		}

	}
}

// Stand-in for android.provider.ContactsContract: the phone's own contact list (DATAROOT/contacts.json, shared by the apps on the phone).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using Android.App;
using Android.Database;

namespace Android.Provider
{
	public sealed class ContactsContract
	{
		/// <summary>The phone's contacts file: [{"name": ..., "number": ...}, ...]; no file, no contacts.</summary>
		private static string ContactsFile => Path.Combine(Path.GetDirectoryName(ActivityThread.DataDir), "contacts.json");

		private sealed class Entry
		{
			[JsonPropertyName("name")]
			public string Name { get; set; }

			[JsonPropertyName("number")]
			public string Number { get; set; }
		}

		private static List<Entry> ReadContacts()
		{
			return File.Exists(ContactsFile) ? JsonSerializer.Deserialize<List<Entry>>(File.ReadAllText(ContactsFile)) : new List<Entry>();
		}

		/// <summary>
		/// The phone rows (one per contact, id = its place in the file from 1) with the asked columns,
		/// ordered as "COLUMN [COLLATE NOCASE] [ASC|DESC]" says.
		/// </summary>
		internal static ICursor QueryPhones(string[] projection, string sortOrder)
		{
			var rows = ReadContacts().Select((e, i) => new Dictionary<string, object>
			{
				[CommonDataKinds.Phone.InterfaceConsts.Id] = i + 1,
				[CommonDataKinds.Phone.InterfaceConsts.DisplayName] = e.Name,
				[CommonDataKinds.Phone.Number] = e.Number,
				[CommonDataKinds.Phone.InterfaceConsts.HasPhoneNumber] = string.IsNullOrEmpty(e.Number) ? 0 : 1
			}).ToList();
			if (!string.IsNullOrWhiteSpace(sortOrder))
			{
				string[] words = sortOrder.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				var comparer = sortOrder.Contains("NOCASE", StringComparison.OrdinalIgnoreCase) ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal;
				rows = (words.Last().Equals("DESC", StringComparison.OrdinalIgnoreCase)
					? rows.OrderByDescending(r => r[words[0]]?.ToString(), comparer)
					: rows.OrderBy(r => r[words[0]]?.ToString(), comparer)).ToList();
			}
			string[] columns = projection ?? rows.FirstOrDefault()?.Keys.ToArray() ?? new string[0];
			var cursor = new MatrixCursor(columns);
			foreach (var row in rows)
			{
				cursor.AddRow(columns.Select(c => row[c]).ToArray());
			}
			return cursor;
		}

		public static class CommonDataKinds
		{
			public static class Phone
			{
				public const string Number = "data1";

				public static Android.Net.Uri ContentUri { get; } = Android.Net.Uri.Parse("content://com.android.contacts/data/phones");

				public static class InterfaceConsts
				{
					public const string Id = "_id";
					public const string DisplayName = "display_name";
					public const string HasPhoneNumber = "has_phone_number";
				}
			}
		}
	}
}

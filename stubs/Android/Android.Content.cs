// Stand-in for android.content: Context, Intent, shared preferences (kept as XML files in the app's folder), receivers, the content resolver.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content.Res;

namespace Android.Content
{
	/// <summary>The app's view of the phone; every context of the one app shares the app's state.</summary>
	public abstract class Context : Java.Lang.Object
	{
		public const string NotificationService = "notification";
		public const string InputMethodService = "input_method";

		public Context ApplicationContext => ActivityThread.CurrentApplication;

		public Resources Resources => Resources.Instance;

		public ContentResolver ContentResolver { get; } = new ContentResolver();

		public string GetString(int resId) => Resources.GetString(resId);

		public Java.Lang.Object GetSystemService(string name)
		{
			switch (name)
			{
				case NotificationService:
					return NotificationManager.Instance;
				case InputMethodService:
					return Android.Views.InputMethods.InputMethodManager.Instance;
				default:
					// Any other service name gives null in this stub, while Android returns a
					// manager for many more names.
					return null;
			}
		}
	}

	public class ContextWrapper : Context
	{
	}

	/// <summary>Answers content queries from the phone's providers (the contacts' phone numbers).</summary>
	public class ContentResolver : Java.Lang.Object
	{
		/// <summary>The rows of the URI's provider, or null when no provider answers it. A selection is not supported.</summary>
		public Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
		{
			if (selection != null)
			{
				throw new NotSupportedException("The stand-in's content providers take no selection.");
			}
			return uri.ToString() == Android.Provider.ContactsContract.CommonDataKinds.Phone.ContentUri.ToString()
				? Android.Provider.ContactsContract.QueryPhones(projection, sortOrder)
				: null;
		}
	}

	[Flags]
	public enum ActivityFlags
	{
		PreviousIsTop = 0x01000000
	}

	/// <summary>An action or an explicit component, with flags and extras.</summary>
	public class Intent : Java.Lang.Object
	{
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionChooser = "android.intent.action.CHOOSER";
		public const string CategoryDefault = "android.intent.category.DEFAULT";
		public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
		public const string ExtraText = "android.intent.extra.TEXT";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";
		public const string ExtraIntent = "android.intent.extra.INTENT";
		public const string ExtraTitle = "android.intent.extra.TITLE";

		public Intent(string action)
		{
			Action = action;
		}

		public Intent(string action, Android.Net.Uri uri)
		{
			Action = action;
			Data = uri;
		}

		public Intent(Context packageContext, Type type)
		{
			// The context is ignored here; Android takes its package name for the component, which
			// this stub keeps as a bare type.
			Component = type;
		}

		/// <summary>The intent Android resolves to the activity that takes it.</summary>
		internal Intent(string action, Android.Net.Uri uri, Type component)
		{
			Action = action;
			Data = uri;
			Component = component;
		}

		public string Action { get; }

		public Android.Net.Uri Data { get; }

		/// <summary>The MIME type of the data, e.g. "text/plain".</summary>
		public string Type { get; private set; }

		internal Type Component { get; }

		internal ActivityFlags Flags { get; private set; }

		internal Dictionary<string, object> Extras { get; } = new Dictionary<string, object>();

		public Intent AddFlags(ActivityFlags flags)
		{
			Flags |= flags;
			return this;
		}

		public Intent PutExtra(string name, string value)
		{
			Extras[name] = value;
			return this;
		}

		public Intent PutExtra(string name, bool value)
		{
			Extras[name] = value;
			return this;
		}

		public Intent PutExtra(string name, int value)
		{
			Extras[name] = value;
			return this;
		}

		public Intent SetType(string type)
		{
			// Data is left as it was, unlike Android, whose setType clears any data URI set before
			// it.
			Type = type;
			return this;
		}

		/// <summary>An intent that asks the user which app should take <paramref name="target"/>.</summary>
		public static Intent CreateChooser(Intent target, string title)
		{
			var chooser = new Intent(ActionChooser);
			chooser.Extras[ExtraIntent] = target;
			chooser.Extras[ExtraTitle] = title;
			return chooser;
		}

		public string GetStringExtra(string name) => Extras.TryGetValue(name, out var value) ? value as string : null;

		public bool GetBooleanExtra(string name, bool defaultValue) => Extras.TryGetValue(name, out var value) && value is bool b ? b : defaultValue;
	}

	public class IntentFilter : Java.Lang.Object
	{
		public IntentFilter(string action)
		{
			Action = action;
		}

		internal string Action { get; }
	}

	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		public abstract void OnReceive(Context context, Intent intent);
	}

	public interface ISharedPreferences
	{
		bool Contains(string key);

		string GetString(string key, string defValue);

		ISharedPreferencesEditor Edit();
	}

	public interface ISharedPreferencesEditor
	{
		ISharedPreferencesEditor PutString(string key, string value);

		ISharedPreferencesEditor Remove(string key);

		void Apply();
	}

	/// <summary>
	/// One preferences file, kept in memory and written to DATADIR/shared_prefs/NAME.xml on every
	/// Apply, in Android's own layout (&lt;map&gt;&lt;string name="key"&gt;value&lt;/string&gt;&lt;/map&gt;).
	/// </summary>
	internal sealed class SharedPreferencesFile : Java.Lang.Object, ISharedPreferences
	{
		private static readonly Dictionary<string, SharedPreferencesFile> Files = new Dictionary<string, SharedPreferencesFile>();

		private readonly string _path;
		private readonly Dictionary<string, string> _values;

		private SharedPreferencesFile(string path)
		{
			_path = path;
			// Only <string> entries are read, so a file holding other kinds of values loses them
			// when Apply rewrites it; Android also keeps ints, booleans, longs, floats and string
			// sets.
			_values = File.Exists(path)
				? XElement.Load(path).Elements("string").ToDictionary(e => (string)e.Attribute("name"), e => e.Value)
				: new Dictionary<string, string>();
		}

		public static SharedPreferencesFile Get(string name)
		{
			lock (Files)
			{
				if (!Files.TryGetValue(name, out var file))
				{
					file = new SharedPreferencesFile(Path.Combine(ActivityThread.DataDir, "shared_prefs", name + ".xml"));
					Files[name] = file;
				}
				return file;
			}
		}

		public bool Contains(string key)
		{
			lock (_values) return _values.ContainsKey(key);
		}

		public string GetString(string key, string defValue)
		{
			lock (_values) return _values.TryGetValue(key, out var value) ? value : defValue;
		}

		public ISharedPreferencesEditor Edit() => new Editor(this);

		/// <summary>Collects changes; the last change to a key wins, a null value removes it.</summary>
		private sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			private readonly SharedPreferencesFile _file;
			private readonly Dictionary<string, string> _changes = new Dictionary<string, string>();

			public Editor(SharedPreferencesFile file)
			{
				_file = file;
			}

			public ISharedPreferencesEditor PutString(string key, string value)
			{
				_changes[key] = value;
				return this;
			}

			public ISharedPreferencesEditor Remove(string key)
			{
				_changes[key] = null;
				return this;
			}

			/// <summary>
			/// The file is written at once on the calling thread, while Android's apply updates
			/// memory at once and writes the file in the background.
			/// </summary>
			public void Apply()
			{
				lock (_file._values)
				{
					foreach (var change in _changes)
					{
						if (change.Value == null)
						{
							_file._values.Remove(change.Key);
						}
						else
						{
							_file._values[change.Key] = change.Value;
						}
					}
					Directory.CreateDirectory(Path.GetDirectoryName(_file._path));
					var map = new XElement("map", _file._values.Select(v => new XElement("string", new XAttribute("name", v.Key), v.Value)));
					File.WriteAllText(_file._path, "<?xml version='1.0' encoding='utf-8' standalone='yes' ?>\n" + map + "\n");
				}
			}
		}
	}
}

namespace Android.Content.PM
{
	public enum Permission
	{
		Denied = -1,
		Granted = 0
	}

	public enum ScreenOrientation
	{
		Unspecified = -1,
		Portrait = 1
	}

	public abstract class PackageManager : Java.Lang.Object
	{
	}
}

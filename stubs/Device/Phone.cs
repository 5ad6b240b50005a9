// The stand-in phone (host stand-in, not part of the app): runs each launch of an app part as its own process and drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Text;

namespace Device
{
	/// <summary>
	/// One phone with one app on it. Everything the app keeps (shared preferences, files, databases,
	/// install id, push token) lives in DATAROOT/PACKAGE, so a second launch with the same data root
	/// finds what the first left. One phone at a time per process: the app's statics live in its load
	/// context, but the files folder is handed to it through the process environment.
	/// </summary>
	public sealed class Phone : IDisposable
	{
		/// <summary>Environment variable naming the default data root.</summary>
		public const string DataRootVariable = "GLOBALBOOKER_DEVICE_DATA";

		public static readonly TimeSpan DefaultTimeout = TimeSpan.FromSeconds(30);

		private static readonly string InstallDir = Path.GetDirectoryName(typeof(Phone).Assembly.Location);

		private readonly HashSet<string> _denied = new HashSet<string>();
		private (double Latitude, double Longitude)? _location;
		private (string Id, string FirstName, string LastName)? _facebook;
		private AppProcess _process;

		private Phone(string app, string dataRoot)
		{
			App = app;
			DataRoot = dataRoot;
		}

		/// <summary>$GLOBALBOOKER_DEVICE_DATA, or TEMP/globalbooker-device when it is not set.</summary>
		public static string DefaultDataRoot => Environment.GetEnvironmentVariable(DataRootVariable) ?? Path.Combine(Path.GetTempPath(), "globalbooker-device");

		/// <summary>The app part's folder name, e.g. "001_EldeNo".</summary>
		public string App { get; }

		public string DataRoot { get; }

		/// <summary>
		/// Starts the app part as Android would and runs it until idle. Throws if the part has no
		/// [Application] class or no manifest (the message says which).
		/// </summary>
		public static Phone Launch(string app, string dataRoot = null)
		{
			var phone = new Phone(app, dataRoot ?? DefaultDataRoot);
			phone.Start();
			return phone;
		}

		private void Start()
		{
			_process = new AppProcess(App);
			// The phone keeps its location fix and its Facebook account when the app ends.
			if (_location != null)
			{
				_process.Call("Location", _location.Value.Latitude, _location.Value.Longitude);
			}
			if (_facebook != null)
			{
				_process.Call("Facebook", _facebook.Value.Id, _facebook.Value.FirstName, _facebook.Value.LastName);
			}
			_process.Call("Main", _process.AppAssembly, Path.Combine(InstallDir, "apps", App, "AndroidManifest.xml"), DataRoot);
			foreach (var permission in _denied)
			{
				_process.Call("Deny", permission);
			}
			RunUntilIdle();
		}

		/// <summary>
		/// Lets the main thread and the app's pending work run until nothing is left; false if that
		/// took longer than the timeout (30 s by default).
		/// </summary>
		public bool RunUntilIdle(TimeSpan? timeout = null)
		{
			return (bool)_process.Call("RunUntilIdle", timeout ?? DefaultTimeout);
		}

		/// <summary>What the phone shows: the app, its state, its startup configuration, its activity.</summary>
		public string Screen()
		{
			var text = new StringBuilder((string)_process.Call("Describe"));
			text.Append(DescribeConfig());
			text.Append((string)_process.Call("DescribeActivities"));
			return text.ToString();
		}

		/// <summary>GlobalBookerModel.Instance.AppConfig, read on the main thread, one value a line.</summary>
		private string DescribeConfig()
		{
			var model = _process.FindType("NordeRo.GlobalBooker.Models.GlobalBookerModel");
			Func<object> read = () => model.GetProperty("AppConfig").GetValue(model.GetProperty("Instance").GetValue(null));
			object config;
			try
			{
				config = _process.Call("Invoke", read);
			}
			catch (InvalidOperationException)
			{
				return "config: unavailable\n";
			}
			if (config == null)
			{
				return "config: not set\n";
			}
			var text = new StringBuilder("config:\n");
			foreach (var property in config.GetType().GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0))
			{
				text.Append($"  {property.Name}: {Format(property.GetValue(config), true)}\n");
			}
			return text.ToString();
		}

		/// <summary>Plain values as they are; objects as their plain properties, lists by count.</summary>
		private static string Format(object value, bool expand)
		{
			switch (value)
			{
				case null:
					return "-";
				case string s:
					return s;
				case IFormattable f:
					return f.ToString(null, CultureInfo.InvariantCulture);
				case IEnumerable list:
					return $"[{list.Cast<object>().Count()} items]";
			}
			if (value.GetType().IsPrimitive || !expand)
			{
				return value.ToString();
			}
			return "{" + string.Join(", ", value.GetType().GetProperties()
				.Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && (p.PropertyType.IsPrimitive || p.PropertyType == typeof(string) || p.PropertyType.IsEnum))
				.Select(p => $"{p.Name}={Format(p.GetValue(value), false)}")) + "}";
		}

		/// <summary>
		/// Taps the view known by <paramref name="id"/> (its id's name, the name the phone gives it,
		/// or its text) on the top window (the last dialog, else the activity), in list row
		/// <paramref name="row"/> if given (the row itself when the id is the list's), then runs
		/// until idle. What the screen refuses (no such view, not shown, disabled) throws
		/// InvalidOperationException; the actions below do the same.
		/// </summary>
		public bool Tap(string id, int? row = null) => Act("Tap", id, row ?? -1);

		/// <summary>Types <paramref name="text"/> into the field, replacing its text.</summary>
		public bool Type(string id, string text) => Act("Type", id, text);

		/// <summary>Presses the keyboard's action key (Go, Next, Done) in the field.</summary>
		public bool Submit(string id) => Act("Submit", id);

		public bool Check(string id) => Act("Check", id);

		/// <summary>Turns a picker to a value (number picker entry, yyyy-MM-dd, HH:mm, stars).</summary>
		public bool Pick(string id, string value) => Act("Pick", id, value);

		/// <summary>Swipes row <paramref name="row"/> of a list "left" or "right".</summary>
		public bool Swipe(string id, int row, string direction) => Act("Swipe", id, row, direction);

		/// <summary>The back key.</summary>
		public bool Back() => Act("Back");

		/// <summary>The device's location, handed to the app's location callbacks; also after a restart.</summary>
		public bool Location(double latitude, double longitude)
		{
			_location = (latitude, longitude);
			return Act("Location", latitude, longitude);
		}

		/// <summary>The Facebook account on the phone, which the app's Facebook sign-in gets, also after a restart; a null id: none (the sign-in is cancelled).</summary>
		public void Facebook(string id, string firstName = null, string lastName = null)
		{
			_facebook = (id, firstName, lastName);
			_process.Call("Facebook", id, firstName, lastName);
		}

		/// <summary>Drags the shown map so that its centre comes to the point.</summary>
		public bool Map(double latitude, double longitude) => Act("Map", latitude, longitude);

		/// <summary>A push with these data entries, to the app's messaging service; the key "notification" carries the body of its notification part.</summary>
		public bool Push(IDictionary<string, string> data) => Act("Push", data);

		/// <summary>Taps notification <paramref name="id"/> (as the screen lists it).</summary>
		public bool TapNotification(int id) => Act("TapNotification", id);

		/// <summary>Opens a link (say, from a text message) in the app whose activity takes it.</summary>
		public bool Open(string url) => Act("Open", url);

		/// <summary>Denies the permission (READ_CONTACTS or android.permission.READ_CONTACTS) from now on, also after a restart.</summary>
		public void Deny(string permission)
		{
			_denied.Add(permission);
			_process.Call("Deny", permission);
		}

		/// <summary>Runs a device method of the app's process, then until idle; false if it did not become idle.</summary>
		private bool Act(string method, params object[] arguments)
		{
			_process.Call(method, arguments);
			return RunUntilIdle();
		}

		/// <summary>Ends the app's process and launches it again on the same data.</summary>
		public void Restart()
		{
			Quit();
			Start();
		}

		/// <summary>Ends the app's process.</summary>
		public void Quit()
		{
			_process?.Call("Quit");
			_process = null;
		}

		public void Dispose() => Quit();

		/// <summary>
		/// A launch's process: its own load context with the app part's assembly and everything it
		/// references, loaded from the phone's install folder, so each launch starts with fresh statics.
		/// </summary>
		private sealed class AppProcess : AssemblyLoadContext
		{
			private readonly Type _activityThread;

			public AppProcess(string app)
				: base(app)
			{
				string assemblyName = app.Substring(app.IndexOf('_') + 1);
				if (!File.Exists(Path.Combine(InstallDir, assemblyName + ".dll")))
				{
					throw new ArgumentException($"There is no app part {app} on this phone.");
				}
				AppAssembly = LoadFromAssemblyName(new AssemblyName(assemblyName));
				_activityThread = LoadFromAssemblyName(new AssemblyName("Mono.Android")).GetType("Android.App.ActivityThread", true);
			}

			public Assembly AppAssembly { get; }

			protected override Assembly Load(AssemblyName name)
			{
				string path = Path.Combine(InstallDir, name.Name + ".dll");
				return name.Name != "Device" && File.Exists(path) ? LoadFromAssemblyPath(path) : null;
			}

			public Type FindType(string name)
			{
				return Assemblies.Select(a => a.GetType(name)).First(t => t != null);
			}

			/// <summary>Calls a static method of ActivityThread, throwing what it (or the main thread for it) threw.</summary>
			public object Call(string method, params object[] arguments)
			{
				try
				{
					return _activityThread.GetMethod(method).Invoke(null, arguments);
				}
				catch (TargetInvocationException e)
				{
					Exception thrown = e;
					while (thrown is TargetInvocationException && thrown.InnerException != null)
					{
						thrown = thrown.InnerException;
					}
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(thrown).Throw();
					throw;
				}
			}
		}
	}
}

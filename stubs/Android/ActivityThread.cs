// Stand-in for android.app.ActivityThread (the app process side): starts the app and its launcher activity on the main looper, keeps the activity stack and the dialogs shown, and takes the device's input for stubs/Device.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Location;
using Android.Gms.Maps;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using AndroidX.Fragment.App;
using Firebase.Messaging;

namespace Android.App
{
	/// <summary>
	/// One app per process: the stand-in phone loads each launch into its own load context, so these
	/// statics are that launch's process state.
	/// </summary>
	public static class ActivityThread
	{
		internal static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

		private static readonly List<Activity> Activities = new List<Activity>();
		private static readonly List<(Activity Owner, Dialog Dialog)> Dialogs = new List<(Activity, Dialog)>();
		private static readonly List<Intent> SentIntents = new List<Intent>();
		private static readonly HashSet<string> DeniedPermissions = new HashSet<string>();

		private static XElement _manifest;
		private static bool _started;

		public static Application CurrentApplication { get; private set; }

		public static string PackageName { get; private set; }

		/// <summary>The app's own folder on the phone (like /data/data/PACKAGE): shared_prefs/, files/.</summary>
		public static string DataDir { get; private set; }

		/// <summary>What ended the main thread, if anything did.</summary>
		public static Exception Crash { get; private set; }

		internal static string ManifestValue(string attribute) => (string)_manifest.Attribute(AndroidNs + attribute);

		/// <summary>The types of every assembly loaded in this process (the app, its libraries, these stand-ins).</summary>
		internal static IEnumerable<Type> ProcessTypes()
		{
			return AssemblyLoadContext.GetLoadContext(typeof(ActivityThread).Assembly).Assemblies.Where(a => !a.IsDynamic).SelectMany(a =>
			{
				try
				{
					return a.GetTypes();
				}
				catch (ReflectionTypeLoadException e)
				{
					return e.Types.Where(t => t != null).ToArray();
				}
			});
		}

		/// <summary>
		/// Starts the app as Android would: reads the manifest, creates the class marked [Application]
		/// through its (IntPtr, JniHandleOwnership) constructor on the main thread, calls OnCreate and
		/// then starts the activity marked MainLauncher (found in the app's assemblies).
		/// The app's folder is <paramref name="dataRoot"/>/PACKAGE; its files/ folder is what
		/// Environment.SpecialFolder.Personal gives, as on Android.
		/// </summary>
		public static void Main(Assembly app, string manifestPath, string dataRoot)
		{
			var applicationClass = app.GetTypes().FirstOrDefault(t => t.IsDefined(typeof(ApplicationAttribute), false) && typeof(Application).IsAssignableFrom(t));
			if (applicationClass == null)
			{
				throw new InvalidOperationException($"{app.GetName().Name} has no class marked [Application]: there is no app to launch.");
			}
			if (!File.Exists(manifestPath))
			{
				throw new FileNotFoundException($"{app.GetName().Name} has no AndroidManifest.xml (looked for {manifestPath}).", manifestPath);
			}
			_manifest = XElement.Load(manifestPath);
			PackageName = (string)_manifest.Attribute("package");
			DataDir = Path.Combine(dataRoot, PackageName);
			string filesDir = Path.Combine(DataDir, "files");
			Directory.CreateDirectory(filesDir);
			Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", filesDir);
			HttpTraffic.Start();

			var looper = Looper.StartMainLooper(OnCrash);
			looper.Enqueue(null, null, () =>
			{
				var application = (Application)Activator.CreateInstance(applicationClass, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
					new object[] { IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer }, null);
				CurrentApplication = application;
				application.OnCreate();
				_started = true;
				var launcher = ProcessTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
					?? throw new InvalidOperationException($"{app.GetName().Name} has no activity marked MainLauncher = true.");
				StartActivity(new Intent(application, launcher));
			}, 0);
		}

		/// <summary>The activity on top of the stack (the one the screen shows), or null.</summary>
		internal static Activity TopActivity => Activities.LastOrDefault();

		/// <summary>
		/// Starts the activity the intent names, after the current message: one with a class is
		/// created and resumed over the caller, which is paused and then stopped (or finished if it
		/// is marked NoHistory). An intent for another app (an action such as ACTION_VIEW) is only
		/// noted: the screen lists it as sent.
		/// </summary>
		internal static void StartActivity(Intent intent)
		{
			new Handler(Looper.MainLooper).Post(() => Launch(intent));
		}

		private static void Launch(Intent intent)
		{
			if (intent.Component == null)
			{
				SentIntents.Add(intent);
				Log.Info("ActivityTaskManager", $"START u0 {{act={intent.Action} dat={intent.Data}}}: handed to another app");
				return;
			}
			var previous = TopActivity;
			if (previous != null && previous.IsResumed)
			{
				previous.PerformPause();
			}
			var activity = (Activity)Activator.CreateInstance(intent.Component);
			activity.Intent = intent;
			Activities.Add(activity);
			Log.Info("ActivityTaskManager", $"START u0 {{cmp={PackageName}/{intent.Component.FullName}}}");
			activity.PerformCreate();
			if (!activity.IsFinishing)
			{
				activity.PerformStart();
				activity.PerformResume();
			}
			if (previous != null && !previous.IsFinishing)
			{
				if (previous.Attribute?.NoHistory == true)
				{
					previous.Finish();
				}
				else
				{
					previous.PerformStop();
				}
			}
		}

		/// <summary>
		/// Destroys a finishing activity after the current message. When it was on top, the one
		/// below comes back (OnRestart, OnStart, OnResume).
		/// </summary>
		internal static void Finish(Activity activity)
		{
			new Handler(Looper.MainLooper).Post(() =>
			{
				if (!Activities.Contains(activity))
				{
					return;
				}
				bool wasTop = activity == TopActivity;
				if (activity.IsResumed)
				{
					activity.PerformPause();
				}
				Activities.Remove(activity);
				var next = TopActivity;
				if (wasTop && next != null)
				{
					if (!next.IsStarted)
					{
						next.PerformRestart();
					}
					next.PerformResume();
				}
				if (activity.IsStarted)
				{
					activity.PerformStop();
				}
				activity.PerformDestroy();
				Dialogs.RemoveAll(d => d.Owner == activity);
			});
		}

		internal static void ShowDialog(Activity owner, Dialog dialog)
		{
			Dialogs.Add((owner, dialog));
		}

		internal static void HideDialog(Dialog dialog)
		{
			Dialogs.RemoveAll(d => d.Dialog == dialog);
		}

		internal static Permission CheckPermission(string permission)
		{
			lock (DeniedPermissions)
			{
				return DeniedPermissions.Contains(permission) ? Permission.Denied : Permission.Granted;
			}
		}

		/// <summary>The device answers at once, as the user would: granted unless denied; the answer comes on the main thread.</summary>
		internal static void RequestPermissions(string[] permissions, Action<Permission[]> answer)
		{
			var grants = permissions.Select(CheckPermission).ToArray();
			Log.Info("PermissionController", $"request {string.Join(", ", permissions)}: {string.Join(", ", grants)}");
			new Handler(Looper.MainLooper).Post(() => answer(grants));
		}

		/// <summary>The view tree a finger reaches: the top dialog over the top activity, else its content.</summary>
		private static View Window()
		{
			var top = TopActivity ?? throw NothingShown();
			var dialog = Dialogs.LastOrDefault(d => d.Owner == top).Dialog;
			return (dialog != null ? dialog.ContentView : top.ContentView) ?? throw new InvalidOperationException("the screen shows nothing");
		}

		private static View Find(string id, int row)
		{
			return ViewDriver.Find(Window(), id, row) ?? throw new InvalidOperationException(row < 0 ? $"no {id} on the screen" : $"no {id} in row {row}");
		}

		/// <summary>The view and every view under it, depth first.</summary>
		internal static IEnumerable<View> Descendants(View view)
		{
			if (view == null)
			{
				yield break;
			}
			yield return view;
			if (view is ViewGroup group)
			{
				for (int i = 0; i < group.ChildCount; i++)
				{
					foreach (var child in Descendants(group.GetChildAt(i)))
					{
						yield return child;
					}
				}
			}
		}

		private static void OnCrash(Exception e)
		{
			Crash = e;
			Log.Error("AndroidRuntime", "FATAL EXCEPTION: main " + e);
		}

		/// <summary>
		/// Waits until the main thread has nothing due within a second, no async void method started
		/// on it is unfinished, no web request is in flight and the thread pool has no queued work.
		/// False if that did not happen within <paramref name="timeout"/>.
		/// </summary>
		public static bool RunUntilIdle(TimeSpan timeout)
		{
			var looper = Looper.MainLooper;
			long horizon = Looper.Now + 1000;
			var clock = Stopwatch.StartNew();
			int quiet = 0;
			while (quiet < 3)
			{
				bool busy = looper.IsBusy(horizon) || HttpTraffic.InFlight > 0 || ThreadPool.PendingWorkItemCount > 0;
				quiet = busy ? 0 : quiet + 1;
				if (busy && clock.Elapsed > timeout)
				{
					return false;
				}
				Thread.Sleep(10);
			}
			return true;
		}

		/// <summary>Runs <paramref name="work"/> on the main thread and returns its result.</summary>
		public static object Invoke(Func<object> work) => Run(work, e => true);

		/// <summary>
		/// Runs the work on the main thread; what <paramref name="returned"/> picks is thrown to the
		/// caller (wrapped in TargetInvocationException), anything else crashes the app as an
		/// exception in a message does.
		/// </summary>
		private static object Run(Func<object> work, Func<Exception, bool> returned)
		{
			object result = null;
			Exception error = null;
			using (var done = new ManualResetEventSlim())
			{
				bool queued = Looper.MainLooper.Enqueue(null, null, () =>
				{
					try { result = work(); }
					catch (Exception e) when (returned(e)) { error = e; }
					finally { done.Set(); }
				}, 0);
				while (queued && !done.Wait(100) && !Looper.MainLooper.IsQuit)
				{
				}
				if (!done.IsSet)
				{
					throw new InvalidOperationException($"{PackageName} is not running.");
				}
			}
			if (error != null)
			{
				throw new TargetInvocationException(error);
			}
			return result;
		}

		/// <summary>
		/// A user's action on the main thread. What the screen refuses (no such view, not shown,
		/// disabled ...) comes back as InvalidOperationException; what the app throws crashes it.
		/// </summary>
		private static void Drive(Action action)
		{
			Run(() =>
			{
				action();
				return null;
			}, IsRefusal);
		}

		/// <summary>Thrown by the screen's driver or by these device methods (or their lambdas), not by the app.</summary>
		private static bool IsRefusal(Exception e)
		{
			var thrower = e.TargetSite?.DeclaringType;
			return e is InvalidOperationException && (thrower == typeof(ViewDriver) || thrower == typeof(ActivityThread) || thrower?.DeclaringType == typeof(ActivityThread));
		}

		/// <summary>Taps the view known by <paramref name="id"/> (an id's name or a text), in list row <paramref name="row"/> if not -1.</summary>
		public static void Tap(string id, int row) => Drive(() =>
		{
			var view = Find(id, row);
			if (!TopActivity.PerformHomeTap(view))
			{
				ViewDriver.Tap(view);
			}
		});

		public static void Type(string id, string text) => Drive(() => ViewDriver.Type(Find(id, -1), text));

		/// <summary>The keyboard's action key in the field.</summary>
		public static void Submit(string id) => Drive(() => ViewDriver.Submit(Find(id, -1)));

		public static void Check(string id) => Drive(() => ViewDriver.Check(Find(id, -1)));

		public static void Pick(string id, string value) => Drive(() => ViewDriver.Pick(Find(id, -1), value));

		public static void Swipe(string id, int row, string direction) => Drive(() => ViewDriver.Swipe(Find(id, -1), row, direction));

		/// <summary>The back key: hides the keyboard if it is up, else cancels the top dialog (if it lets itself be cancelled), else goes to the activity.</summary>
		public static void Back() => Drive(() =>
		{
			var top = TopActivity ?? throw NothingShown();
			var dialog = Dialogs.LastOrDefault(d => d.Owner == top).Dialog;
			if (InputMethodManager.Instance.SoftInputShown)
			{
				InputMethodManager.Instance.HideSoftInputFromWindow(null, HideSoftInputFlags.None);
			}
			else if (dialog != null)
			{
				dialog.OnBackPressed();
			}
			else
			{
				top.OnBackPressed();
			}
		});

		private static InvalidOperationException NothingShown() => new InvalidOperationException("no activity is shown");

		/// <summary>The device's location: handed to the app's location callbacks.</summary>
		public static void Location(double latitude, double longitude) => FusedLocationProviderClient.DeviceSetLocation(latitude, longitude);

		/// <summary>The Facebook account signed in on the phone, which Facebook's sign-in hands to the app; no id: none.</summary>
		public static void Facebook(string id, string firstName, string lastName) => Xamarin.Facebook.Login.LoginManager.DeviceSetProfile(id, firstName, lastName);

		/// <summary>Drags the shown map so its centre comes to the point.</summary>
		public static void Map(double latitude, double longitude)
		{
			if (!GoogleMap.DeviceMoveCamera(latitude, longitude))
			{
				throw new InvalidOperationException("no map that scrolls is shown");
			}
		}

		/// <summary>
		/// A push with these data entries, delivered to the app's messaging service (the [Service] filtering
		/// com.google.firebase.MESSAGING_EVENT) on the main thread. FCM reserves the key "notification":
		/// here it carries the body of the push's notification part.
		/// </summary>
		public static void Push(IDictionary<string, string> data)
		{
			var entries = new Dictionary<string, string>(data);
			entries.Remove("notification", out var body);
			var service = ProcessTypes().FirstOrDefault(t => t.IsDefined(typeof(ServiceAttribute), false) && typeof(FirebaseMessagingService).IsAssignableFrom(t)
				&& t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains("com.google.firebase.MESSAGING_EVENT")))
				?? throw new InvalidOperationException("the app has no messaging service");
			var message = new RemoteMessage(null, entries, body);
			new Handler(Looper.MainLooper).Post(() => ((FirebaseMessagingService)Activator.CreateInstance(service)).OnMessageReceived(message));
		}

		/// <summary>Taps the notification with this id: starts its pending intent.</summary>
		public static void TapNotification(int id) => Drive(() =>
		{
			if (!NotificationManager.Instance.Shown.TryGetValue(id, out var notification))
			{
				throw new InvalidOperationException($"no notification {id}");
			}
			if (notification.AutoCancel)
			{
				NotificationManager.Instance.Cancel(id);
			}
			if (notification.ContentIntent != null)
			{
				Launch(notification.ContentIntent.Intent);
			}
		});

		/// <summary>
		/// The user opens a link (from a text message, say): Android starts the app's activity whose
		/// intent filter takes VIEW for the link's scheme, host and path, with the link as its data.
		/// </summary>
		public static void Open(string url) => Drive(() =>
		{
			var link = new System.Uri(url);
			var activity = ProcessTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttributes<IntentFilterAttribute>().Any(f =>
				f.Actions.Contains(Intent.ActionView) && f.DataScheme == link.Scheme && (f.DataHost == null || f.DataHost == link.Host)
				&& (f.DataPathPrefix == null || link.AbsolutePath.StartsWith(f.DataPathPrefix, StringComparison.Ordinal))))
				?? throw new InvalidOperationException($"no activity of the app opens {url}");
			Launch(new Intent(Intent.ActionView, Android.Net.Uri.Parse(url), activity));
		});

		/// <summary>The device denies this permission (android.permission.X, or X) from now on.</summary>
		public static void Deny(string permission)
		{
			lock (DeniedPermissions)
			{
				DeniedPermissions.Add(permission.Contains('.') ? permission : "android.permission." + permission);
			}
		}

		/// <summary>Ends the process: the main thread stops and drops what it had queued.</summary>
		public static void Quit()
		{
			Looper.MainLooper?.Quit();
		}

		/// <summary>The app's label, package, version and whether it is running.</summary>
		public static string Describe()
		{
			string label = (string)_manifest.Element("application")?.Attribute(AndroidNs + "label");
			if (label != null && label.StartsWith("@string/"))
			{
				label = Android.Content.Res.Resources.FindString(label.Substring("@string/".Length));
			}
			string state = Crash != null ? $"crashed: {Crash.GetType().Name}: {Crash.Message}" : _started ? "started" : "starting";
			return $"app: {label ?? CurrentApplication?.GetType().Assembly.GetName().Name}\n"
				+ $"package: {PackageName}\n"
				+ $"version: {ManifestValue("versionName")} ({ManifestValue("versionCode")})\n"
				+ $"state: {state}\n";
		}

		/// <summary>
		/// What the phone shows: the top activity with its fragments and views, the dialogs over it
		/// (the last one takes the touches), the keyboard, the notifications, the intents sent to
		/// other apps and the map; nothing once the app has ended.
		/// </summary>
		public static string DescribeActivities()
		{
			if (Looper.MainLooper.IsQuit)
			{
				return "";
			}
			var text = new StringBuilder((string)Invoke(() =>
			{
				var screen = new StringBuilder();
				var top = TopActivity;
				if (top == null)
				{
					screen.Append("no activity\n");
				}
				else
				{
					screen.Append($"activity: {top.GetType().Name}{(string.IsNullOrEmpty(top.Attribute?.Label) ? "" : $" \"{top.Attribute.Label}\"")}\n");
					DescribeFragments((top as FragmentActivity)?.SupportFragmentManager, 1, screen);
					if (top.ContentView != null)
					{
						screen.Append(Indent(ViewDriver.Describe(top.ContentView), 1));
					}
					foreach (var dialog in Dialogs.Where(d => d.Owner == top).Select(d => d.Dialog))
					{
						bool titled = !string.IsNullOrEmpty(dialog.Title) && !dialog.Window.Features.HasFlag(WindowFeatures.NoTitle);
						screen.Append($"{dialog.Kind}{(titled ? $" \"{dialog.Title}\"" : "")}{(dialog.Cancelable ? "" : " (back does nothing)")}\n");
						if (dialog.ContentView != null)
						{
							screen.Append(Indent(ViewDriver.Describe(dialog.ContentView), 1));
						}
					}
				}
				if (InputMethodManager.Instance.SoftInputShown)
				{
					screen.Append("keyboard: up\n");
				}
				foreach (var notification in NotificationManager.Instance.Shown)
				{
					screen.Append($"notification {notification.Key}: {notification.Value.Title}: {notification.Value.Text}\n");
				}
				foreach (var intent in SentIntents)
				{
					// A chooser shows the text that its intent shares.
					var shared = (intent.Extras.TryGetValue(Intent.ExtraIntent, out var target) ? target as Intent : intent)?.GetStringExtra(Intent.ExtraText);
					screen.Append($"sent: {intent.Action} {intent.Data}{(shared == null ? "" : $" text \"{shared}\"")}\n");
				}
				return screen.ToString();
			}));
			text.Append(GoogleMap.DeviceDescribe());
			return text.ToString();
		}

		private static void DescribeFragments(FragmentManager manager, int depth, StringBuilder text)
		{
			foreach (var fragment in manager?.Added ?? new List<Fragment>())
			{
				string place = fragment.Id != 0 ? " in " + (LayoutInflater.IdName(fragment.Id) ?? fragment.Id.ToString()) : "";
				text.Append(' ', depth * 2).Append($"fragment {fragment.GetType().Name}{place} {fragment.State.ToString().ToLowerInvariant()}\n");
				DescribeFragments(fragment.Children, depth + 1, text);
			}
		}

		private static string Indent(string lines, int depth) => string.Concat(lines.Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(line => new string(' ', depth * 2) + line + "\n"));
	}

	/// <summary>Counts the web requests HttpClient has in flight in this process.</summary>
	internal sealed class HttpTraffic : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
	{
		private static int _inFlight;
		private static int _started;

		public static int InFlight => Volatile.Read(ref _inFlight);

		public static void Start()
		{
			if (Interlocked.Exchange(ref _started, 1) == 0)
			{
				DiagnosticListener.AllListeners.Subscribe(new HttpTraffic());
			}
		}

		public void OnNext(DiagnosticListener listener)
		{
			if (listener.Name == "HttpHandlerDiagnosticListener")
			{
				listener.Subscribe(this);
			}
		}

		public void OnNext(KeyValuePair<string, object> value)
		{
			if (value.Key == "System.Net.Http.HttpRequestOut.Start")
			{
				Interlocked.Increment(ref _inFlight);
			}
			else if (value.Key == "System.Net.Http.HttpRequestOut.Stop")
			{
				Interlocked.Decrement(ref _inFlight);
			}
		}

		public void OnCompleted()
		{
		}

		public void OnError(Exception error)
		{
		}
	}
}

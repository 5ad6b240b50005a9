// Stand-in for android.app.ActivityThread (the app process side): starts the app on the main looper for stubs/Device.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Threading;
using System.Xml.Linq;
using Android.OS;
using Android.Util;

namespace Android.App
{
	/// <summary>
	/// One app per process: the stand-in phone loads each launch into its own load context, so these
	/// statics are that launch's process state.
	/// </summary>
	public static class ActivityThread
	{
		internal static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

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
		/// through its (IntPtr, JniHandleOwnership) constructor on the main thread and calls OnCreate.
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
			}, 0);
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
		public static object Invoke(Func<object> work)
		{
			object result = null;
			Exception error = null;
			using (var done = new ManualResetEventSlim())
			{
				bool queued = Looper.MainLooper.Enqueue(null, null, () =>
				{
					try { result = work(); }
					catch (Exception e) { error = e; }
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

		/// <summary>What the phone shows of the app's activities.</summary>
		public static string DescribeActivities()
		{
			return "no activity\n";
		}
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

using System;
using System.IO;
using System.Reflection;
using Android.App;
using GlobalBooker.Server;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GlobalBooker.Tests
{
	/// <summary>
	/// The replacement server (on the port that the run settings' proxy names), and the EldeNo app started in this test process as Android would, so
	/// that tests reach the app's own classes directly; work runs on the app's main thread.
	/// </summary>
	public sealed class App : IDisposable
	{
		public App()
		{
			Server = BookingServer.Start(new Uri(Environment.GetEnvironmentVariable("HTTPS_PROXY") ?? "http://127.0.0.1:18480").Port, log: ServerLog);
			DataRoot = Path.Combine(Path.GetTempPath(), "globalbooker-tests", Guid.NewGuid().ToString("N"));
			ActivityThread.Main(Assembly.Load("EldeNo"), ManifestOf("001_EldeNo"), DataRoot);
			Idle();
		}

		public BookingServer Server { get; }

		/// <summary>The server's line a request.</summary>
		public TextWriter ServerLog { get; } = TextWriter.Synchronized(new StringWriter());

		public string DataRoot { get; }

		public static string ManifestOf(string app) => Path.Combine(AppContext.BaseDirectory, "apps", app, "AndroidManifest.xml");

		/// <summary>Runs <paramref name="work"/> on the main thread, then lets the app settle.</summary>
		public T Main<T>(Func<T> work)
		{
			var result = (T)ActivityThread.Invoke(() => work());
			Idle();
			return result;
		}

		public void Main(Action work) => Main(() => { work(); return 0; });

		public void Idle() => Assert.True(ActivityThread.RunUntilIdle(TimeSpan.FromSeconds(30)), "the app did not settle");

		public void Dispose()
		{
			ActivityThread.Quit();
			Server.Dispose();
		}
	}

	[CollectionDefinition("app")]
	public sealed class AppCollection : ICollectionFixture<App>
	{
	}
}

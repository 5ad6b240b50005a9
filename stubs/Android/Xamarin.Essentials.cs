// Stand-in for the Android side of Xamarin.Essentials.AppInfo: the version comes from the app's manifest.
using Android.App;

namespace Xamarin.Essentials
{
	public static class AppInfo
	{
		/// <summary>android:versionName of the running app's manifest.</summary>
		public static string VersionString => ActivityThread.ManifestValue("versionName");

		/// <summary>android:versionCode of the running app's manifest.</summary>
		public static string BuildString => ActivityThread.ManifestValue("versionCode");
	}
}

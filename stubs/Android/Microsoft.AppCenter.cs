// Stand-in for Visual Studio App Center (AppCenter, Analytics, Crashes): install id kept in the app's folder, events logged.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Util;

namespace Microsoft.AppCenter
{
	public static class AppCenter
	{
		private const string InstallIdKey = "installId";

		public static void Start(string appSecret, params Type[] services)
		{
			Log.Info("AppCenter", $"started with {string.Join(", ", services.Select(s => s.Name))}");
		}

		/// <summary>The id made on this app's first start, handed out later from another thread.</summary>
		public static Task<Guid?> GetInstallIdAsync()
		{
			return Task.Run(() =>
			{
				var preferences = SharedPreferencesFile.Get("AppCenter");
				lock (preferences)
				{
					string id = preferences.GetString(InstallIdKey, null);
					if (id == null)
					{
						id = Guid.NewGuid().ToString();
						preferences.Edit().PutString(InstallIdKey, id).Apply();
					}
					return (Guid?)Guid.Parse(id);
				}
			});
		}
	}
}

namespace Microsoft.AppCenter.Analytics
{
	public static class Analytics
	{
		public static void TrackEvent(string name, IDictionary<string, string> properties = null)
		{
			Log.Info("AppCenterAnalytics", $"event {name} {string.Join(", ", (properties ?? new Dictionary<string, string>()).Select(p => p.Key + "=" + p.Value))}");
		}
	}
}

namespace Microsoft.AppCenter.Crashes
{
	public static class Crashes
	{
	}
}

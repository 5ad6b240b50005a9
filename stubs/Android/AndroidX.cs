// Stand-in for AndroidX: NotificationCompat (core), LocalBroadcastManager, PreferenceManager.
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;

namespace AndroidX.Core.App
{
	public class NotificationCompat : Java.Lang.Object
	{
		public const int PriorityMax = 2;

		public abstract class Style : Java.Lang.Object
		{
		}

		public class BigTextStyle : Style
		{
			internal string Text { get; private set; }

			public BigTextStyle BigText(string cs)
			{
				Text = cs;
				return this;
			}
		}

		public class Builder : Java.Lang.Object
		{
			private readonly Notification _notification = new Notification();

			public Builder(Context context, string channelId)
			{
				_notification.ChannelId = channelId;
			}

			public Builder SetSmallIcon(int icon)
			{
				_notification.SmallIcon = icon;
				return this;
			}

			public Builder SetContentTitle(string title)
			{
				_notification.Title = title;
				return this;
			}

			public Builder SetContentText(string text)
			{
				_notification.Text = text;
				return this;
			}

			public Builder SetAutoCancel(bool autoCancel)
			{
				_notification.AutoCancel = autoCancel;
				return this;
			}

			public Builder SetSound(Android.Net.Uri sound)
			{
				_notification.Sound = sound;
				return this;
			}

			public Builder SetContentIntent(PendingIntent intent)
			{
				_notification.ContentIntent = intent;
				return this;
			}

			public Builder SetStyle(Style style)
			{
				_notification.BigText = (style as BigTextStyle)?.Text;
				return this;
			}

			public Builder SetPriority(int priority)
			{
				_notification.Priority = priority;
				return this;
			}

			/// <summary>
			/// Every call returns the same Notification, so setters used after Build change it,
			/// unlike AndroidX, which makes a new Notification each time.
			/// </summary>
			public Notification Build() => _notification;
		}
	}
}

namespace AndroidX.LocalBroadcastManager.Content
{
	/// <summary>Delivers intents to the receivers registered for their action, on the main thread.</summary>
	public sealed class LocalBroadcastManager : Java.Lang.Object
	{
		private static readonly LocalBroadcastManager Instance = new LocalBroadcastManager();

		private readonly List<(BroadcastReceiver Receiver, IntentFilter Filter)> _receivers = new List<(BroadcastReceiver, IntentFilter)>();

		private LocalBroadcastManager()
		{
		}

		public static LocalBroadcastManager GetInstance(Context context) => Instance;

		public void RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
		{
			lock (_receivers)
			{
				_receivers.Add((receiver, filter));
			}
		}

		/// <summary>Queues the delivery and returns whether any receiver matched.</summary>
		public bool SendBroadcast(Intent intent)
		{
			List<BroadcastReceiver> matching;
			lock (_receivers)
			{
				// A receiver matches here only when its filter's Action equals the intent's
				// action, unlike AndroidX, which matches the whole filter (all its actions,
				// categories and data).
				matching = _receivers.Where(r => r.Filter.Action == intent.Action).Select(r => r.Receiver).ToList();
			}
			if (matching.Count > 0)
			{
				new Handler(Looper.MainLooper).Post(() => matching.ForEach(r => r.OnReceive(ActivityThread.CurrentApplication, intent)));
			}
			return matching.Count > 0;
		}
	}
}

namespace AndroidX.Preference
{
	public static class PreferenceManager
	{
		/// <summary>The app's default preferences file, PACKAGE_preferences.</summary>
		public static ISharedPreferences GetDefaultSharedPreferences(Context context)
		{
			return SharedPreferencesFile.Get(ActivityThread.PackageName + "_preferences");
		}
	}
}

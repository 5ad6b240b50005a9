// Stand-in for android.app as the code uses it: Application, Service, notifications, pending intents, attributes.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ApplicationAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ServiceAttribute : Attribute
	{
		public bool Exported { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute(string[] actions)
		{
			Actions = actions;
		}

		public string[] Actions { get; }

		public string[] Categories { get; set; }

		/// <summary>With DataHost and DataPathPrefix: the links (VIEW intents) the activity takes.</summary>
		public string DataScheme { get; set; }

		public string DataHost { get; set; }

		public string DataPathPrefix { get; set; }
	}

	/// <summary>The app's process-wide context; the phone creates it before anything else.</summary>
	public class Application : ContextWrapper
	{
		public Application()
		{
		}

		public Application(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
		{
		}

		/// <summary>The running application, set before its OnCreate.</summary>
		public static Context Context => ActivityThread.CurrentApplication;

		public virtual void OnCreate()
		{
		}
	}

	public class Service : ContextWrapper
	{
	}

	public enum PendingIntentFlags
	{
		OneShot = 0x40000000
	}

	/// <summary>An intent kept for later; tapping a notification starts it.</summary>
	public sealed class PendingIntent : Java.Lang.Object
	{
		private PendingIntent(Intent intent, PendingIntentFlags flags)
		{
			Intent = intent;
			Flags = flags;
		}

		internal Intent Intent { get; }

		internal PendingIntentFlags Flags { get; }

		public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
		{
			return new PendingIntent(intent, flags);
		}
	}

	/// <summary>What a NotificationCompat.Builder built.</summary>
	public sealed class Notification : Java.Lang.Object
	{
		internal string ChannelId;
		internal int SmallIcon;
		internal string Title;
		internal string Text;
		internal string BigText;
		internal bool AutoCancel;
		internal Android.Net.Uri Sound;
		internal PendingIntent ContentIntent;
		internal int Priority;
	}

	public enum NotificationImportance
	{
		High = 4
	}

	public sealed class NotificationChannel : Java.Lang.Object
	{
		public NotificationChannel(string id, string name, NotificationImportance importance)
		{
			Id = id;
			Name = name;
			Importance = importance;
		}

		public string Id { get; }

		public string Name { get; }

		public NotificationImportance Importance { get; }
	}

	/// <summary>
	/// Keeps the channels and the posted notifications by id; a new one with the same id replaces the
	/// old. As from Android 8, a notification for a channel that was never created is not shown.
	/// </summary>
	public sealed class NotificationManager : Java.Lang.Object
	{
		internal static readonly NotificationManager Instance = new NotificationManager();

		private readonly Dictionary<string, NotificationChannel> _channels = new Dictionary<string, NotificationChannel>();
		private readonly SortedDictionary<int, Notification> _shown = new SortedDictionary<int, Notification>();

		private NotificationManager()
		{
		}

		internal IReadOnlyDictionary<int, Notification> Shown
		{
			get { lock (_shown) return new SortedDictionary<int, Notification>(_shown); }
		}

		public void CreateNotificationChannel(NotificationChannel channel)
		{
			lock (_shown)
			{
				_channels[channel.Id] = channel;
			}
		}

		public void Notify(int id, Notification notification)
		{
			lock (_shown)
			{
				if (!_channels.ContainsKey(notification.ChannelId ?? ""))
				{
					Log.Error("NotificationService", $"No Channel found for notification {id}, channel {notification.ChannelId}");
					return;
				}
				_shown[id] = notification;
			}
			Log.Info("NotificationManager", $"notify {id}: {notification.Title}: {notification.Text}");
		}

		/// <summary>Takes the notification away, as a tap does to one built with SetAutoCancel(true).</summary>
		internal void Cancel(int id)
		{
			lock (_shown)
			{
				_shown.Remove(id);
			}
		}
	}
}

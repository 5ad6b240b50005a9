// Stand-in for Firebase and Firebase Cloud Messaging: a device token kept in the app's folder, announced through OnNewToken.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;

namespace Firebase
{
	public sealed class FirebaseOptions : Java.Lang.Object
	{
		private FirebaseOptions()
		{
		}

		public string ProjectId { get; private set; }
		public string ApplicationId { get; private set; }
		public string ApiKey { get; private set; }
		public string DatabaseUrl { get; private set; }
		public string StorageBucket { get; private set; }
		public string GcmSenderId { get; private set; }

		public sealed class Builder : Java.Lang.Object
		{
			private readonly FirebaseOptions _options = new FirebaseOptions();

			public Builder SetProjectId(string projectId) { _options.ProjectId = projectId; return this; }
			public Builder SetApplicationId(string applicationId) { _options.ApplicationId = applicationId; return this; }
			public Builder SetApiKey(string apiKey) { _options.ApiKey = apiKey; return this; }
			public Builder SetDatabaseUrl(string databaseUrl) { _options.DatabaseUrl = databaseUrl; return this; }
			public Builder SetStorageBucket(string storageBucket) { _options.StorageBucket = storageBucket; return this; }
			public Builder SetGcmSenderId(string gcmSenderId) { _options.GcmSenderId = gcmSenderId; return this; }
			public FirebaseOptions Build() => _options;
		}
	}

	public sealed class FirebaseApp : Java.Lang.Object
	{
		private static FirebaseApp _default;

		private FirebaseApp(FirebaseOptions options)
		{
			Options = options;
		}

		public FirebaseOptions Options { get; }

		/// <summary>
		/// Makes the default app; a second call throws, as Firebase does. Messaging starts with it:
		/// a device without a token gets one.
		/// </summary>
		public static FirebaseApp InitializeApp(Context context, FirebaseOptions options)
		{
			if (_default != null)
			{
				throw new InvalidOperationException("FirebaseApp name [DEFAULT] already exists!");
			}
			_default = new FirebaseApp(options);
			Messaging.FirebaseMessaging.Instance.EnsureToken();
			return _default;
		}
	}
}

namespace Firebase.Messaging
{
	public sealed class FirebaseMessaging : Java.Lang.Object
	{
		private const string TokenKey = "token";

		private FirebaseMessaging()
		{
		}

		public static FirebaseMessaging Instance { get; } = new FirebaseMessaging();

		/// <summary>The device's token, made on first use.</summary>
		public string Token => EnsureToken();

		/// <summary>Hands out the token later, from another thread, as Play services does.</summary>
		public Task<string> GetToken() => Task.Run(EnsureToken);

		/// <summary>
		/// Reads the kept token, or makes and keeps a new one and queues OnNewToken on the app's
		/// messaging service (a class deriving from FirebaseMessagingService), on the main thread.
		/// </summary>
		internal string EnsureToken()
		{
			var preferences = SharedPreferencesFile.Get("com.google.firebase.messaging");
			lock (this)
			{
				string token = preferences.GetString(TokenKey, null);
				if (token != null)
				{
					return token;
				}
				token = "fcm-" + Guid.NewGuid().ToString("N");
				preferences.Edit().PutString(TokenKey, token).Apply();
				var serviceClass = ActivityThread.ProcessTypes().FirstOrDefault(t => !t.IsAbstract && t.IsSubclassOf(typeof(FirebaseMessagingService)));
				if (serviceClass != null)
				{
					new Handler(Looper.MainLooper).Post(() => ((FirebaseMessagingService)Activator.CreateInstance(serviceClass)).OnNewToken(token));
				}
				return token;
			}
		}
	}

	public class FirebaseMessagingService : Service
	{
		public virtual void OnMessageReceived(RemoteMessage message)
		{
		}

		public virtual void OnNewToken(string token)
		{
		}
	}

	/// <summary>A push as it reaches the app: sender, data entries and an optional notification part.</summary>
	public class RemoteMessage : Java.Lang.Object
	{
		private readonly Notification _notification;

		internal RemoteMessage(string from, IDictionary<string, string> data, string body)
		{
			From = from;
			Data = data;
			_notification = body == null ? null : new Notification(body);
		}

		public string From { get; }

		public IDictionary<string, string> Data { get; }

		public Notification GetNotification() => _notification;

		public class Notification : Java.Lang.Object
		{
			internal Notification(string body)
			{
				Body = body;
			}

			public string Body { get; }
		}
	}
}

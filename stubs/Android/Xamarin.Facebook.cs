// Stand-in for the Facebook login of Xamarin.Facebook (LoginManager, callback manager, Profile): Facebook's sign-in screen is not rebuilt; it hands back the profile the device sets (device command `facebook`).
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;

namespace Xamarin.Facebook
{
	public class FacebookException : Exception
	{
		public FacebookException(string message)
			: base(message)
		{
		}
	}

	public interface IFacebookCallback
	{
		void OnCancel();

		void OnError(FacebookException error);

		void OnSuccess(Java.Lang.Object result);
	}

	public interface ICallbackManager
	{
		/// <summary>Hands a screen's result to the callback waiting for it; false if none waits for this request code.</summary>
		bool OnActivityResult(int requestCode, int resultCode, Intent data);
	}

	public static class CallbackManagerFactory
	{
		public static ICallbackManager Create() => new CallbackManager();
	}

	internal sealed class CallbackManager : ICallbackManager
	{
		internal readonly Dictionary<int, Func<int, bool>> Callbacks = new Dictionary<int, Func<int, bool>>();

		public bool OnActivityResult(int requestCode, int resultCode, Intent data)
		{
			return Callbacks.TryGetValue(requestCode, out var callback) && callback(resultCode);
		}
	}

	/// <summary>The signed-in Facebook user.</summary>
	public sealed class Profile : Java.Lang.Object
	{
		internal Profile(string id, string firstName, string lastName)
		{
			Id = id;
			FirstName = firstName;
			LastName = lastName;
		}

		/// <summary>The profile of the last sign-in, or null.</summary>
		public static Profile CurrentProfile { get; internal set; }

		public string Id { get; }

		public string FirstName { get; }

		public string MiddleName => null;

		public string LastName { get; }

		public string Name => $"{FirstName} {LastName}".Trim();

		public Android.Net.Uri GetProfilePictureUri(int width, int height) => Android.Net.Uri.Parse($"https://facebook.example/{Id}/picture?width={width}&height={height}");
	}
}

namespace Xamarin.Facebook.Login
{
	/// <summary>What a successful sign-in hands to OnSuccess; the app reads Profile.CurrentProfile.</summary>
	public sealed class LoginResult : Java.Lang.Object
	{
	}

	public sealed class LoginManager : Java.Lang.Object
	{
		/// <summary>The request code of Facebook's sign-in screen.</summary>
		private const int RequestCode = 64206;

		/// <summary>The account signed in to Facebook on this phone, set by the device; null: the user cancels the sign-in.</summary>
		private static Profile _deviceProfile;

		public static LoginManager Instance { get; } = new LoginManager();

		public void RegisterCallback(ICallbackManager callbackManager, IFacebookCallback callback)
		{
			((CallbackManager)callbackManager).Callbacks[RequestCode] = resultCode =>
			{
				if (resultCode == (int)Result.Ok)
				{
					callback.OnSuccess(new LoginResult());
				}
				else
				{
					callback.OnCancel();
				}
				return true;
			};
		}

		/// <summary>
		/// Opens Facebook's sign-in screen over the activity; once it closes, the activity gets its
		/// result (OK with the device's profile as Profile.CurrentProfile, or Canceled).
		/// </summary>
		public void LogInWithReadPermissions(Activity activity, ICollection<string> permissions)
		{
			new Handler(Looper.MainLooper).Post(() =>
			{
				if (_deviceProfile != null)
				{
					Profile.CurrentProfile = _deviceProfile;
				}
				activity.DispatchActivityResult(RequestCode, _deviceProfile != null ? Result.Ok : Result.Canceled, null);
			});
		}

		/// <summary>The device's Facebook account (device command `facebook ID FIRST LAST`); no id: none.</summary>
		internal static void DeviceSetProfile(string id, string firstName, string lastName)
		{
			_deviceProfile = string.IsNullOrWhiteSpace(id) ? null : new Profile(id, firstName, lastName);
		}
	}
}

// Stand-in for android.media.RingtoneManager and android.net.Uri.
namespace Android.Net
{
	public class Uri : Java.Lang.Object
	{
		private readonly string _text;

		private Uri(string text)
		{
			_text = text;
		}

		public static Uri Parse(string uriString) => new Uri(uriString);

		/// <summary>The first value of the query's parameter, decoded; null when there is none.</summary>
		public string GetQueryParameter(string key)
		{
			var query = System.Uri.TryCreate(_text, System.UriKind.Absolute, out var uri) ? uri.Query.TrimStart('?') : "";
			foreach (var pair in query.Split('&', System.StringSplitOptions.RemoveEmptyEntries))
			{
				var parts = pair.Split('=', 2);
				if (System.Uri.UnescapeDataString(parts[0]) == key)
				{
					return parts.Length > 1 ? System.Uri.UnescapeDataString(parts[1].Replace('+', ' ')) : "";
				}
			}
			return null;
		}

		public override string ToString() => _text;
	}
}

namespace Android.Media
{
	public enum RingtoneType
	{
		Notification = 2
	}

	public class RingtoneManager : Java.Lang.Object
	{
		/// <summary>The phone's default sound for the type, as a settings content URI.</summary>
		public static Android.Net.Uri GetActualDefaultRingtoneUri(Android.Content.Context context, RingtoneType type)
		{
			return Android.Net.Uri.Parse(type == RingtoneType.Notification ? "content://settings/system/notification_sound" : "content://settings/system/ringtone");
		}
	}
}

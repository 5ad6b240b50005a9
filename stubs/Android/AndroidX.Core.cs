// Stand-in for androidx.core.content.ContextCompat: resource colours and drawables of the app.
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;

namespace AndroidX.Core.Content
{
	public static class ContextCompat
	{
		public static int GetColor(Context context, int id) => context.Resources.GetColor(id);

		/// <summary>
		/// Builds a one-colour list for every state, unlike Android, which keeps a selector
		/// resource's per-state colours.
		/// </summary>
		public static ColorStateList GetColorStateList(Context context, int id) => ColorStateList.ValueOf(context.Resources.GetColor(id));

		public static Drawable GetDrawable(Context context, int id) => context.Resources.GetDrawable(id);
	}
}

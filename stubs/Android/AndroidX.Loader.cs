// Stand-in for androidx.loader.content.CursorLoader: a content query run on the calling thread.
using Android.Content;

namespace AndroidX.Loader.Content
{
	public class CursorLoader : Java.Lang.Object
	{
		private readonly Context _context;
		private readonly Android.Net.Uri _uri;
		private readonly string[] _projection;
		private readonly string _selection;
		private readonly string[] _selectionArgs;
		private readonly string _sortOrder;

		public CursorLoader(Context context, Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
		{
			_context = context;
			_uri = uri;
			_projection = projection;
			_selection = selection;
			_selectionArgs = selectionArgs;
			_sortOrder = sortOrder;
		}

		/// <summary>The cursor of the query, or null when no provider answers the URI.</summary>
		public Java.Lang.Object LoadInBackground()
		{
			return (Java.Lang.Object)_context.ContentResolver.Query(_uri, _projection, _selection, _selectionArgs, _sortOrder);
		}
	}
}

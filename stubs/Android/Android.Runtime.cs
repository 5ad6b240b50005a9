// Stand-in for Android.Runtime of Xamarin.Android (JNI handle ownership, the resource id manager).
namespace Android.Runtime
{
	public enum JniHandleOwnership
	{
		DoNotTransfer = 0
	}

	public static class ResourceIdManager
	{
		/// <summary>
		/// Xamarin copies the app's resource ids into the libraries' Resource classes here. The
		/// library's ids are constants made from its own resources, so there is nothing to copy.
		/// </summary>
		public static void UpdateIdValues()
		{
		}
	}
}

// Stand-in for Android.Runtime of Xamarin.Android (JNI handle ownership, the resource id manager, [GeneratedEnum], JavaCast).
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

	/// <summary>Marks an int parameter that Xamarin turned into an enum.</summary>
	[System.AttributeUsage(System.AttributeTargets.Parameter | System.AttributeTargets.ReturnValue)]
	public sealed class GeneratedEnumAttribute : System.Attribute
	{
	}

	public static class Extensions
	{
		/// <summary>The object as the given binding type: null stays null, a wrong type throws InvalidCastException.</summary>
		public static TResult JavaCast<TResult>(this Java.Lang.Object instance)
			where TResult : class
		{
			return (TResult)(object)instance;
		}
	}
}

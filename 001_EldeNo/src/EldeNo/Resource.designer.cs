#pragma warning disable 1591, IDE0161

namespace EldeNo {
	
	
	/// <summary>
	/// Auto-generated class by the Xamarin.Android resource designer.<para/>
	/// This class was auto-generated based on the current contents of the /Resources directory.<para/>
	/// <para/>
	/// The Resource class provides mappings from project-local resource identifiers to<para/>
	/// identifier values accessible from managed code. The resource identifiers must be<para/>
	/// constant (compile-time constant) fields in this class's dependent types.<para/>
	/// <para/>
	/// For example, if you have a layout XML resource called "activity_main.xml" that<para/>
	/// contains a button widget whose ID is defined as "main_button", the declarations<para/>
	/// might look like the following:<para/>
	/// <para/>
	/// <code>
	/// <para/>
	/// ...<para/>
	/// <para/>
	/// static class Resource<para/>
	/// {<para/>
	/// <para/>
	///     public static class Layout<para/>
	///     {<para/>
	///         public const int activity_main = 0x7f0a001a;<para/>
	///     }<para/>
	/// <para/>
	///     public static class Id<para/>
	///     {<para/>
	///         public const int main_button = 0x7f0a0026;<para/>
	///     }<para/>
	/// }<para/>
	/// <para/>
	/// ...<para/>
	/// <para/>
	///  </code>
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.1.111")]
	public partial class Resource {
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
	}
}
#pragma warning restore 1591

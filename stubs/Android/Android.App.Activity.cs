// Stand-in for android.app.Activity and its [Activity] attribute: the base the app's screens derive from.
using System;
using Android.Content;
using Android.OS;

namespace Android.App
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public bool MainLauncher { get; set; }

		public bool NoHistory { get; set; }

		public string Label { get; set; }
	}

	/// <summary>A screen of the app; the phone creates it and calls OnCreate.</summary>
	public class Activity : ContextWrapper
	{
		protected virtual void OnCreate(Bundle savedInstanceState)
		{
		}
	}
}

namespace Android.OS
{
	/// <summary>The saved state handed to OnCreate; nothing is kept in it yet.</summary>
	public sealed class Bundle : Java.Lang.Object
	{
	}
}

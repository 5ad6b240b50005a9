// Stand-in for androidx.appcompat.widget (Toolbar, SwitchCompat) and the androidx.core.widget namespace.
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace AndroidX.AppCompat.Widget
{
	/// <summary>A bar whose navigation button (the up arrow) tells NavigationClick when tapped.</summary>
	public class Toolbar : ViewGroup
	{
		public Toolbar(Context context, IAttributeSet attrs = null)
			: base(context, attrs)
		{
		}

		public event EventHandler<NavigationClickEventArgs> NavigationClick;

		internal bool HasNavigationListener => NavigationClick != null;

		/// <summary>The user taps the navigation button.</summary>
		internal void PerformNavigationClick()
		{
			NavigationClick?.Invoke(this, new NavigationClickEventArgs(this));
		}

		public class NavigationClickEventArgs : EventArgs
		{
			public NavigationClickEventArgs(View view)
			{
				View = view;
			}

			public View View { get; }
		}
	}

	public class SwitchCompat : CompoundButton
	{
		public SwitchCompat(Context context, IAttributeSet attrs = null)
			: base(context, attrs)
		{
		}
	}
}

namespace AndroidX.Core.Widget
{
	internal static class NamespaceAnchor
	{
	}
}

// Stand-in for Google.Android.Material: Snackbar (shown as views on top of the window's root) and BottomNavigationView.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.Snackbar
{
	/// <summary>
	/// A message with an optional action button, laid over the window the given view is in and
	/// taken away after its duration (milliseconds, or Android's short -1 / long 0) or once its
	/// action is tapped. The phone's driver knows its views as snackbar_text and snackbar_action.
	/// </summary>
	public class Snackbar : Java.Lang.Object
	{
		private readonly View _anchor;
		private readonly int _duration;
		private readonly LinearLayout _layout;
		private readonly List<Callback> _callbacks = new List<Callback>();

		private Snackbar(View anchor, string text, int duration)
		{
			_anchor = anchor;
			_duration = duration;
			_layout = new LinearLayout(anchor.Context) { DriverName = "snackbar" };
			_layout.AddView(new TextView(anchor.Context) { DriverName = "snackbar_text", Text = text });
		}

		public static Snackbar Make(View view, int resId, int duration)
		{
			return new Snackbar(view, view.Context.GetString(resId), duration);
		}

		public Snackbar SetAction(int resId, Action<View> listener)
		{
			var button = new Button(_anchor.Context) { DriverName = "snackbar_action", Text = _anchor.Context.GetString(resId) };
			button.Click += (sender, args) =>
			{
				listener(button);
				Dismiss(Callback.DismissEventAction);
			};
			_layout.AddView(button);
			return this;
		}

		public Snackbar AddCallback(Callback callback)
		{
			_callbacks.Add(callback);
			return this;
		}

		public void Show()
		{
			if (_layout.Parent == null && _anchor.RootView is ViewGroup root)
			{
				root.AddView(_layout);
				_callbacks.ForEach(c => c.OnShown(this));
				int millis = _duration > 0 ? _duration : _duration == -1 ? 1500 : _duration == 0 ? 2750 : -1;
				if (millis > 0)
				{
					_layout.PostDelayed(() => Dismiss(Callback.DismissEventTimeout), millis);
				}
			}
		}

		/// <summary>Takes the snackbar away once and tells the callbacks why.</summary>
		private void Dismiss(int dismissEvent)
		{
			if (_layout.Parent is ViewGroup parent)
			{
				parent.RemoveView(_layout);
				_callbacks.ForEach(c => c.OnDismissed(this, dismissEvent));
			}
		}

		public class Callback : Java.Lang.Object
		{
			public const int DismissEventAction = 1;
			public const int DismissEventTimeout = 2;

			public virtual void OnShown(Snackbar sb)
			{
			}

			public virtual void OnDismissed(Snackbar transientBottomBar, int @event)
			{
			}
		}
	}
}

namespace Google.Android.Material.BottomNavigation
{
	public class BottomNavigationView : FrameLayout
	{
		public BottomNavigationView(Context context, IAttributeSet attrs = null)
			: base(context, attrs)
		{
		}
	}
}

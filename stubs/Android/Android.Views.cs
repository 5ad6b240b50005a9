// Stand-in for android.view: View and ViewGroup keeping their state and raising their events, Window, the input method manager; nothing is drawn.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;

namespace Android.Views
{
	public enum ViewStates
	{
		Visible = 0,
		Invisible = 4,
		Gone = 8
	}

	[Flags]
	public enum GravityFlags
	{
		CenterHorizontal = 0x01,
		CenterVertical = 0x10
	}

	public enum DescendantFocusability
	{
		BlockDescendants = 0x60000
	}

	public enum WindowFeatures
	{
		NoTitle = 1
	}

	public interface IMenuItem
	{
		int ItemId { get; }
	}

	/// <summary>What a view's Parent is: a ViewGroup, or the window holding a root view.</summary>
	public interface IViewParent
	{
	}

	public enum MotionEventActions
	{
		Down = 0,
		Up = 1
	}

	public sealed class MotionEvent : Java.Lang.Object
	{
		internal MotionEvent(MotionEventActions action)
		{
			Action = action;
		}

		public MotionEventActions Action { get; }
	}

	public class ContextThemeWrapper : ContextWrapper
	{
	}

	/// <summary>A window's background and features; kept, not drawn.</summary>
	public class Window : Java.Lang.Object
	{
		internal Drawable BackgroundDrawable { get; private set; }

		internal WindowFeatures Features { get; private set; }

		public void SetBackgroundDrawable(Drawable drawable)
		{
			BackgroundDrawable = drawable;
		}

		public bool RequestFeature(WindowFeatures featureId)
		{
			Features |= featureId;
			return true;
		}
	}

	/// <summary>Thrown when a layout names a class that cannot be made into a view.</summary>
	public class InflateException : Exception
	{
		public InflateException(string message, Exception innerException = null)
			: base(message, innerException)
		{
		}
	}

	/// <summary>
	/// A box on the screen with its state (id, visibility, enabled, selected, tag, layout params,
	/// background) and its listeners. Width and Height stay 0: nothing is measured or drawn. One
	/// view of the process holds the focus, as one window has it on the phone.
	/// </summary>
	public class View : Java.Lang.Object
	{
		public const int NoId = -1;

		private static View _focused;

		private EventHandler _click;
		private int _left, _top, _right, _bottom;

		public View(Context context, IAttributeSet attrs = null)
		{
			Context = context;
		}

		public Context Context { get; }

		public Resources Resources => Context.Resources;

		public int Id { get; set; } = NoId;

		/// <summary>The name the phone's driver knows a view by when it has no resource id (e.g. a snackbar's button).</summary>
		internal string DriverName { get; set; }

		public ViewStates Visibility { get; set; }

		public virtual bool Enabled { get; set; } = true;

		public bool Selected { get; set; }

		public bool Clickable { get; set; }

		public bool Focusable { get; set; }

		public Java.Lang.Object Tag { get; set; }

		public ViewGroup.LayoutParams LayoutParameters { get; set; }

		public IViewParent Parent { get; internal set; }

		public View RootView
		{
			get
			{
				View view = this;
				while (view.Parent is View parent)
				{
					view = parent;
				}
				return view;
			}
		}

		/// <summary>Stands for the window the view is in: its root view.</summary>
		public Java.Lang.Object WindowToken => RootView;

		public Drawable Background { get; set; }

		public int MinimumWidth { get; private set; }

		public int Left => _left;

		public int Top => _top;

		public int Right => _right;

		public int Bottom => _bottom;

		public int Width => _right - _left;

		public int Height => _bottom - _top;

		/// <summary>Nothing scrolls: every view is laid out in full.</summary>
		public int ScrollY => 0;

		public int PaddingLeft => 0;

		public int PaddingRight => 0;

		public int ScrollBarFadeDuration { get; set; }

		public bool IsFocused => _focused == this;

		/// <summary>Setting a click listener makes the view clickable, as on Android.</summary>
		public event EventHandler Click
		{
			add
			{
				_click += value;
				Clickable = true;
			}
			remove
			{
				_click -= value;
			}
		}

		public event EventHandler<TouchEventArgs> Touch;

		public event EventHandler<FocusChangeEventArgs> FocusChange;

		/// <summary>Places the view; the only way Width and Height become other than 0.</summary>
		public void Layout(int l, int t, int r, int b)
		{
			_left = l;
			_top = t;
			_right = r;
			_bottom = b;
		}

		public void SetMinimumWidth(int minWidth)
		{
			MinimumWidth = minWidth;
		}

		public void SetBackgroundColor(Color color)
		{
			Background = new ColorDrawable(color);
		}

		/// <summary>Calls the click listener, if there is one, and says whether there was.</summary>
		public virtual bool PerformClick()
		{
			if (_click == null)
			{
				return false;
			}
			_click(this, EventArgs.Empty);
			return true;
		}

		public bool CallOnClick()
		{
			if (_click == null)
			{
				return false;
			}
			_click(this, EventArgs.Empty);
			return true;
		}

		/// <summary>Passes a touch, a down and an up, to the touch listener (an enabled view's only); true if it consumed the up.</summary>
		internal bool DispatchTouch()
		{
			var handler = Touch;
			if (handler == null || !Enabled)
			{
				return false;
			}
			handler(this, new TouchEventArgs(new MotionEvent(MotionEventActions.Down)));
			var args = new TouchEventArgs(new MotionEvent(MotionEventActions.Up));
			handler(this, args);
			return args.Handled;
		}

		/// <summary>Takes the focus if the view can hold it; the view that had it is told it lost it.</summary>
		public bool RequestFocus()
		{
			if (!Focusable || !Enabled || Visibility != ViewStates.Visible)
			{
				return false;
			}
			if (_focused != this)
			{
				var previous = _focused;
				_focused = this;
				previous?.FocusChange?.Invoke(previous, new FocusChangeEventArgs(false));
				FocusChange?.Invoke(this, new FocusChangeEventArgs(true));
			}
			return true;
		}

		public void ClearFocus()
		{
			if (_focused == this)
			{
				_focused = null;
				FocusChange?.Invoke(this, new FocusChangeEventArgs(false));
			}
		}

		/// <summary>A view leaving its parent takes the focus with it if it or a descendant has it.</summary>
		internal static void DropFocusIn(View leaving)
		{
			for (var view = _focused; view != null; view = view.Parent as View)
			{
				if (view == leaving)
				{
					_focused.ClearFocus();
					return;
				}
			}
		}

		public View FindViewById(int id) => FindViewTraversal(id);

		/// <summary>This view or the first descendant with the id; a view of another type throws, as a failed cast does.</summary>
		public T FindViewById<T>(int id)
			where T : View
		{
			return (T)FindViewTraversal(id);
		}

		internal virtual View FindViewTraversal(int id) => id == Id ? this : null;

		/// <summary>Drawing draws nothing, so there is nothing to redraw.</summary>
		public void Invalidate()
		{
		}

		protected virtual void OnDraw(Canvas canvas)
		{
		}

		public bool Post(Action action) => new Handler(Looper.MainLooper).Post(action);

		public bool PostDelayed(Action action, long delayMillis) => new Handler(Looper.MainLooper).PostDelayed(action, delayMillis);

		public class TouchEventArgs : EventArgs
		{
			public TouchEventArgs(MotionEvent e)
			{
				Event = e;
			}

			public MotionEvent Event { get; }

			/// <summary>As in Xamarin, a touch listener consumes the touch unless it says otherwise.</summary>
			public bool Handled { get; set; } = true;
		}

		public class FocusChangeEventArgs : EventArgs
		{
			public FocusChangeEventArgs(bool hasFocus)
			{
				HasFocus = hasFocus;
			}

			public bool HasFocus { get; }
		}
	}

	/// <summary>A view holding child views in order; each child gets layout params of this group's kind.</summary>
	public class ViewGroup : View, IViewParent
	{
		private readonly List<View> _children = new List<View>();

		public ViewGroup(Context context, IAttributeSet attrs = null)
			: base(context, attrs)
		{
		}

		public int ChildCount => _children.Count;

		public DescendantFocusability DescendantFocusability { get; set; }

		internal IReadOnlyList<View> Children => _children;

		public View GetChildAt(int index) => index >= 0 && index < _children.Count ? _children[index] : null;

		public void AddView(View child) => AddView(child, -1);

		public void AddView(View child, int index) => AddView(child, index, child.LayoutParameters ?? CreateLayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent));

		public void AddView(View child, LayoutParams @params) => AddView(child, -1, @params);

		public void AddView(View child, int index, LayoutParams @params)
		{
			if (child.Parent != null)
			{
				throw new InvalidOperationException("The specified child already has a parent. You must call removeView() on the child's parent first.");
			}
			child.LayoutParameters = @params;
			child.Parent = this;
			_children.Insert(index < 0 ? _children.Count : index, child);
		}

		public void RemoveView(View view)
		{
			if (_children.Remove(view))
			{
				DropFocusIn(view);
				view.Parent = null;
			}
		}

		public void RemoveAllViews()
		{
			foreach (var child in _children)
			{
				DropFocusIn(child);
				child.Parent = null;
			}
			_children.Clear();
			OnAllViewsRemoved();
		}

		public void RemoveAllViewsInLayout() => RemoveAllViews();

		internal virtual void OnAllViewsRemoved()
		{
		}

		/// <summary>The layout params this kind of group gives its children (generateLayoutParams).</summary>
		internal virtual LayoutParams CreateLayoutParams(int width, int height) => new LayoutParams(width, height);

		internal override View FindViewTraversal(int id)
		{
			if (id == Id)
			{
				return this;
			}
			foreach (var child in _children)
			{
				var found = child.FindViewTraversal(id);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		public class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1;
			public const int WrapContent = -2;

			public LayoutParams(int width, int height)
			{
				Width = width;
				Height = height;
			}

			public int Width { get; set; }

			public int Height { get; set; }
		}

		public class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams(int width, int height)
				: base(width, height)
			{
			}

			public int LeftMargin { get; set; }

			public int TopMargin { get; set; }

			public int RightMargin { get; set; }

			public int BottomMargin { get; set; }

			public void SetMargins(int left, int top, int right, int bottom)
			{
				LeftMargin = left;
				TopMargin = top;
				RightMargin = right;
				BottomMargin = bottom;
			}
		}
	}
}

namespace Android.Views.Animations
{
	internal static class NamespaceAnchor
	{
	}
}

namespace Android.Views.InputMethods
{
	public enum HideSoftInputFlags
	{
		None = 0
	}

	[Flags]
	public enum ShowFlags
	{
		Forced = 2
	}

	public enum ImeAction
	{
		Unspecified = 0,
		Go = 2,
		Next = 5,
		Done = 6
	}

	/// <summary>The soft keyboard: only whether it is up is kept.</summary>
	public sealed class InputMethodManager : Java.Lang.Object
	{
		internal static readonly InputMethodManager Instance = new InputMethodManager();

		private InputMethodManager()
		{
		}

		internal bool SoftInputShown { get; private set; }

		public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags)
		{
			SoftInputShown = !SoftInputShown;
		}

		public bool ShowSoftInput(View view, ShowFlags flags)
		{
			SoftInputShown = true;
			return true;
		}

		/// <summary>Hides the keyboard; true if it was up.</summary>
		public bool HideSoftInputFromWindow(Java.Lang.Object windowToken, HideSoftInputFlags flags)
		{
			bool wasShown = SoftInputShown;
			SoftInputShown = false;
			return wasShown;
		}
	}
}

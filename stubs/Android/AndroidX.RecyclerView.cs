// Stand-in for androidx.recyclerview: a RecyclerView that asks its adapter for every row, layout managers, decorations and ItemTouchHelper (nothing drawn).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
	/// <summary>
	/// Lays out every row the adapter has, not only those that would fit on a screen: each row is
	/// a ViewHolder from OnCreateViewHolder for its view type, bound by OnBindViewHolder, and its
	/// item view is a child of the list. As on Android, the layout runs on the main thread after
	/// SetAdapter or NotifyDataSetChanged (not during the call), needs a layout manager, and keeps a
	/// row's holder for as long as its view type stays the same.
	/// </summary>
	public class RecyclerView : ViewGroup
	{
		private readonly List<ViewHolder> _rows = new List<ViewHolder>();
		private readonly List<ItemDecoration> _decorations = new List<ItemDecoration>();
		private readonly List<OnScrollListener> _scrollListeners = new List<OnScrollListener>();
		private Adapter _adapter;
		private LayoutManager _layoutManager;
		private ItemAnimator _itemAnimator;
		private bool _layoutPosted;
		private bool _fullRebind;
		private readonly HashSet<int> _changed = new HashSet<int>();

		public RecyclerView(Context context, IAttributeSet attrs = null)
			: base(context, attrs)
		{
			_itemAnimator = new DefaultItemAnimator();
		}

		internal IReadOnlyList<ViewHolder> Rows => _rows;

		internal ItemTouchHelper TouchHelper { get; set; }

		public Adapter GetAdapter() => _adapter;

		public void SetAdapter(Adapter adapter)
		{
			_adapter?.Observers.Remove(this);
			// The old adapter's holders go with it, as a new adapter's view types mean other rows.
			ItemRangeRemovedNow(0);
			RemoveAllViews();
			_adapter = adapter;
			_adapter?.Observers.Add(this);
			DataSetChanged();
		}

		public void SetLayoutManager(LayoutManager layout)
		{
			_layoutManager = layout;
			DataSetChanged();
		}

		public void SetItemAnimator(ItemAnimator animator)
		{
			_itemAnimator = animator;
		}

		public void AddItemDecoration(ItemDecoration decor)
		{
			_decorations.Add(decor);
		}

		public void AddOnScrollListener(OnScrollListener listener)
		{
			_scrollListeners.Add(listener);
		}

		/// <summary>Tells the scroll listeners of the move, on the main thread, as the scroll animation would.</summary>
		public void SmoothScrollBy(int dx, int dy)
		{
			Post(() =>
			{
				foreach (var listener in _scrollListeners.ToArray())
				{
					listener.OnScrolled(this, dx, dy);
				}
			});
		}

		/// <summary>Every row is laid out already, so there is nowhere to scroll to.</summary>
		public void SmoothScrollToPosition(int position)
		{
		}

		internal void DataSetChanged()
		{
			_fullRebind = true;
			PostLayout();
		}

		internal void ItemChanged(int position)
		{
			_changed.Add(position);
			PostLayout();
		}

		/// <summary>Takes the rows out at once; the rows after them keep their holders and move up.</summary>
		internal void ItemRangeRemoved(int positionStart, int itemCount)
		{
			for (int i = Math.Min(_rows.Count, positionStart + itemCount) - 1; i >= positionStart; i--)
			{
				var holder = _rows[i];
				_rows.RemoveAt(i);
				RemoveView(holder.ItemView);
				Detach(holder);
			}
			Renumber();
			var changed = new List<int>(_changed);
			_changed.Clear();
			foreach (int position in changed)
			{
				if (position < positionStart)
				{
					_changed.Add(position);
				}
				else if (position >= positionStart + itemCount)
				{
					_changed.Add(position - itemCount);
				}
			}
			PostLayout();
		}

		/// <summary>Runs the layout now if one is waiting (the phone's driver looks at the rows).</summary>
		internal void ExecutePendingLayout()
		{
			if (_layoutPosted)
			{
				LayoutIfNeeded();
			}
		}

		/// <summary>Dropping the item views drops their rows: the next layout builds them again.</summary>
		internal override void OnAllViewsRemoved()
		{
			foreach (var holder in _rows)
			{
				Detach(holder);
			}
			_rows.Clear();
			PostLayout();
		}

		private void PostLayout()
		{
			if (!_layoutPosted)
			{
				_layoutPosted = Post(LayoutIfNeeded);
			}
		}

		/// <summary>
		/// Brings the rows in line with the adapter: a row whose view type changed gets a new holder,
		/// new and changed rows (every row after NotifyDataSetChanged) are bound, extra rows go.
		/// </summary>
		private void LayoutIfNeeded()
		{
			_layoutPosted = false;
			if (_adapter == null)
			{
				return;
			}
			if (_layoutManager == null)
			{
				Log.Error("RecyclerView", "No layout manager attached; skipping layout");
				return;
			}
			int count = _adapter.ItemCount;
			for (int position = 0; position < count; position++)
			{
				int viewType = _adapter.GetItemViewType(position);
				var holder = position < _rows.Count ? _rows[position] : null;
				bool bind = _fullRebind || _changed.Contains(position);
				if (holder == null || holder.ItemViewType != viewType)
				{
					var created = _adapter.OnCreateViewHolder(this, viewType);
					created.ItemViewType = viewType;
					created.Owner = this;
					if (holder != null)
					{
						RemoveView(holder.ItemView);
						Detach(holder);
						_rows[position] = created;
					}
					else
					{
						_rows.Add(created);
					}
					AddView(created.ItemView, position);
					holder = created;
					bind = true;
				}
				else if (bind)
				{
					ClearSwipe(holder);
				}
				holder.Position = position;
				if (bind)
				{
					_adapter.OnBindViewHolder(holder, position);
				}
			}
			if (_rows.Count > count)
			{
				ItemRangeRemovedNow(count);
			}
			_fullRebind = false;
			_changed.Clear();
		}

		private void ItemRangeRemovedNow(int from)
		{
			for (int i = _rows.Count - 1; i >= from; i--)
			{
				RemoveView(_rows[i].ItemView);
				Detach(_rows[i]);
				_rows.RemoveAt(i);
			}
		}

		private void Renumber()
		{
			for (int i = 0; i < _rows.Count; i++)
			{
				_rows[i].Position = i;
			}
		}

		private void Detach(ViewHolder holder)
		{
			ClearSwipe(holder);
			holder.Position = NoPosition;
			holder.Owner = null;
		}

		/// <summary>A swiped row is handed back to the touch helper's callback once the row is rebound or removed.</summary>
		private void ClearSwipe(ViewHolder holder)
		{
			if (holder.Swiped)
			{
				holder.Swiped = false;
				TouchHelper?.TouchCallback.ClearView(this, holder);
			}
		}

		internal override ViewGroup.LayoutParams CreateLayoutParams(int width, int height) => new LayoutParams(width, height);

		public const int NoPosition = -1;

		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(int width, int height)
				: base(width, height)
			{
			}
		}

		/// <summary>Gives the list its rows; Notify* tell every list showing it what changed.</summary>
		public abstract class Adapter : Java.Lang.Object
		{
			internal readonly List<RecyclerView> Observers = new List<RecyclerView>();

			public abstract int ItemCount { get; }

			public virtual int GetItemViewType(int position) => 0;

			public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

			public abstract void OnBindViewHolder(ViewHolder holder, int position);

			public void NotifyDataSetChanged() => Observers.ForEach(o => o.DataSetChanged());

			public void NotifyItemChanged(int position) => Observers.ForEach(o => o.ItemChanged(position));

			public void NotifyItemRemoved(int position) => Observers.ForEach(o => o.ItemRangeRemoved(position, 1));

			public void NotifyItemRangeRemoved(int positionStart, int itemCount) => Observers.ForEach(o => o.ItemRangeRemoved(positionStart, itemCount));
		}

		/// <summary>A row: its item view and where it is in the list (NoPosition once it has left it).</summary>
		public abstract class ViewHolder : Java.Lang.Object
		{
			protected ViewHolder(View itemView)
			{
				ItemView = itemView;
			}

			public View ItemView { get; }

			public int AdapterPosition => Position;

			public int ItemViewType { get; internal set; }

			internal int Position { get; set; } = NoPosition;

			internal RecyclerView Owner { get; set; }

			internal bool Swiped { get; set; }
		}

		public abstract class LayoutManager : Java.Lang.Object
		{
		}

		public abstract class ItemAnimator : Java.Lang.Object
		{
		}

		/// <summary>Decorations draw nothing here; they are kept in the list.</summary>
		public abstract class ItemDecoration : Java.Lang.Object
		{
			public virtual void OnDraw(Canvas c, RecyclerView parent, State state)
			{
			}
		}

		public class State : Java.Lang.Object
		{
		}

		public abstract class OnScrollListener : Java.Lang.Object
		{
			public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy)
			{
			}
		}
	}

	public class LinearLayoutManager : RecyclerView.LayoutManager
	{
		public const int Horizontal = 0;
		public const int Vertical = 1;

		public LinearLayoutManager(Context context, int orientation, bool reverseLayout)
		{
			Orientation = orientation;
			ReverseLayout = reverseLayout;
		}

		public int Orientation { get; set; }

		public bool ReverseLayout { get; }
	}

	public class GridLayoutManager : LinearLayoutManager
	{
		public GridLayoutManager(Context context, int spanCount)
			: base(context, Vertical, false)
		{
			SpanCount = spanCount;
		}

		public int SpanCount { get; }
	}

	public class SimpleItemAnimator : RecyclerView.ItemAnimator
	{
	}

	public class DefaultItemAnimator : SimpleItemAnimator
	{
	}

	public class DividerItemDecoration : RecyclerView.ItemDecoration
	{
		public DividerItemDecoration(Context context, int orientation)
		{
			Orientation = orientation;
		}

		public int Orientation { get; }
	}

	/// <summary>What the touch helper uses to move a row's views while it is dragged or swiped; nothing moves on screen here.</summary>
	public interface IItemTouchUIUtil
	{
		void OnDraw(Canvas c, RecyclerView recyclerView, View view, float dX, float dY, int actionState, bool isCurrentlyActive);

		void OnDrawOver(Canvas c, RecyclerView recyclerView, View view, float dX, float dY, int actionState, bool isCurrentlyActive);

		void ClearView(View view);

		void OnSelected(View view);
	}

	/// <summary>
	/// Swipes and drags of a list's rows, as its Callback allows them. The phone swipes a row with
	/// Swipe (there are no fingers); the callback then hears what it would on a device:
	/// OnSelectedChanged(row, swipe), OnSelectedChanged(null, idle), OnSwiped(row, direction), and
	/// ClearView(row) once the row is rebound or removed.
	/// </summary>
	public class ItemTouchHelper : RecyclerView.ItemDecoration
	{
		public const int Up = 1;
		public const int Down = 2;
		public const int Left = 4;
		public const int Right = 8;
		public const int Start = 16;
		public const int End = 32;
		public const int ActionStateIdle = 0;
		public const int ActionStateSwipe = 1;
		public const int ActionStateDrag = 2;

		private RecyclerView _recyclerView;

		public ItemTouchHelper(Callback callback)
		{
			TouchCallback = callback;
		}

		internal Callback TouchCallback { get; }

		public void AttachToRecyclerView(RecyclerView recyclerView)
		{
			if (_recyclerView == recyclerView)
			{
				return;
			}
			if (_recyclerView != null)
			{
				_recyclerView.TouchHelper = null;
			}
			_recyclerView = recyclerView;
			if (recyclerView != null)
			{
				recyclerView.AddItemDecoration(this);
				recyclerView.TouchHelper = this;
			}
		}

		/// <summary>
		/// Swipes the row at <paramref name="position"/> to <paramref name="direction"/> (Left or
		/// Right). False if there is no such row or the callback does not allow that swipe. The
		/// callback gets the direction as its flags name it (Start/End for relative flags; the
		/// phone is left-to-right).
		/// </summary>
		internal bool Swipe(int position, int direction)
		{
			_recyclerView.ExecutePendingLayout();
			if (position < 0 || position >= _recyclerView.Rows.Count)
			{
				return false;
			}
			var holder = _recyclerView.Rows[position];
			int swipeFlags = (TouchCallback.GetMovementFlags(_recyclerView, holder) >> (ActionStateSwipe * 8)) & 0xFF;
			int relative = direction == Left ? Start : End;
			int passed = (swipeFlags & direction) != 0 ? direction : (swipeFlags & relative) != 0 ? relative : 0;
			if (passed == 0)
			{
				return false;
			}
			TouchCallback.OnSelectedChanged(holder, ActionStateSwipe);
			TouchCallback.OnSelectedChanged(null, ActionStateIdle);
			holder.Swiped = true;
			TouchCallback.OnSwiped(holder, passed);
			return true;
		}

		public abstract class Callback : Java.Lang.Object
		{
			public static IItemTouchUIUtil DefaultUIUtil { get; } = new UIUtil();

			public abstract int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder);

			public abstract bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target);

			public abstract void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction);

			/// <summary>Directions for each action state, 8 bits each: idle (drag and swipe), swipe, drag.</summary>
			public static int MakeMovementFlags(int dragFlags, int swipeFlags)
			{
				return (swipeFlags | dragFlags) << (ActionStateIdle * 8) | swipeFlags << (ActionStateSwipe * 8) | dragFlags << (ActionStateDrag * 8);
			}

			public virtual void OnSelectedChanged(RecyclerView.ViewHolder viewHolder, int actionState)
			{
				if (viewHolder != null)
				{
					DefaultUIUtil.OnSelected(viewHolder.ItemView);
				}
			}

			public virtual void ClearView(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
			{
				DefaultUIUtil.ClearView(viewHolder.ItemView);
			}

			public virtual void OnChildDraw(Canvas c, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, float dX, float dY, int actionState, bool isCurrentlyActive)
			{
				DefaultUIUtil.OnDraw(c, recyclerView, viewHolder.ItemView, dX, dY, actionState, isCurrentlyActive);
			}

			public virtual void OnChildDrawOver(Canvas c, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, float dX, float dY, int actionState, bool isCurrentlyActive)
			{
				DefaultUIUtil.OnDrawOver(c, recyclerView, viewHolder.ItemView, dX, dY, actionState, isCurrentlyActive);
			}

			private sealed class UIUtil : Java.Lang.Object, IItemTouchUIUtil
			{
				public void OnDraw(Canvas c, RecyclerView recyclerView, View view, float dX, float dY, int actionState, bool isCurrentlyActive)
				{
				}

				public void OnDrawOver(Canvas c, RecyclerView recyclerView, View view, float dX, float dY, int actionState, bool isCurrentlyActive)
				{
				}

				public void ClearView(View view)
				{
				}

				public void OnSelected(View view)
				{
				}
			}
		}

		/// <summary>A callback with fixed drag and swipe directions.</summary>
		public abstract class SimpleCallback : ItemTouchHelper.Callback
		{
			private readonly int _dragDirs;
			private readonly int _swipeDirs;

			/// <summary>Lets a subclass reach the base's static members as Callback.DefaultUIUtil, as the app's callbacks do.</summary>
			public static class Callback
			{
				public static IItemTouchUIUtil DefaultUIUtil => ItemTouchHelper.Callback.DefaultUIUtil;
			}

			protected SimpleCallback(int dragDirs, int swipeDirs)
			{
				_dragDirs = dragDirs;
				_swipeDirs = swipeDirs;
			}

			public override int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
			{
				return MakeMovementFlags(_dragDirs, _swipeDirs);
			}
		}
	}
}

/*
 * Lets the user swipe a registered card row toward the start edge to remove it, with no dragging.
 * On a swipe it asks the fragment to remove the card and, when that reports back, redraws the row
 * whether or not the removal succeeded. The drawing hooks hand only the holder's CardView to the
 * default helper, so that view slides while the delete background behind it does not move.
 */
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.Fragments;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Adapters
{
	public class RegisteredCardItemTouchHelperCallback : ItemTouchHelper.SimpleCallback
	{
		readonly RegisteredCardsListAdapter _adapter;
		readonly View _view;
		readonly RegisteredCardsFragment _registeredCardsFragment;

		public RegisteredCardItemTouchHelperCallback(RegisteredCardsListAdapter adapter, View view, RegisteredCardsFragment registeredCardsFragment) : base(0, ItemTouchHelper.Left)
		{
			_adapter = adapter;
			_view = view;
			_registeredCardsFragment = registeredCardsFragment;
		}

		public override int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
		{
			// Replaces the Left swipe direction passed to the base constructor; Start equals Left
			// in left-to-right layouts and Right in right-to-left ones.
			int swipeFlags = ItemTouchHelper.Start;
			return MakeMovementFlags(0, swipeFlags);
		}

		public override bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target)
		{
			return true;
		}
		
		public override void OnSelectedChanged(RecyclerView.ViewHolder viewHolder, int actionState)
		{
			// viewHolder is null when the selection ends, so nothing is done then.
			if (viewHolder != null)
			{
				var myHolder = (RegisteredCardsViewHolder)viewHolder;
				ItemTouchHelper.Callback.DefaultUIUtil.OnSelected(myHolder.CardView);
			}
		}

		public override void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction)
		{
			// The position is read once here and captured by the removal callback, which refreshes
			// that same row.
			var position = viewHolder.AdapterPosition;
			// GetItem returns null for a position past the end, and then RemoveCard is not called.
			var item = (CreditCardRegistration)_adapter.GetItem(position);

			if (item != null)
			{
				_registeredCardsFragment.RemoveCard(item, isSuccess =>
				{
					if (isSuccess)
					{
						_adapter.OnItemDismiss(position);
						return;
					}

					_adapter.OnItemUndo(position);
				});
			}
		}

		public override void OnChildDrawOver(Canvas c, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, float dX, float dY, int actionState, bool isCurrentlyActive)
		{
			var foregroundView = ((RegisteredCardsViewHolder)viewHolder).CardView;
			ItemTouchHelper.Callback.DefaultUIUtil.OnDrawOver(c, recyclerView, foregroundView, dX, dY, actionState, isCurrentlyActive);
		}

		public override void ClearView(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
		{
			var foregroundView = ((RegisteredCardsViewHolder)viewHolder).CardView;
			ItemTouchHelper.Callback.DefaultUIUtil.ClearView(foregroundView);
		}

		public override void OnChildDraw(Canvas canvas, RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, float dX, float dY, int actionState, bool isCurrentlyActive)
		{
			var foregroundView = ((RegisteredCardsViewHolder)viewHolder).CardView;
			ItemTouchHelper.Callback.DefaultUIUtil.OnDraw(canvas, recyclerView, foregroundView, dX, dY, actionState, isCurrentlyActive);
		}
	}
}

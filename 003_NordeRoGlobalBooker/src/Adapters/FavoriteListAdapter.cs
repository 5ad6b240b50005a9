/*
 * Shows a fixed two-row list for one favourite location: row 0 holds the name and row 1 the
 * address, each as a title and value pair. Every row gets a FavoriteViewHolder wired to OnClick,
 * which passes the tapped position to the callback given at construction. The swipe hooks only ask
 * the list to redraw rows.
 */
using System;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Adapters
{
	public class FavoriteListAdapter : RecyclerView.Adapter, ITouchHelperAdapter
	{
		/// <summary>
		/// Receives the tapped row index, 0 for the name row and 1 for the address row.
		/// </summary>
		private readonly Action<int> _callbackAction;
		private readonly FavoriteLocation _favourite;

		public FavoriteListAdapter(FavoriteLocation favourite, Action<int> callbackAction)
		{
			_callbackAction = callbackAction;
			_favourite = favourite;
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			if (!(holder is FavoriteViewHolder viewHolder))
			{
				return;
			}

			if (position == 0)
			{
				viewHolder.LblTitle.Text = global::Android.App.Application.Context.GetString(Resource.String.name);
				viewHolder.LblValue.Text = _favourite?.Name;
				return;
			}

			viewHolder.LblTitle.Text = global::Android.App.Application.Context.GetString(Resource.String.address);

			// With either line blank, the two lines are joined without a break and trimmed, so "1
			// High St " with a null second line shows "1 High St". With both present, each is
			// trimmed and a newline separates them.
			if (string.IsNullOrWhiteSpace(_favourite?.Address?.AddressLine1) || string.IsNullOrWhiteSpace(_favourite?.Address?.AddressLine2))
			{
				viewHolder.LblValue.Text = $"{_favourite?.Address?.AddressLine1}{_favourite?.Address?.AddressLine2}".Trim();
			}
			else
			{
				viewHolder.LblValue.Text = $"{_favourite?.Address?.AddressLine1?.Trim()}\n{_favourite?.Address?.AddressLine2?.Trim()}";
			}
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.NewEditFavoriteItem, parent, false);
			var holder = new FavoriteViewHolder(itemView, OnClick);
			return holder;
		}

		public override int ItemCount => 2;

		public override int GetItemViewType(int position)
		{
			return position;
		}

		private void OnClick(int position)
		{
			_callbackAction?.Invoke(position);
		}

		public void OnItemDismiss(int position)
		{
			NotifyItemChanged(position);
		}

		public void OnItemUndo(int position)
		{
			NotifyItemChanged(position);
		}

		public void UndoItems()
		{
			NotifyDataSetChanged();
		}
	}
}

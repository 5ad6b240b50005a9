/*
 * Shows saved favourite locations, each with its name and a one-line address, and passes the
 * tapped location to the callback given at construction. It also backs the swipe callback: GetItem
 * hands out the entry, and the dismiss and undo methods only rebind the row.
 */
using System;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.Interfaces;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Adapters
{
    public class FavoritesListAdapter : RecyclerView.Adapter, ITouchHelperAdapter
    {
        readonly List<FavoriteLocation> _favouriteLocations;
        readonly Action<FavoriteLocation> _callbackAction;

        public FavoritesListAdapter(List<FavoriteLocation> favoriteLocations, Action<FavoriteLocation> callbackAction)
        {
            _favouriteLocations = favoriteLocations;

            _callbackAction = callbackAction;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is not FavoritesViewHolder vh)
            {
                return;
            }

            var item = _favouriteLocations.ElementAt(position);

            vh.LblAddressLine1.Text = item?.Name;
            // Newlines become spaces to keep the address on one line, e.g. "1 Main St\nTown" shows
            // as "1 Main St Town".
            vh.LblAddressLine2.Text = item?.Address?.HomeScreenAddress?.Replace('\n', ' ');
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.FavoriteItemLayout, parent, false);
            FavoritesViewHolder viewHolder = new FavoritesViewHolder(itemView, OnClick);

            return viewHolder;
        }

        public override int ItemCount => _favouriteLocations?.Count ?? 0;

        /// <summary>
        /// Every position gets its own view type, so a holder is only reused for the position it
        /// was created for.
        /// </summary>
        public override int GetItemViewType(int position) => position;

        void OnClick(int position)
        {
            var item = _favouriteLocations.ElementAt(position);
            // With a null callback, taps do nothing.
            _callbackAction?.Invoke(item);
        }

        public void OnItemDismiss(int position) => NotifyItemChanged(position);
        public void OnItemUndo(int position) => NotifyItemChanged(position);
        public void UndoItems() => NotifyDataSetChanged();

        public object GetItem(int position) => _favouriteLocations.ElementAt(position);
    }
}

/*
 * Shows the recent locations from the shared GlobalBookerModel booking history under one header
 * row and passes a tapped location to a callback. The list is read from the model when counting,
 * binding and clicking rather than being copied, so position p maps to RecentLocations[p - 1],
 * with position 0 kept for the header.
 */
using System;
using Android.App;
using Android.Views;
using NordeRo.GlobalBooker.Interfaces;
using AndroidX.AppCompat.App;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.Models;
using Object = Java.Lang.Object;
using Resource = NordeRo.GlobalBooker.Resource;

namespace NordeRo.GlobalBooker.Adapters
{
    public class RecentLocationsListAdapter : RecyclerView.Adapter, ITouchHelperAdapter
    {
        /// <summary>
        /// Receives the chosen BookingLocation; when it is null, clicks do nothing.
        /// </summary>
        private System.Action<BookingLocation> _callbackAction;

        public RecentLocationsListAdapter(System.Action<BookingLocation> callbackAction)
        {
            _callbackAction = callbackAction;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (!(holder is RecentLocationViewHolder viewHolder))
                return;

            if (position == 0)
            {
                viewHolder.LblHeader.Text = Application.Context.Resources.GetString(Resource.String.recent_locations);
                return;
            }

            var recentLocation = GlobalBookerModel.Instance.BookingHistory?.RecentLocations[position - 1]?.Address;

            // When either address line is blank, the two are joined into the first line and the
            // second is hidden; for example, a blank first line and "Main St" show just "Main St"
            // on one line.
            if (string.IsNullOrWhiteSpace(recentLocation?.AddressLine1) || string.IsNullOrWhiteSpace(recentLocation?.AddressLine2))
            {
                viewHolder.LblAddressLine1.Text = recentLocation?.AddressLine1 + recentLocation?.AddressLine2;
                viewHolder.LblAddressLine2.Visibility = ViewStates.Gone;
            }
            else
            {
                viewHolder.LblAddressLine2.Visibility = ViewStates.Visible;
                viewHolder.LblAddressLine1.Text = recentLocation?.AddressLine1;
                viewHolder.LblAddressLine2.Text = recentLocation?.AddressLine2;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // View type 0 gets the header layout, and every other type, being a position, gets the
            // address layout.
            View promotionItemView = LayoutInflater.From(parent.Context).Inflate(viewType == 0 ? Resource.Layout.HeaderItemLayout : Resource.Layout.AddressItemLayout, parent, false);

            var viewHolder = new RecentLocationViewHolder(promotionItemView, viewType, OnClick);
            return viewHolder;
        }

        public override int ItemCount
        {
            get
            {
                // No locations gives 0 rows, so the header is hidden too; 3 locations give 4 rows.
                return GlobalBookerModel.Instance.BookingHistory?.RecentLocations?.Count > 0 ? GlobalBookerModel.Instance.BookingHistory.RecentLocations.Count + 1 : 0;
            }
        }

        public override int GetItemViewType(int position)
        {
            return position;
        }

        private void OnClick(int position)
        {
            // Clicks come only from address rows, so position - 1 is the location index.
            var bookingLocation = GlobalBookerModel.Instance.BookingHistory?.RecentLocations[position - 1];

            _callbackAction?.Invoke(bookingLocation);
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

/*
 * Holds the views for one entry of the bookings list, which is either a section header or a
 * booking row. The adapter decides which by passing a position that the constructor compares
 * against the three header positions.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.CustomControl;

namespace NordeRo.GlobalBooker.Adapters
{
    public class BookingViewHolder : RecyclerView.ViewHolder
    {
        public CircleView BkStatusView { get; }
        public TextView LblBookingTitle { get; }
        public TextView LblPickupAddress { get; }
        public TextView LblStatus { get; }

        public TextView LblHeader { get; }

        public bool IsHeader { get; set; }
        public LinearLayout HeaderView { get; set; }

        /// <summary>
        /// viewType is compared directly with the header indices, so the caller must pass the
        /// item's position, not an encoded view type. A header looks up only the header views and
        /// leaves the booking views null; a booking row does the reverse.
        /// </summary>
        public BookingViewHolder(View itemView, int viewType, Action<int> listener, int currentBookingsHeaderIndex, int futureBookingsHeaderIndex, int pastBookingsHeaderIndex) : base(itemView)
        {
            if (viewType == currentBookingsHeaderIndex || viewType == futureBookingsHeaderIndex || viewType == pastBookingsHeaderIndex)
            {
                HeaderView = itemView.FindViewById<LinearLayout>(Resource.Id.llHeader);
                LblHeader = itemView.FindViewById<TextView>(Resource.Id.lblHeader);
                IsHeader = true;
                return;
            }

            IsHeader = false;

            BkStatusView = itemView.FindViewById<CircleView>(Resource.Id.circleView);
            LblBookingTitle = itemView.FindViewById<TextView>(Resource.Id.txtBookingTitle);
            LblPickupAddress = itemView.FindViewById<TextView>(Resource.Id.txtPickUpAddress);
            LblStatus = itemView.FindViewById<TextView>(Resource.Id.txtStatus);

            // AdapterPosition is read when the click happens, so the listener gets the row's
            // current position. Header holders return early and never get a click handler.
            itemView.Click += (s, e) => listener(AdapterPosition);
        }
    }
}

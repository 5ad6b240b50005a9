/*
 * Looks up only the child views that one booking row's layout contains for its item type, and
 * leaves every other view property null. The adapter's bind switch must therefore touch only the
 * views set here. It also decides which rows are tappable, and a tap reports the adapter position
 * read at tap time.
 */
using System;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Console = System.Diagnostics.Debug;

namespace NordeRo.GlobalBooker.Adapters
{
    public class BookingsDetailViewHolder : RecyclerView.ViewHolder
    {
        public Android.Widget.FrameLayout HideDetails { get; }
        public Android.Widget.TextView LblEta { get; }
        public Android.Widget.ImageView ImgTrackerCount { get; set; }
        public Android.Widget.TextView LblTitle { get; }
        public Android.Widget.TextView LblDetail { get; }

        public Android.Widget.TextView LblPickupTime { get; }

        public BookingsDetailViewHolder(View itemView, Models.BookingItemType bookingItemType, Action<int> listener) : base(itemView)
        {
            switch (bookingItemType)
            {
                // For the Details row only the hide-details frame is tappable, not the whole row.
                case Models.BookingItemType.Details:
                    HideDetails = itemView.FindViewById<Android.Widget.FrameLayout>(Resource.Id.hideDetailsView);
                    HideDetails.Click += (sender, args) => listener(AdapterPosition);
                    break;
                // Eta and PickupTime rows get no click listener, so tapping them never reaches the
                // adapter callback.
                case Models.BookingItemType.Eta:
                    LblEta = itemView.FindViewById<Android.Widget.TextView>(Resource.Id.lblEta);
                    break;
                case Models.BookingItemType.PickupTime:
                    LblPickupTime = itemView.FindViewById<Android.Widget.TextView>(Resource.Id.lblPickupTime);
                    break;
                // SplitPayment, TrackMyTaxi, Remarks and Tip rows react to a tap anywhere on the
                // row.
                case Models.BookingItemType.SplitPayment:
                    LblTitle = itemView.FindViewById<Android.Widget.TextView>(Resource.Id.txtTitle);
                    LblDetail = itemView.FindViewById<Android.Widget.TextView>(Resource.Id.txtValue);
                    itemView.Click += (sender, args) => listener(AdapterPosition);
                    break;
                // The tracker row has no value label; its detail is the badge image the adapter
                // draws into ImgTrackerCount.
                case Models.BookingItemType.TrackMyTaxi:
                    LblTitle = itemView.FindViewById<Android.Widget.TextView>(Resource.Id.txtTitle);
                    ImgTrackerCount = itemView.FindViewById<Android.Widget.ImageView>(Resource.Id.imgTrackerCount);
                    itemView.Click += (sender, args) => listener(AdapterPosition);
                    break;
                case Models.BookingItemType.Remarks:
                    LblTitle = itemView.FindViewById<Android.Widget.TextView>(Resource.Id.txtTitle);
                    LblDetail = itemView.FindViewById<Android.Widget.TextView>(Resource.Id.txtValue);
                    itemView.Click += (sender, args) => listener(AdapterPosition);
                    break;
                case Models.BookingItemType.Tip:
                    LblTitle = itemView.FindViewById<Android.Widget.TextView>(Resource.Id.txtTitle);
                    LblDetail = itemView.FindViewById<Android.Widget.TextView>(Resource.Id.txtValue);
                    itemView.Click += (sender, args) => listener(AdapterPosition);
                    break;

                // Remaining types, such as BookingNumber, PaymentType or CarType, get the title
                // and value labels but no click listener, so they are display-only.
                default:
                    LblTitle = itemView.FindViewById<Android.Widget.TextView>(Resource.Id.txtTitle);
                    LblDetail = itemView.FindViewById<Android.Widget.TextView>(Resource.Id.txtValue);
                    break;
            }
        }
    }
}

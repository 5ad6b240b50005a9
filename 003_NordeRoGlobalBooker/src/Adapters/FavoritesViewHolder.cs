/*
 * Looks up one favourite row's views: a delete background layer, the foreground FavoriteView that
 * the swipe callback moves over it, and the two address labels. A row tap reports the position,
 * read at tap time, to the listener.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace NordeRo.GlobalBooker.Adapters
{
    public class FavoritesViewHolder : RecyclerView.ViewHolder
    {
        public RelativeLayout DeleteBackGround { get; }

        public RelativeLayout FavoriteView { get; set; }

        public TextView LblAddressLine1 { get; }
        public TextView LblAddressLine2 { get; }

        public FavoritesViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            DeleteBackGround = itemView.FindViewById<RelativeLayout>(Resource.Id.rlDeleteBackground);
            FavoriteView = itemView.FindViewById<RelativeLayout>(Resource.Id.rlFavouriteView);

            LblAddressLine1 = itemView.FindViewById<TextView>(Resource.Id.lblAddressLine1);
            LblAddressLine2 = itemView.FindViewById<TextView>(Resource.Id.lblAddressLine2);

            itemView.Click += (s, e) => listener(AdapterPosition);
        }
    }
}

/*
 * Holds the views of one recent-locations row. View type 0 is the header, which gets only a label
 * and no click handler. Every other type is an address row with two lines that reports its
 * AdapterPosition to the listener on click.
 */
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using System;

namespace NordeRo.GlobalBooker.Adapters
{
    public class RecentLocationViewHolder : RecyclerView.ViewHolder
    {
        public TextView LblHeader { get; }
        public TextView LblAddressLine1 { get; }
        public TextView LblAddressLine2 { get; }

        public RecentLocationViewHolder(View itemView, int viewType, Action<int> listener) : base(itemView)
        {
            if (viewType == 0)
            {
                LblHeader = itemView.FindViewById<TextView>(Resource.Id.lblHeader);
            }
            else
            {
                LblAddressLine1 = itemView.FindViewById<TextView>(Resource.Id.lblAddressLine1);
                LblAddressLine2 = itemView.FindViewById<TextView>(Resource.Id.lblAddressLine2);

                itemView.Click += (s, e) => listener(AdapterPosition);
            }
        }
    }
}

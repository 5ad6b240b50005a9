/*
 * Caches the two address labels of an inflated row and reports a tap as the adapter position read
 * at tap time, which the adapter maps back to its entry.
 */
using System;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace NordeRo.GlobalBooker.Adapters
{
    public class AddressViewHolder : RecyclerView.ViewHolder
    {
        public Android.Widget.TextView LblAddressLine1 { get; }
        public Android.Widget.TextView LblAddressLine2 { get; }

        public AddressViewHolder(View itemView, Action<int> listener) : base(itemView)
        {
            LblAddressLine1 = itemView.FindViewById<Android.Widget.TextView>(Resource.Id.lblAddressLine1);
            LblAddressLine2 = itemView.FindViewById<Android.Widget.TextView>(Resource.Id.lblAddressLine2);
            itemView.Click += (s, e) => listener(AdapterPosition);
        }
    }
}

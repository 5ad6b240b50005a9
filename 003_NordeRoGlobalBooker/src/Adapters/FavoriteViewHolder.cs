/*
 * Holds the title and value text views of one favourite row, and reports a tap anywhere on the row
 * as its current adapter position through the listener.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace NordeRo.GlobalBooker.Adapters
{
	public class FavoriteViewHolder : RecyclerView.ViewHolder
	{
		public TextView LblTitle { get; }
		public TextView LblValue { get; }

		public FavoriteViewHolder(View itemView, Action<int> listener) : base(itemView)
		{
			LblTitle = itemView.FindViewById<TextView>(Resource.Id.txtTitle);
			LblValue = itemView.FindViewById<TextView>(Resource.Id.txtValue);

			itemView.Click += (s, e) => listener(AdapterPosition);
		}
	}
}

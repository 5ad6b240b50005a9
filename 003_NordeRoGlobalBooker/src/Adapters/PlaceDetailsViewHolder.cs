/*
 * Finds the views of one place-detail row by data type. Boolean rows get the checkbox and leave
 * LblDetails null, and other rows get the detail label and leave ChkValue null. Every row reports
 * taps as its adapter position.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Adapters
{
	public class PlaceDetailsViewHolder : RecyclerView.ViewHolder
	{
		public TextView LblTitle { get; }
		public TextView LblDetails { get; }
		public CheckBox ChkValue { get; }

		public PlaceDetailsViewHolder(View itemView, PlaceTagDataType dataType, Action<int> listener) : base(itemView)
		{
			if (dataType == PlaceTagDataType.Boolean)
			{
				LblTitle = itemView.FindViewById<TextView>(Resource.Id.lblTitle);
				ChkValue = itemView.FindViewById<CheckBox>(Resource.Id.chkValue);
			}
			else
			{
				LblTitle = itemView.FindViewById<TextView>(Resource.Id.lblTitle);
				LblDetails = itemView.FindViewById<TextView>(Resource.Id.lblDetails);
			}
			
			itemView.Click += (s, e) => listener(AdapterPosition);
		}
	}
}

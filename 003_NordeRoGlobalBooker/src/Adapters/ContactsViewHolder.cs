/*
 * Finds the title, subtitle and tick box of one contact row, and ticks the box when it is created
 * if the contact is already selected. A row tap passes the position, read at tap time, and the box
 * to the listener, which toggles it.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Adapters
{
    public class ContactsViewHolder : RecyclerView.ViewHolder
    {
        public TextView LblTitle { get; }
        public TextView LblSubTitle { get; }

        public CheckBox ChkRemark { get; }

        public ContactsViewHolder(View itemView, Contact item, Action<int, CheckBox> listener) : base(itemView)
        {
            LblTitle = itemView.FindViewById<TextView>(Resource.Id.lblTitle);
            LblSubTitle = itemView.FindViewById<TextView>(Resource.Id.lblSubTitle);
            ChkRemark = itemView.FindViewById<CheckBox>(Resource.Id.chkRemark);

            if (item.IsSelected)
            {
                ChkRemark.Checked = true;
            }

            itemView.Click += (s, e) => listener(AdapterPosition, ChkRemark);
        }
    }
}

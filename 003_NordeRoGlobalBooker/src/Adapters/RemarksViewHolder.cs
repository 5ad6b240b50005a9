/*
 * Holds the views of one remark row and chooses which child views to look up from the item it is
 * given. A null item means a header row, a blank Identifier means the free-form editor with its
 * checkbox, and any other item is a standard remark whose clicks are forwarded to the listener.
 */
using System;
using Android.Views;
using Android.Widget;
using NordeRo.GlobalBooker.Models;
using AndroidX.RecyclerView.Widget;

namespace NordeRo.GlobalBooker.Adapters
{
    public class RemarksViewHolder : RecyclerView.ViewHolder
    {
        public EditText LblFreeFormRemark { get; }
        public CheckBox ChkRemark { get; }
        public TextView LblHeader { get; }
        public TextView LblRemark { get; }

        public RemarksViewHolder(View itemView, NameIdentifierPair item, Action<int> listener) : base(itemView)
        {
            if (item == null)
            {
                // only header available to bind
                LblHeader = itemView.FindViewById<TextView>(Resource.Id.lblHeader);
                return;
            }

            // The free-form row gets no click handler, so changes there come only from text edits.
            if (string.IsNullOrWhiteSpace(item.Identifier))
            {
                LblFreeFormRemark = itemView.FindViewById<EditText>(Resource.Id.txtFreeFormRemarks);
                ChkRemark = itemView.FindViewById<CheckBox>(Resource.Id.chkRemark);
                return;
            }

            LblRemark = itemView.FindViewById<TextView>(Resource.Id.lblRemark);
            ChkRemark = itemView.FindViewById<CheckBox>(Resource.Id.chkRemark);
            // Reports AdapterPosition at the time of the click, which the adapter maps back to a
            // list entry.
            itemView.Click += (s, e) =>
            {
                listener(AdapterPosition);
            };
        }
    }
}

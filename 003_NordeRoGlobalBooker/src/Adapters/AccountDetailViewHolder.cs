/*
 * Holds the title and value labels of one account row, gives the value label a required-style hint
 * that shows while it is empty, and reports a tap on the row as the row's position.
 */
using System;
using Android.App;
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Console = System.Diagnostics.Debug;

namespace NordeRo.GlobalBooker.Adapters
{
    public class AccountDetailViewHolder : RecyclerView.ViewHolder
    { 
        public Android.Widget.TextView LblTitle { get; }
        public Android.Widget.TextView LblDetail { get; }

        public AccountDetailViewHolder(View itemView, Models.AccountItemType itemType, Action<int> listener) : base(itemView)
        {
            LblTitle = itemView.FindViewById<Android.Widget.TextView>(Resource.Id.txtTitle);
            LblDetail = itemView.FindViewById<Android.Widget.TextView>(Resource.Id.txtValue);
            LblDetail.Hint = Application.Context.Resources.GetString(Resource.String.required);
            // The hint colour is read from a string resource and parsed, so that string must be a
            // colour Color.ParseColor accepts, such as "#FF0000".
            LblDetail.SetHintTextColor(Color.ParseColor(Application.Context.Resources.GetString(Resource.String.requiredTextColor)));

            // AdapterPosition is read when the tap happens, not when the holder is built.
            ItemView.Click += (sender, args) => listener(AdapterPosition);
        }

    }
}

/*
 * Builds one of three row shapes from the item passed in. No item gives a header with only
 * LblHeader. A blank Identifier gives the free-form editor and tick box. Any other item gives a
 * label, a tick box and a row click that reports the position read at tap time. Properties a shape
 * does not use stay null, so the adapter must touch only those matching the row kind.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Adapters
{
    public class CostCentresViewHolder : RecyclerView.ViewHolder
    {
        public EditText LblFreeFormCostCentre { get; }
        public CheckBox ChkCostCentre { get; }

        public TextView LblHeader { get; }

        public TextView LblCostCentre { get; }

        public CostCentresViewHolder(View itemView, NameIdentifierPair item, Action<int> listener) : base(itemView)
        {
            if (item == null)
            {
                LblHeader = itemView.FindViewById<TextView>(Resource.Id.lblHeader);

                return;
            }

            if (string.IsNullOrWhiteSpace(item.Identifier))
            {
                LblFreeFormCostCentre = itemView.FindViewById<EditText>(Resource.Id.txtFreeFormCostCentre);
                ChkCostCentre = itemView.FindViewById<CheckBox>(Resource.Id.chkCostCentre);
            }
            else
            {
                LblCostCentre = itemView.FindViewById<TextView>(Resource.Id.lblCostCentre);
                ChkCostCentre = itemView.FindViewById<CheckBox>(Resource.Id.chkCostCentre);

                itemView.Click += (s, e) => listener(AdapterPosition);
            }

        }
    }
}

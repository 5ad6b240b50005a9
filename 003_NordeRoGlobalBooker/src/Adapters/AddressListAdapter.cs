/*
 * Shows a mixed list of saved Address objects and dynamic ExpandoObject place results in one
 * RecyclerView with two-line rows. Binding and clicking both branch on the runtime type of the
 * entry. A saved address is passed back whole, a place result only by its placeID, and an entry of
 * any other type gets neither text nor a callback. The swipe hooks only redraw rows.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Models;
using Console = System.Diagnostics.Debug;

namespace NordeRo.GlobalBooker.Adapters
{
    public class AddressListAdapter : RecyclerView.Adapter, ITouchHelperAdapter
    {
        /// <summary>
        /// Entries are Address or ExpandoObject. An expando entry must carry addressLine1,
        /// addressLine2 and placeID members, because reading a missing member of an ExpandoObject
        /// through dynamic throws at run time.
        /// </summary>
        private readonly List<object> _addresses;
        private readonly Action<Address, string> _callbackAction;
        public AddressListAdapter(List<object> addresses, Action<Address, string> callbackAction)
        {
            _addresses = addresses;
            _callbackAction = callbackAction;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (!(holder is AddressViewHolder addressViewHolder))
            {
                return;
            }

            var address = _addresses[position];
            if (address is Address addr)
            {
                addressViewHolder.LblAddressLine1.Text = addr?.AddressLine1?.Trim();
                addressViewHolder.LblAddressLine2.Text = addr?.AddressLine2?.Trim();
                return;
            }

            if (!(address is ExpandoObject exp))
            {
                return;
            }

            dynamic city = exp;
            addressViewHolder.LblAddressLine1.Text = city?.addressLine1?.Trim();
            addressViewHolder.LblAddressLine2.Text = city?.addressLine2?.Trim();
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context)
                                         ?.Inflate(Resource.Layout.AddressItemLayout, parent, false);
            var viewHolder = new AddressViewHolder(itemView, OnClick);
            return viewHolder;
        }

        public override int ItemCount => _addresses.Count;

        /// <summary>
        /// Giving each position its own view type means no holder is reused for another position.
        /// </summary>
        public override int GetItemViewType(int position) => position;

        private void OnClick(int position)
        {
            var address = _addresses[position];
            if (address is Address addr)
            {
                // The callback gets either the address with a null id, or a null address with the
                // place id below, so the receiver can tell the two kinds apart by which argument
                // is null.
                _callbackAction?.Invoke(addr, null);
                return;
            }

            if (!(address is ExpandoObject exp))
            {
                return;
            }

            dynamic city = exp;
            _callbackAction?.Invoke(null, city?.placeID);
        }

        public void OnItemDismiss(int position)
        {
            NotifyItemChanged(position);
        }

        public void OnItemUndo(int position)
        {
            NotifyItemChanged(position);
        }

        public void UndoItems()
        {
            NotifyDataSetChanged();
        }
    }
}

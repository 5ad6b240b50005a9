/*
 * Feeds a fixed list of account fields into a RecyclerView. Each position gets its own view type,
 * so OnCreateViewHolder can look the field up again from that type and build an
 * AccountDetailViewHolder. OnBindViewHolder then fills the holder with text from the account
 * fragment, plus a title and input type chosen per field. Taps come back from the holder as a
 * position, are mapped to the field and passed to the callback action. The swipe hooks leave the
 * list untouched and only redraw rows.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Text;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Adapters
{
    public class AccountDetailsListAdapter : RecyclerView.Adapter, ITouchHelperAdapter
    {
        private readonly List<AccountItemType> _accountItems;
        /// <summary>
        /// Called on every bind, so the detail text reflects the fragment's state at bind time
        /// rather than when the adapter was built.
        /// </summary>
        private readonly Func<Fragments.AccountFragment> _callbackFunc;
        private readonly Action<AccountItemType> _callbackAction;

        public AccountDetailsListAdapter(List<AccountItemType> accountItems, Func<Fragments.AccountFragment> callbackFunc, Action<AccountItemType> callbackAction)
        {
            _accountItems = accountItems;
            _callbackFunc = callbackFunc;
            _callbackAction = callbackAction;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // OnCreateViewHolder here only builds AccountDetailViewHolder instances, so this guard
            // only skips holders from elsewhere.
            if (!(holder is AccountDetailViewHolder accountItemViewHolder))
            {
                return;
            }

            
            var accountItem = _accountItems[position];
            var accountFrag = _callbackFunc();
            accountItemViewHolder.LblDetail.Text = accountFrag.ItemDescription(accountItem);
            switch (accountItem)
            {
                case AccountItemType.AccountNumber:
                    accountItemViewHolder.LblDetail.InputType = InputTypes.ClassText;
                    accountItemViewHolder.LblTitle.Text = Application.Context.Resources.GetString(Resource.String.account_num);
                    break;
                case AccountItemType.AccountPin:
                    // PIN rows use the numeric password variation so the value is masked, and are
                    // drawn bold. Since each position has its own view type, this holder is never
                    // rebound to a plain row that would inherit the bold face.
                    accountItemViewHolder.LblDetail.InputType = InputTypes.ClassNumber | InputTypes.NumberVariationPassword;
                    accountItemViewHolder.LblDetail.SetTypeface(null, TypefaceStyle.Bold);
                    accountItemViewHolder.LblTitle.Text = Application.Context.Resources.GetString(Resource.String.pin);
                    break;
                case AccountItemType.UserNumber:
                    accountItemViewHolder.LblDetail.InputType = InputTypes.ClassNumber;
                    accountItemViewHolder.LblTitle.Text = Application.Context.Resources.GetString(Resource.String.user_num);
                    break;
                case AccountItemType.UserPin:
                    accountItemViewHolder.LblDetail.InputType = InputTypes.ClassNumber | InputTypes.NumberVariationPassword;
                    accountItemViewHolder.LblDetail.SetTypeface(null, TypefaceStyle.Bold);
                    accountItemViewHolder.LblTitle.Text = Application.Context.Resources.GetString(Resource.String.user_pin);
                    break;
                case AccountItemType.CostCentre:
                    accountItemViewHolder.LblDetail.InputType = InputTypes.ClassText;
                    accountItemViewHolder.LblTitle.Text = Application.Context.Resources.GetString(Resource.String.cost_centre);
                    break;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // viewType is the position (see GetItemViewType), so with items [AccountNumber,
            // AccountPin, UserNumber] a viewType of 2 resolves to UserNumber.
            var accountItemType = _accountItems[viewType];

            var itemView = LayoutInflater.From(parent.Context)
                                         ?.Inflate(Resource.Layout.AccountsItemLayout, parent, false);
            var viewHolder = new AccountDetailViewHolder(itemView, accountItemType, OnClick);
            return viewHolder;
        }

        public override int ItemCount => _accountItems.Count;

        public override int GetItemViewType(int position) => position;

        private void OnClick(int position)
        {
            var accountItem = _accountItems[position];
            _callbackAction?.Invoke(accountItem);
        }

        /// <summary>
        /// Swiping does not remove the field; the row is just rebound so it springs back with its
        /// current text.
        /// </summary>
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

/*
 * Lists registered payment cards, binding each row through the holder's Update method and raising
 * CardSelected with the tapped card. GetItem gives the swipe callback a lookup by position that
 * returns null past the end. The touch-helper hooks only ask the list to redraw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Adapters
{
	public class RegisteredCardsListAdapter : RecyclerView.Adapter, ITouchHelperAdapter
	{
		private readonly List<CreditCardRegistration> _cards;

		public event EventHandler<CreditCardRegistration> CardSelected;

		public RegisteredCardsListAdapter(List<CreditCardRegistration> cards)
		{
			_cards = cards;
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			if (!(holder is RegisteredCardsViewHolder viewHolder))
			{
				return;
			}

			CreditCardRegistration card = _cards[position];
			viewHolder.Update(card);
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.CardSummeryItemLayout, parent, false);
			var holder = new RegisteredCardsViewHolder(itemView, OnClick);
			return holder;
		}

		public override int ItemCount => _cards.Count;

		/// <summary>
		/// One view type per position, so a holder is only reused for the same row.
		/// </summary>
		public override int GetItemViewType(int position)
		{
			return position;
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

		public object GetItem(int position)
		{
			// Returns null once the position reaches the count: with three cards, position 2
			// returns the last card and position 3 returns null.
			return !(_cards?.Count >= position + 1) ? null : _cards?.ElementAt(position);
		}

		private void OnClick(int position)
		{
			CreditCardRegistration card = _cards[position];
			CardSelected?.Invoke(this, card);
		}
	}
}

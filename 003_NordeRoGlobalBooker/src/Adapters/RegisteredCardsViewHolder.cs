/*
 * Holds the views of one registered card row and restyles them for each card. The constructor
 * finds the views, draws the delete icon once, and reports taps as the adapter position. Update
 * then sets colours, background, icon and text from a CreditCardRegistration. CardView is the
 * foreground that the swipe callback moves over DeleteBackGround.
 */
using System;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.CustomControl;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Adapters
{
	public class RegisteredCardsViewHolder : RecyclerView.ViewHolder
	{
		public RelativeLayout DeleteBackGround { get; }
		public RelativeLayout CardView { get; set; }
		public ImageView ImageCard { get; set; }
		public TextView LblCardName { get; }
		public TextView LblCardMaskedNumber { get; }
		public TextView LblCardExpiryDate { get; }

		public RegisteredCardsViewHolder(View itemView, Action<int> listener) : base(itemView)
		{
			DeleteBackGround = itemView.FindViewById<RelativeLayout>(Resource.Id.rlDeleteBackground);
			ImageView imgDelete = itemView.FindViewById<ImageView>(Resource.Id.delete_icon);
			// The icon is built as a 30 by 30 bitmap tinted with the delete foreground colour from
			// resources.
			Bitmap bmp = AppStyle.ImageOfDeleteIcon(new RectF(0, 0, 30, 30), ContextCompat.GetColor(global::Android.App.Application.Context, Resource.Color.deleteItemForegroundColor));
			imgDelete.SetImageBitmap(bmp);

			CardView = itemView.FindViewById<RelativeLayout>(Resource.Id.rlCardView);
			ImageCard = itemView.FindViewById<ImageView>(Resource.Id.imageCard);

			LblCardName = itemView.FindViewById<TextView>(Resource.Id.lblCardName);
			LblCardMaskedNumber = itemView.FindViewById<TextView>(Resource.Id.lblCardNumber);
			LblCardExpiryDate = itemView.FindViewById<TextView>(Resource.Id.lblExpiry);

			itemView.Click += (s, e) => listener(AdapterPosition);
		}

		public void Update(CreditCardRegistration card)
		{
			// Both branches set the background, the card icon and all three text colours, and they
			// differ only in which resource ids they read. Rebinding a card whose IsDefault
			// changed therefore leaves none of the previous style behind.
			if (card.IsDefault)
			{
				CardView.Background = ContextCompat.GetDrawable(global::Android.App.Application.Context, Resource.Drawable.registeredCardBackgroundDefault);
				ImageCard.SetImageBitmap(AppStyle.ImageOfPaymentTypeCredit(new RectF(0, 0, 40, 40), ContextCompat.GetColor(global::Android.App.Application.Context, Resource.Color.registeredCardColorNormal)));
				// Text colours are stored as string resources and parsed with Color.ParseColor,
				// which throws if the string is not a colour format it recognises.
				LblCardName.SetTextColor(Color.ParseColor(global::Android.App.Application.Context.Resources.GetString(Resource.String.registeredCardColorNormal)));
				LblCardMaskedNumber.SetTextColor(Color.ParseColor(global::Android.App.Application.Context.Resources.GetString(Resource.String.registeredCardColorNormal)));
				LblCardExpiryDate.SetTextColor(Color.ParseColor(global::Android.App.Application.Context.Resources.GetString(Resource.String.registeredCardColorNormal)));
			}
			else
			{
				CardView.Background = ContextCompat.GetDrawable(global::Android.App.Application.Context, Resource.Drawable.registeredCardBackgroundNormal);
				ImageCard.SetImageBitmap(AppStyle.ImageOfPaymentTypeCredit(new RectF(0, 0, 40, 40), ContextCompat.GetColor(global::Android.App.Application.Context, Resource.Color.registeredCardColorDefault)));
				LblCardName.SetTextColor(Color.ParseColor(global::Android.App.Application.Context.Resources.GetString(Resource.String.registeredCardColorDefault)));
				LblCardMaskedNumber.SetTextColor(Color.ParseColor(global::Android.App.Application.Context.Resources.GetString(Resource.String.registeredCardColorDefault)));
				LblCardExpiryDate.SetTextColor(Color.ParseColor(global::Android.App.Application.Context.Resources.GetString(Resource.String.registeredCardColorDefault)));
			}

			LblCardName.Text = card.CardName;
			// A blank masked number falls back to four groups of asterisks.
			LblCardMaskedNumber.Text = string.IsNullOrWhiteSpace(card.DecryptedMaskedCardNumber)
				? "**** **** **** ****"
				: card.DecryptedMaskedCardNumber;

			// If either part is blank, both are shown as asterisks, so a month with no year yields
			// "**" twice in the card_exp format.
			if (string.IsNullOrWhiteSpace(card.DecryptedExpiryMonth) || string.IsNullOrWhiteSpace(card.DecryptedExpiryYear))
			{
				LblCardExpiryDate.Text = string.Format(global::Android.App.Application.Context.Resources.GetString(Resource.String.card_exp), "**", "**");
			}
			else
			{
				LblCardExpiryDate.Text = string.Format(global::Android.App.Application.Context.Resources.GetString(Resource.String.card_exp), card.DecryptedExpiryMonth, card.DecryptedExpiryYear);
			}
		}
	}
}

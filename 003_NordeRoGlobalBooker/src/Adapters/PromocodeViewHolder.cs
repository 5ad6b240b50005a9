/*
 * Holds the child views of one promotion-list row and wires its taps back to the adapter. The
 * constructor classifies the row by its view type, which the adapter sets equal to the position,
 * using its own copy of the adapter's section indices. It then looks up only the views that the
 * row's layout has, so properties for other row kinds stay null. Header rows get no click handler,
 * so only the free-form, credit status and promotion rows report clicks.
 */
using System;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.CustomControl;

namespace NordeRo.GlobalBooker.Adapters
{
    public class PromocodeViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// These defaults match the adapter's layout with credit status shown, and the constructor
        /// shifts them when it is off; both classes must stay in step.
        /// </summary>
        private int _freeformPromotionIndex;
        private int _creditStatusHeaderIndex = 1;
        private int _creditStatusIndex = 2;
        private int _currentPromotionsHeaderIndex = 3;

        public EditText LblFreeFormPromocode { get; }
        public CheckBox ChkPromoCode { get; }

        public TextView LblHeader { get; }

        public InfoView InfoView { get; }

        public TextView LblTitle { get; }
        public TextView LblSubTitle { get; }
        public TextView LblOnly { get; }

        public PromocodeViewHolder(View itemView, int viewType, Action<int> listener, int customerPromotionsHeaderIndex, bool paybackCreditStatusEnabled) : base(itemView)
        {
            // Without credit status the credit rows vanish and the current header moves to 1, as
            // in the adapter.
            if (!paybackCreditStatusEnabled)
            {
                _creditStatusHeaderIndex = -1;
                _creditStatusIndex = -1;
                _currentPromotionsHeaderIndex = 1;
            }
            var _customerPromotionsHeaderIndex = customerPromotionsHeaderIndex;
            if (viewType == _freeformPromotionIndex)
            {
                LblFreeFormPromocode = itemView.FindViewById<EditText>(Resource.Id.txtFreeFormPromocode);
                ChkPromoCode = itemView.FindViewById<CheckBox>(Resource.Id.chkPromoCode);

                // Lifting the finger on the text field performs a click on the row, so tapping the
                // field also selects the free-form entry; Handled stays false so the field still
                // gets the touch for focus and cursor placement.
                LblFreeFormPromocode.Touch += (sender, args) =>
                {
                    if (args.Event.Action == MotionEventActions.Up)
                    {
                        itemView.PerformClick();
                    }
                    args.Handled = false;
                };

                // AdapterPosition is read when the click happens, so the holder's position at that
                // moment is reported.
                itemView.Click += (s, e) => listener(AdapterPosition);
            }
            else if (viewType == _creditStatusHeaderIndex)
            {
                LblHeader = itemView.FindViewById<TextView>(Resource.Id.lblHeader);
            }
            else if (viewType == _creditStatusIndex)
            {
                InfoView = itemView.FindViewById<InfoView>(Resource.Id.infoIcon);
                
                itemView.Click += (s, e) => listener(AdapterPosition);
            }
            else if (viewType == _currentPromotionsHeaderIndex)
            {
                LblHeader = itemView.FindViewById<TextView>(Resource.Id.lblHeader);
            }
            else if (viewType > _currentPromotionsHeaderIndex && viewType < _customerPromotionsHeaderIndex)
            {
                LblTitle = itemView.FindViewById<TextView>(Resource.Id.lblTitle);
                LblSubTitle = itemView.FindViewById<TextView>(Resource.Id.lblSubTitle);
                LblOnly = itemView.FindViewById<TextView>(Resource.Id.lblOnly);
                ChkPromoCode = itemView.FindViewById<CheckBox>(Resource.Id.chkPromoCode);
                
                itemView.Click += (s, e) => listener(AdapterPosition);
            }
            else if (viewType == _customerPromotionsHeaderIndex)
            {
                LblHeader = itemView.FindViewById<TextView>(Resource.Id.lblHeader);
            }
            else
            {
                LblTitle = itemView.FindViewById<TextView>(Resource.Id.lblTitle);
                LblSubTitle = itemView.FindViewById<TextView>(Resource.Id.lblSubTitle);
                LblOnly = itemView.FindViewById<TextView>(Resource.Id.lblOnly);
                ChkPromoCode = itemView.FindViewById<CheckBox>(Resource.Id.chkPromoCode);

                itemView.Click += (s, e) => listener(AdapterPosition);
            }
        }
    }
}

/*
 * Holds the views of one split-payment list row. From the view type and the index values passed by
 * the adapter, it decides which of three row kinds it is: a section header, an editable manual
 * contact row, or a contact row with fare and status. User input goes back through two callbacks:
 * text edits report the view type and the new text, and status taps report the adapter position.
 */
using System;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using Android.Text;

namespace NordeRo.GlobalBooker.Adapters
{
    public class SplitPaymentViewHolder : RecyclerView.ViewHolder
    {

        public TextView LblContact { get; }
        public EditText LblManualContact { get; }

        public TextView LblFare { get; }
        public TextView LblHeader { get; }

        public bool IsHeader { get; set; }

        public LinearLayout HeaderView { get; set; }

        public LinearLayout StatusView { get; set; }

        public SplitPaymentViewHolder(View itemView, int viewType, int sentInvitationsHeaderIndex, int newInvitationsHeaderIndex,
            int manualInvitationIndex, Action<int, string> listener, Action<int> onClickListener) : base(itemView)
        {
            // The header check runs first, so a view type equal to either header index is a header
            // even if it also meets the manual condition.
            if (viewType == sentInvitationsHeaderIndex || viewType == newInvitationsHeaderIndex)
            {
                HeaderView = itemView.FindViewById<LinearLayout>(Resource.Id.llHeader);
                LblHeader = itemView.FindViewById<TextView>(Resource.Id.lblHeader);
                IsHeader = true;
            }
            else if (manualInvitationIndex > 0 && viewType >= manualInvitationIndex)
            {
                IsHeader = false;
                LblManualContact = itemView.FindViewById<EditText>(Resource.Id.txtManualSplitPaymentContact);
                LblManualContact.TextChanged += delegate (object sender, Android.Text.TextChangedEventArgs args)
                {
                    // Every text change reports the row's view type along with the current text,
                    // which may be null.
                    listener?.Invoke(viewType, args.Text?.ToString());
                };
            }
            else
            {
                IsHeader = false;
                LblContact = itemView.FindViewById<TextView>(Resource.Id.txtContact);
                LblFare = itemView.FindViewById<TextView>(Resource.Id.txtFare);
                StatusView = itemView.FindViewById<LinearLayout>(Resource.Id.llStatus);
                // The tap handler is wired only when the layout has the status area, and it
                // reports AdapterPosition at tap time.
                if (StatusView != null)
                {
                    StatusView.Click += delegate (object sender, EventArgs args)
                    {
                        onClickListener.Invoke(AdapterPosition);
                    };
                }
            }
        }
    }
}

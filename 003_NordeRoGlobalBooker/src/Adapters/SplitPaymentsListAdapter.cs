/*
 * Lays out one RecyclerView list of split-payment invitations built from three lists: sent, new
 * and manually entered. With headers enabled, positions run: sent header (only when sent entries
 * exist), sent rows, new header, new rows, then manual rows. Without headers, only sent rows are
 * listed. UpdateAllIndex and ShowManualInvitation compute the cached counts and header positions
 * that ItemCount, OnCreateViewHolder and OnBindViewHolder all rely on, so they must be rerun after
 * the lists change. Each position is its own view type, and edits and taps flow back through
 * callbacks into the manual list and the resend action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Views;
using NordeRo.GlobalBooker.Models;
using AndroidX.RecyclerView.Widget;

namespace NordeRo.GlobalBooker.Adapters
{
    public class SplitPaymentsListAdapter : RecyclerView.Adapter
    {

        /// <summary>
        /// Trimmed, and empty when null.
        /// </summary>
        private readonly string _currencySymbol;
        private readonly List<SplitPayment> _sentInvitations;
        private readonly List<SplitPayment> _newInvitations;
        private readonly List<SplitPayment> _manualInvitations;
        private readonly Boolean _showHeaders;
        private readonly Boolean _showFare;
        private readonly Action<SplitPayment> _resendAction;
        /// <summary>
        /// Cached counts and positions; -1 marks a header or manual section that is absent.
        /// </summary>
        private int _sentInvitationsCount;
        private int _newInvitationsCount;
        private int _manualInvitationsCount;

        private int _sentInvitationsHeaderIndex = -1;
        private int _newInvitationsHeaderIndex = -1;
        private int _manualInvitationIndex = -1;

        public SplitPaymentsListAdapter(string currencySymbol, List<SplitPayment> sentInvitations, List<SplitPayment> newInvitations,
            List<SplitPayment> manualInvitation, Boolean showHeaders, Boolean showFare, Action<SplitPayment> resendAction)
        {
            _currencySymbol = currencySymbol?.Trim().Clone() as string ?? "";
            _sentInvitations = sentInvitations;
            _newInvitations = newInvitations;
            _manualInvitations = manualInvitation;
            _showHeaders = showHeaders;
            _showFare = showFare;
            _resendAction = resendAction;
            UpdateAllIndex();
        }

        /// <summary>
        /// Example with headers: 2 sent, 1 new and 1 manual give sent header 0, sent rows 1–2, new
        /// header 3, new row 4, manual row 5, and ItemCount 6. With no sent entries, the sent
        /// header is -1 and the new header moves to 0. Without headers, only the sent count is
        /// updated and the indices keep their values.
        /// </summary>
        public void UpdateAllIndex()
        {
            if (_showHeaders)
            {
                if (_sentInvitations?.Count > 0)
                {
                    _sentInvitationsHeaderIndex = 0;
                    _sentInvitationsCount = _sentInvitations?.Count > 0 ? _sentInvitations.Count : 0;
                }
                else
                {
                    _sentInvitationsHeaderIndex = -1;
                    _sentInvitationsCount = 0;
                }

                // The new-invitations header gets a position whenever headers are shown, even when
                // the new list is empty.
                _newInvitationsHeaderIndex = _sentInvitations?.Count > 0 ? _sentInvitationsCount + 1 : 0;
                _newInvitationsCount = _newInvitations?.Count > 0 ? _newInvitations.Count : 0;
                _manualInvitationsCount = _manualInvitations?.Count > 0 ? _manualInvitations.Count : 0;
                // Manual rows start right after the last new row; the index is -1 when there are
                // none.
                _manualInvitationIndex = _manualInvitationsCount > 0 ? _newInvitationsHeaderIndex + _newInvitationsCount + 1 : -1;
            }
            else
            {
                _sentInvitationsCount = _sentInvitations?.Count > 0 ? _sentInvitations.Count : 0;
            }
        }

        /// <summary>
        /// Recomputes only the manual count and start position from the current manual list; it
        /// does not notify the RecyclerView.
        /// </summary>
        public void ShowManualInvitation()
        {
            _manualInvitationsCount = _manualInvitations.Count;
            _manualInvitationIndex = _manualInvitationsCount > 0 ? _newInvitationsHeaderIndex + _newInvitationsCount + 1 : -1;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (!(holder is SplitPaymentViewHolder))
            {
                return;
            }

            var viewHolder = (SplitPaymentViewHolder)holder;

            // Header positions only set the title text and return.
            if (position == _sentInvitationsHeaderIndex)
            {
                viewHolder.LblHeader.Text = Android.App.Application.Context.Resources.GetString(Resource.String.invitations_sent);
                return;
            }

            if (position == _newInvitationsHeaderIndex)
            {
                viewHolder.LblHeader.Text = Android.App.Application.Context.Resources.GetString(Resource.String.new_invitations);
                return;
            }

            // Manual rows index the manual list by their offset from the first manual position;
            // for example, position 5 with start 5 reads element 0.
            if (_manualInvitationIndex > 0 && position >= _manualInvitationIndex)
            {
                var manualInvitation = _manualInvitations[position - _manualInvitationIndex];
                viewHolder.LblManualContact.Text = manualInvitation?.Mobile;
                viewHolder.LblManualContact.Invalidate();
            }
            else
            {
                if (!viewHolder.IsHeader)
                {

                    if (_showHeaders)
                    {
                        // Sent rows occupy positions 1 through the sent count, so position 1 maps
                        // to element 0 of the sent list.
                        if (_sentInvitationsHeaderIndex >= 0 && position > _sentInvitationsHeaderIndex && position <= (_sentInvitationsHeaderIndex + _sentInvitationsCount))
                        {
                            var splitPayment = _sentInvitations[position - 1];
                            UpdateUI(splitPayment, viewHolder);
                        }
                        else
                        {
                            // Any other row is a new invitation, counted from the position after
                            // its header; with the new header at 3, position 4 is element 0. These
                            // rows pass false, so an unknown status shows no waiting text.
                            if (_newInvitationsHeaderIndex >= 0)
                            {
                                var splitPayment = _newInvitations[position - (_newInvitationsHeaderIndex + 1)];
                                UpdateUI(splitPayment, viewHolder, false);
                            }
                        }
                    }
                    else
                    {
                        // Without headers, positions map straight onto the sent list.
                        var splitpayment = _sentInvitations[position];
                        UpdateUI(splitpayment, viewHolder);
                    }
                }
            }
        }

        /// <summary>
        /// Fills a contact row. The name is the user name, else the mobile number, else the
        /// unknown-status string. A positive authorised amount takes precedence over any status:
        /// symbol "$" and 12.5 give "$12.50", because N02 formats two decimals with group
        /// separators.
        /// </summary>
        private void UpdateUI(SplitPayment splitPayment, SplitPaymentViewHolder viewHolder, Boolean showStatus = true)
        {
            if (splitPayment == null) return;

            viewHolder.LblContact.Text = !string.IsNullOrEmpty(splitPayment?.UserName) ? splitPayment?.UserName?.Clone() as string :
                string.IsNullOrWhiteSpace(splitPayment?.Mobile) ? Android.App.Application.Context.Resources.GetString(Resource.String.status_unknown) : splitPayment.Mobile;

            if (splitPayment?.AuthorisedAmount > 0)
            {
                viewHolder.LblFare.Visibility = ViewStates.Visible;
                viewHolder.StatusView.Visibility = ViewStates.Gone;
                viewHolder.LblFare.Text = $"{_currencySymbol}{splitPayment.AuthorisedAmount:N02}";
            }
            else if (_showFare && splitPayment?.RequestStatus == SplitPaymentRequestStatusType.Accepted)
            {
                viewHolder.LblFare.Visibility = ViewStates.Visible;
                viewHolder.StatusView.Visibility = ViewStates.Gone;
                viewHolder.LblFare.SetTextColor(Color.Red);
                viewHolder.LblFare.Text = Android.App.Application.Context.Resources.GetString(Resource.String.declined);
            }
            else
            {
                // Only the rejected case shows the status area, which the view holder wires to the
                // tap callback. Statuses not listed leave the views as they were set before.
                switch (splitPayment.RequestStatus)
                {
                    case SplitPaymentRequestStatusType.Unknown:
                        viewHolder.LblFare.Visibility = ViewStates.Visible;
                        viewHolder.StatusView.Visibility = ViewStates.Gone;
                        viewHolder.LblFare.SetTextColor(Color.Blue);
                        viewHolder.LblFare.Text = showStatus ? Android.App.Application.Context.Resources.GetString(Resource.String.waiting) : "";
                        break;
                    case SplitPaymentRequestStatusType.Accepted:
                        viewHolder.LblFare.Visibility = ViewStates.Visible;
                        viewHolder.StatusView.Visibility = ViewStates.Gone;
                        viewHolder.LblFare.SetTextColor(Color.Green);
                        viewHolder.LblFare.Text = Android.App.Application.Context.Resources.GetString(Resource.String.accepted);
                        break;
                    case SplitPaymentRequestStatusType.Rejected:
                        viewHolder.LblFare.SetTextColor(Color.Red);
                        viewHolder.LblFare.Text = Android.App.Application.Context.Resources.GetString(Resource.String.rejected);
                        viewHolder.LblFare.Visibility = ViewStates.Gone;
                        viewHolder.StatusView.Visibility = ViewStates.Visible;
                        break;
                }
            }
            viewHolder.LblFare.Invalidate();
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView;

            // viewType equals the position (see GetItemViewType), so the same comparisons used in
            // binding choose the header, manual or contact layout.
            if (viewType == _sentInvitationsHeaderIndex || viewType == _newInvitationsHeaderIndex)
            {
                itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.HeaderItemLayout, parent, false);
            }
            else if (_manualInvitationIndex > 0 && viewType >= _manualInvitationIndex)
            {
                itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ManualSplitPaymentItemLayout, parent, false);
            }
            else
            {
                itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.SplitPaymentItemLayout, parent, false);
            }

            SplitPaymentViewHolder itemViewHolder = new SplitPaymentViewHolder(itemView, viewType, _sentInvitationsHeaderIndex,
                _newInvitationsHeaderIndex, _manualInvitationIndex, (int manualInvitationIndex, string mobile) => {
                    _manualInvitations.ElementAt(manualInvitationIndex - _manualInvitationIndex).Mobile = mobile?.Clone() as string;
                }, OnClick);

            return itemViewHolder;
        }

        public override int ItemCount
        {
            get
            {
                if (!_showHeaders)
                {
                    return _sentInvitationsCount;
                }
                else
                {
                    // Each header adds one: the sent header only when it exists, and the new
                    // header, which always has a position when headers are shown.
                    return _sentInvitationsCount + _newInvitationsCount + _manualInvitationsCount + (_sentInvitationsHeaderIndex >= 0 ? 1 : 0) + (_newInvitationsHeaderIndex >= 0 ? 1 : 0);
                }
            }
        }

        public override int GetItemViewType(int position)
        {
            // Returning the position gives every row a distinct view type, so layouts are chosen
            // by position and holders are recycled only for the same position.
            return position;
        }

        /// <summary>
        /// position is the adapter position; the minus 1 applies when a sent header sits at 0.
        /// </summary>
        private void OnClick(int position)
        {
            // Rows outside the sent list, such as headers or new-invitation rows, fail the bounds
            // check and are ignored; only a rejected sent invitation triggers the resend action.
            int index = _showHeaders ? position - 1 : position;
            if (index >= 0 && _sentInvitations?.Count > index)
            {
                var splitPayment = _sentInvitations[index];
                if (splitPayment?.RequestStatus == SplitPaymentRequestStatusType.Rejected)
                {
                    _resendAction?.Invoke(splitPayment);
                }
            }
        }
    }
}

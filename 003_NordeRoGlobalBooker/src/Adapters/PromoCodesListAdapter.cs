/*
 * Drives a RecyclerView in which the user picks one promotion from a free-form code entry,
 * optional payback credit status rows, a list of current promotions and a list of the customer's
 * own codes. Row positions come from index fields computed in the constructor and UpdateDataSet.
 * Because GetItemViewType returns the position itself, OnCreateViewHolder, OnBindViewHolder,
 * OnClick, GetItem and PromocodeViewHolder all classify a row by comparing its number against the
 * same indices. A click travels from the holder's listener into OnClick, which updates
 * SelectedPromocode, raises CurrentPromoCodeChanged and rebinds every row so the checkboxes follow
 * the selection. ItemCount stays zero until UpdateDataSet has run.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using NordeRo.GlobalBooker.Interfaces;
using AndroidX.AppCompat.App;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.Models;
using Resource = NordeRo.GlobalBooker.Resource;

namespace NordeRo.GlobalBooker.Adapters
{
    public class PromoCodesListAdapter : RecyclerView.Adapter, ITouchHelperAdapter
    {
        
        private readonly List<CustomerPromocode> _customerPromoCodes;
        private readonly List<CurrentPromoCode> _currentPromoCodes;
        /// <summary>
        /// The free-form entry is one shared object: binding writes typed text into its
        /// PromotionCode, and selecting that row stores this same reference in SelectedPromocode.
        /// </summary>
        private readonly CustomerPromocode _freeformPromocode;

        private PromocodeViewHolder _freeFormPromocodeViewHolder;
        /// <summary>
        /// Holds the current choice, which OnClick sets to the free-form object, a CurrentPromoCode
        /// or a CustomerPromocode; null means nothing is selected.
        /// </summary>
        public object SelectedPromocode;
        private readonly AppCompatActivity _activity;
        /// <summary>
        /// Never assigned, so the free-form row is always position 0.
        /// </summary>
        private int _freeformPromotionIndex;
        /// <summary>
        /// These defaults describe the layout with credit status shown; -1 marks an absent row,
        /// which no position can match.
        /// </summary>
        private int _creditStatusHeaderIndex = 1;
        private int _creditStatusIndex = 2;
        private int _currentPromotionsHeaderIndex = 3;
        private int _customerPromotionsHeaderIndex;
        /// <summary>
        /// Gates ItemCount, so the list shows no rows until UpdateDataSet has been called at least
        /// once.
        /// </summary>
        private bool _dataUpdated;
        /// <summary>
        /// True while the free-form row is the last row clicked, which lets OnClick ignore repeated
        /// taps on it.
        /// </summary>
        private bool _isFreeFormPromocode;
        private bool _paybackCreditStatusEnabled;

        /// <summary>
        /// Both events pass null as sender; CurrentPromoCodeChanged carries the selection,
        /// PaybackCreditStatusClick carries no data.
        /// </summary>
        public event EventHandler<object> CurrentPromoCodeChanged;
        public event EventHandler<string> PaybackCreditStatusClick;

        public PromoCodesListAdapter(CustomerPromocode freeformPromocode, List<CurrentPromoCode> currentPromoCodes, List<CustomerPromocode> customerPromocodes, object selectedPromocode, string paybackCreditStatus, AppCompatActivity activity)
        {
            _freeformPromocode = freeformPromocode;
            _currentPromoCodes = currentPromoCodes;
            _customerPromoCodes = customerPromocodes;
            SelectedPromocode = selectedPromocode;
            _activity = activity;
            
            // With credit status and 2 current promotions the rows are 0 free-form, 1 credit
            // header, 2 credit status, 3 current header, 4-5 promotions, 6 customer header, then
            // customer codes from 7; without it the current header moves to 1 and the customer
            // header to count + 2, which is 4 for the same list.
            if (!string.IsNullOrWhiteSpace(paybackCreditStatus?.Trim()))
            {
                _creditStatusHeaderIndex = 1;
                _creditStatusIndex = 2;
                _currentPromotionsHeaderIndex = 3;
                _customerPromotionsHeaderIndex = _currentPromoCodes.Count + 4;
            }
            else
            {
                _creditStatusHeaderIndex = -1;
                _creditStatusIndex = -1;
                _currentPromotionsHeaderIndex = 1;
                _customerPromotionsHeaderIndex = _currentPromoCodes.Count + 2;
            }

            // Kept alongside the indices because ItemCount and the view holders read this flag.
            _paybackCreditStatusEnabled = !string.IsNullOrWhiteSpace(paybackCreditStatus?.Trim());


        }

        /// <summary>
        /// Recomputes the row indices from the stored current-promotion list and the credit status,
        /// then lets ItemCount report rows; it raises no change notification itself, so the caller
        /// refreshes the list.
        /// </summary>
        public void UpdateDataSet(CustomerPromocode freeformPromocode, List<CurrentPromoCode> currentPromoCodes, List<CustomerPromocode> customerPromocodes, object selectedPromocode, string paybackCreditStatus)
        {
            _dataUpdated = true;
            
            // Uses IsNullOrWhiteSpace like the flag below, so the indices and ItemCount agree on
            // whether the credit row is present.
            if (!string.IsNullOrWhiteSpace(paybackCreditStatus))
            {
                _creditStatusHeaderIndex = 1;
                _creditStatusIndex = 2;
                _currentPromotionsHeaderIndex = 3;
                _customerPromotionsHeaderIndex = _currentPromoCodes.Count + 4;
            }
            else
            {
                _creditStatusHeaderIndex = -1;
                _creditStatusIndex = -1;
                _currentPromotionsHeaderIndex = 1;
                _customerPromotionsHeaderIndex = _currentPromoCodes.Count + 2;
            }

            _paybackCreditStatusEnabled = !string.IsNullOrWhiteSpace(paybackCreditStatus);
        }

        /// <summary>
        /// Fills a holder according to the section its position falls in, testing positions in the
        /// same order as OnCreateViewHolder so each row finds the views its layout provides. A
        /// checkbox is shown only when checked, so it acts as a tick on the selected row. The
        /// credit status row matches no branch and keeps its inflated content.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (!(holder is PromocodeViewHolder viewHolder))
                return;

            if (position == _freeformPromotionIndex)
            {
                _freeFormPromocodeViewHolder = viewHolder;
                // Reference comparison: the row is checked only when the selection is this exact
                // free-form object.
                viewHolder.ChkPromoCode.Checked = SelectedPromocode != null && SelectedPromocode == _freeformPromocode;

                if (!string.IsNullOrWhiteSpace(_freeformPromocode?.PromotionCode))
                {
                    // Skipping the assignment when the text already matches avoids raising
                    // TextChanged and resetting the field while the user is typing.
                    if (string.CompareOrdinal(viewHolder.LblFreeFormPromocode.Text, _freeformPromocode?.PromotionCode) != 0)
                    {
                        viewHolder.LblFreeFormPromocode.Text = _freeformPromocode?.PromotionCode;
                    }
                }
                else
                {
                    viewHolder.LblFreeFormPromocode.Text = string.Empty;
                }

                // A selected free-form row takes focus and forces the soft keyboard open so the
                // code can be typed at once.
                if (viewHolder.ChkPromoCode.Checked)
                {
                    var inputManager = (InputMethodManager)_activity?.GetSystemService(Context.InputMethodService);
                    viewHolder.LblFreeFormPromocode.RequestFocus();
                    inputManager?.ShowSoftInput(viewHolder.LblFreeFormPromocode, ShowFlags.Forced);
                }

                viewHolder.ChkPromoCode.Visibility = viewHolder.ChkPromoCode.Checked ? ViewStates.Visible : ViewStates.Gone;

                // Copies each edit back into the shared free-form model, so SelectedPromocode
                // carries the typed text without further calls.
                viewHolder.LblFreeFormPromocode.TextChanged += (sender, args) =>
                {
                    _freeformPromocode.PromotionCode = args.Text.ToString();
                };

            }
            else if (position == _creditStatusHeaderIndex)
            {
                viewHolder.LblHeader.Text = Application.Context.Resources.GetString(Resource.String.credit_status);
            }
            else if (position == _currentPromotionsHeaderIndex)
            {
                viewHolder.LblHeader.Text = Application.Context.Resources.GetString(Resource.String.current_promotions);
            }
            else if (position > _currentPromotionsHeaderIndex && position < _customerPromotionsHeaderIndex)
            {
                // Example: with credit status the current header is 3, so position 4 reads list
                // index 0.
                var currentPromoCode = _currentPromoCodes[position - (_currentPromotionsHeaderIndex + 1)];

                // Entries without an Identifier show as a single line in LblOnly and never appear
                // checked, because selection is matched by Identifier.
                if (!string.IsNullOrWhiteSpace(currentPromoCode.Identifier))
                {
                    viewHolder.LblTitle.Visibility = ViewStates.Visible;
                    viewHolder.LblTitle.Text = currentPromoCode.Title;

                    viewHolder.LblSubTitle.Visibility = ViewStates.Visible;
                    viewHolder.LblSubTitle.Text = currentPromoCode.SubTitleTitle;

                    viewHolder.LblOnly.Visibility = ViewStates.Gone;
                    
                    // Matching by Identifier with ordinal comparison means a different instance
                    // with the same Identifier still shows as selected.
                    viewHolder.ChkPromoCode.Checked = SelectedPromocode != null && SelectedPromocode is CurrentPromoCode selectedPromocode && string.CompareOrdinal(selectedPromocode.Identifier, currentPromoCode.Identifier) == 0;
                }
                else
                {
                    viewHolder.LblTitle.Visibility = ViewStates.Gone;
                    
                    viewHolder.LblSubTitle.Visibility = ViewStates.Gone;
                    
                    viewHolder.LblOnly.Visibility = ViewStates.Visible;
                    viewHolder.LblOnly.Text = currentPromoCode.Title;
                    
                    viewHolder.ChkPromoCode.Checked = false;
                }

                viewHolder.ChkPromoCode.Visibility = viewHolder.ChkPromoCode.Checked ? ViewStates.Visible : ViewStates.Gone;
            }
            else if (position == _customerPromotionsHeaderIndex)
            {
                viewHolder.LblHeader.Text = Application.Context.Resources.GetString(Resource.String.your_promo_codes);
            }
            else
            {
                if (position >= _customerPromotionsHeaderIndex)
                {
                    // Customer codes start right after their header: with the header at 6,
                    // position 7 reads index 0.
                    var customerPromoCode = _customerPromoCodes[position - (_customerPromotionsHeaderIndex + 1)];

                    if (!string.IsNullOrWhiteSpace(customerPromoCode.Identifier))
                    {
                        viewHolder.LblTitle.Visibility = ViewStates.Visible;
                        viewHolder.LblTitle.Text = customerPromoCode.Title;

                        viewHolder.LblSubTitle.Visibility = ViewStates.Visible;
                        viewHolder.LblSubTitle.Text = customerPromoCode.SubTitleTitle;

                        viewHolder.LblOnly.Visibility = ViewStates.Gone;

                        // Only a CustomerPromocode selection can tick a customer row, even if a
                        // current promotion shares its Identifier.
                        viewHolder.ChkPromoCode.Checked = SelectedPromocode != null && SelectedPromocode is CustomerPromocode selectedPromocode && string.CompareOrdinal(selectedPromocode.Identifier, customerPromoCode.Identifier) == 0;
                    }
                    else
                    {
                        viewHolder.LblTitle.Visibility = ViewStates.Gone;

                        viewHolder.LblSubTitle.Visibility = ViewStates.Gone;

                        viewHolder.LblOnly.Visibility = ViewStates.Visible;
                        viewHolder.LblOnly.Text = customerPromoCode.Title;

                        viewHolder.ChkPromoCode.Checked = false;
                    }

                    viewHolder.ChkPromoCode.Visibility = viewHolder.ChkPromoCode.Checked ? ViewStates.Visible : ViewStates.Gone;
                }
            }
        }

        /// <summary>
        /// Because view types are positions, this chooses the layout for one specific row; all
        /// three headers share HeaderItemLayout and both promotion lists share PromocodeItemLayout.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View promotionItemView;

            if (viewType == _freeformPromotionIndex)
            {
                promotionItemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.FreeFormPromoCodeItemLayout, parent, false);
            }
            else if (viewType == _creditStatusHeaderIndex)
            {
                promotionItemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.HeaderItemLayout, parent, false);
            }
            else if (viewType == _creditStatusIndex)
            {
                promotionItemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.CreditStatusItemLayout, parent, false);
            }
            else if (viewType == _currentPromotionsHeaderIndex)
            {
                promotionItemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.HeaderItemLayout, parent, false);
            }
            else if (viewType > _currentPromotionsHeaderIndex && viewType < _customerPromotionsHeaderIndex)
            {
                promotionItemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.PromocodeItemLayout, parent, false);
            }
            else if (viewType == _customerPromotionsHeaderIndex)
            {
                promotionItemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.HeaderItemLayout, parent, false);
            }
            else
            {
                promotionItemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.PromocodeItemLayout, parent, false);
            }

            // The holder receives the customer header index and the credit flag so it can repeat
            // this classification to find its own child views.
            var viewHolder = new PromocodeViewHolder(promotionItemView, viewType, OnClick, _customerPromotionsHeaderIndex, _paybackCreditStatusEnabled);
            return viewHolder;
        }

        public override int ItemCount
        {
            get
            {
                if (!_dataUpdated) return 0;

                // Example: 2 current and 3 customer codes give 10 rows with credit status (five
                // fixed rows) and 8 without (three fixed rows).
                return _currentPromoCodes.Count + _customerPromoCodes.Count + (this._paybackCreditStatusEnabled ? 5 : 3);
            }
        }

        /// <summary>
        /// Each position is its own view type, so a holder is only reused at the position it was
        /// created for and the index checks in OnCreateViewHolder stay valid.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            return position;
        }

        private void OnClick(int position)
        {
            // A negative AdapterPosition means the holder has no position, so the tap is dropped.
            if (position < 0) return;

            if (position == _freeformPromotionIndex)
            {
                // Repeat taps on an already chosen free-form row return early, so they neither
                // re-raise the event nor rebind and re-request the keyboard.
                if (_isFreeFormPromocode) return;
                _isFreeFormPromocode = true;
                SelectedPromocode = _freeformPromocode;
                this.CurrentPromoCodeChanged?.Invoke(null, SelectedPromocode);
                this.NotifyDataSetChanged();
            }
            else
            {
                // Any other tap clears the guard so the next free-form tap is handled again.
                _isFreeFormPromocode = false;
                
                if (position == _creditStatusIndex)
                {
                    // The credit status row leaves SelectedPromocode unchanged, yet the change
                    // event below still fires with the existing selection.
                    this.PaybackCreditStatusClick?.Invoke(null, null);
                }
                else if (position > _currentPromotionsHeaderIndex && position < _customerPromotionsHeaderIndex)
                {
                    var promotion = _currentPromoCodes[position - (_currentPromotionsHeaderIndex + 1)];
                    SelectedPromocode = promotion;
                }
                else if (position > _customerPromotionsHeaderIndex)
                {
                    // Example: with the customer header at 6, position 8 selects customer code
                    // index 1.
                    var promotion = _customerPromoCodes[position - (_customerPromotionsHeaderIndex + 1)];
                    SelectedPromocode = promotion;
                }

                this.CurrentPromoCodeChanged?.Invoke(null, SelectedPromocode);
                // Rebinding every row moves the tick to the new selection.
                this.NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// Dismiss and undo only rebind the given row; neither changes the underlying lists.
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

        /// <summary>
        /// Returns the model or label behind a position, using the same section boundaries as
        /// binding. Header positions and the credit status row yield display strings, and anything
        /// past the current promotions falls through to the customer list.
        /// </summary>
        public object GetItem(int position)
        {
            if (position == _freeformPromotionIndex)
            {
                return _freeformPromocode;
            }

            if (position == _creditStatusHeaderIndex)
            {
                return Application.Context.Resources.GetString(Resource.String.credit_status);
            }
            
            if (position == _creditStatusIndex)
            {
                return Application.Context.Resources.GetString(Resource.String.credit_status);
            }
            
            if (position == _currentPromotionsHeaderIndex)
            {
                return Application.Context.Resources.GetString(Resource.String.current_promotions);
            }

            if (position > _currentPromotionsHeaderIndex && position < _customerPromotionsHeaderIndex)
            {
                return _currentPromoCodes[position - (_currentPromotionsHeaderIndex + 1)];
            }

            if (position == _customerPromotionsHeaderIndex)
            {
                return Application.Context.Resources.GetString(Resource.String.your_promo_codes);
            }

            return _customerPromoCodes[position - (_customerPromotionsHeaderIndex + 1)];
        }

    }

}

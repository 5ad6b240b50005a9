/*
 * Shows promotions, the customer's promo codes, a row for typing a code and the payback credit in
 * one list, and returns the chosen code. The constructor sets up the holder for the typed code;
 * OnCreateView builds the adapter on empty lists and then fills them from three chained server
 * requests. The adapter reports the chosen row through CurrentPromoCodeChanged into
 * _selectedPromocode. Done either passes a listed code straight to Close or first has a typed code
 * verified. Close hands the code to the callback, or removes this screen when there is no
 * callback.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.Adapters;
using NordeRo.GlobalBooker.Fragments.DialogFragments;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Managers;
using NordeRo.GlobalBooker.Models;
using Fragment = AndroidX.Fragment.App.Fragment;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace NordeRo.GlobalBooker.Fragments
{
    /// <summary>
    /// The promotions on offer, the customer's promo codes, a row to type a code, and the payback
    /// credit. Done hands the chosen code (a typed one once verified) to the callback; without a
    /// callback (opened from the menu, over the home screen) it closes this screen.
    /// </summary>
    public class PromoCodesFragment : Fragment, IBackButton
    {
        private readonly Action<string, PromoCodesFragment> _callbackAction;
        /// <summary>
        /// The holder shared with the adapter for the typing row; Done reads the typed text from
        /// its PromotionCode.
        /// </summary>
        private readonly CustomerPromocode _freeformPromocode;
        // The adapter keeps these lists.
        private readonly List<CurrentPromoCode> _currentPromoCodes = new List<CurrentPromoCode>();
        private readonly List<CustomerPromocode> _customerPromoCodes = new List<CustomerPromocode>();
        /// <summary>
        /// Holds the freeform holder, a CustomerPromocode or a CurrentPromoCode, or null when
        /// nothing is chosen; Done tells them apart by reference and by type.
        /// </summary>
        private object _selectedPromocode;
        /// <summary>
        /// Null until all three requests have answered, so the credit dialog shows null if opened
        /// earlier.
        /// </summary>
        private string _paybackCreditStatus;
        private PromoCodesListAdapter _promoCodesListAdapter;
        private ProgressBar _progressBar;

        /// <summary>
        /// A given promocode is shown, selected, in the row for typing a code.
        /// </summary>
        public PromoCodesFragment(string promocode, Action<string, PromoCodesFragment> callbackAction)
        {
            _callbackAction = callbackAction;
            _freeformPromocode = new CustomerPromocode { PromotionCode = promocode };
            // Without a starting code nothing is selected.
            _selectedPromocode = promocode != null ? _freeformPromocode : null;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.PromoCodesFragment, null);

            var toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);
            toolbar.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.toolbarColor)));
            ((AppCompatActivity)Activity).SetSupportActionBar(toolbar);
            ((AppCompatActivity)Activity).SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            toolbar.NavigationClick += (sender, args) => OnBackButtonClick();

            _progressBar = view.FindViewById<ProgressBar>(Resource.Id.progressBar);
            // The adapter starts with empty lists and no credit status; the rows are filled once
            // the requests below answer.
            _promoCodesListAdapter = new PromoCodesListAdapter(_freeformPromocode, _currentPromoCodes, _customerPromoCodes, _selectedPromocode, null, (AppCompatActivity)Activity);
            // This event is the only place the selection is tracked.
            _promoCodesListAdapter.CurrentPromoCodeChanged += (sender, promocode) => _selectedPromocode = promocode;
            _promoCodesListAdapter.PaybackCreditStatusClick += (sender, args) =>
                new CreditStatusDialogFragment(_paybackCreditStatus).Show(ParentFragmentManager, "Credit Status");
            var rvPromoCodes = view.FindViewById<RecyclerView>(Resource.Id.rvPromoCodes);
            rvPromoCodes.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            rvPromoCodes.SetAdapter(_promoCodesListAdapter);

            view.FindViewById<Button>(Resource.Id.btnDone).Click += (sender, args) => Done();

            // The list's rows are laid out once from all three: the promotions, the customer's
            // codes and the payback credit.
            var model = GlobalBookerModel.Instance;
            _progressBar.Visibility = ViewStates.Visible;
            // Each request starts inside the previous one's callback, so the three run one after
            // another and the progress bar stays up until the last answers.
            model.RetrieveCurrentPromotions(true, promotions =>
                model.RetrievePromocodes(true, promocodes =>
                    model.RetrievePaybackCreditStatus(true, creditStatus => Activity?.RunOnUiThread(() =>
                    {
                        _progressBar.Visibility = ViewStates.Gone;
                        // A null answer counts as an empty list; the rows are added to the same
                        // lists the adapter was given.
                        _currentPromoCodes.AddRange(promotions ?? new List<CurrentPromoCode>());
                        _customerPromoCodes.AddRange(promocodes ?? new List<CustomerPromocode>());
                        _paybackCreditStatus = creditStatus;
                        _promoCodesListAdapter.UpdateDataSet(_freeformPromocode, _currentPromoCodes, _customerPromoCodes, _selectedPromocode, _paybackCreditStatus);
                        _promoCodesListAdapter.NotifyDataSetChanged();
                    }))));
            return view;
        }

        /// <summary>
        /// A typed code is verified with the server first; a listed one is taken as it is.
        /// </summary>
        private void Done()
        {
            // A reference comparison: a listed row, or nothing selected, skips verification; only
            // the freeform holder is checked with the server.
            if (_selectedPromocode != _freeformPromocode)
            {
                // A CustomerPromocode yields its PromotionCode and a CurrentPromoCode its
                // Identifier; with nothing selected both casts give null and Close(null) follows.
                Close((_selectedPromocode as CustomerPromocode)?.PromotionCode ?? (_selectedPromocode as CurrentPromoCode)?.Identifier);
                return;
            }

            // The typed text is trimmed, so " ABC " is verified and returned as "ABC"; null stays
            // null.
            var promocode = _freeformPromocode.PromotionCode?.Trim();
            _progressBar.Visibility = ViewStates.Visible;
            GlobalBookerModel.Instance.VerifyPromocode(promocode, (isValid, message) => Activity?.RunOnUiThread(() =>
            {
                _progressBar.Visibility = ViewStates.Gone;
                if (isValid)
                {
                    Close(promocode);
                }
                else
                {
                    // On failure the screen stays open with the typed code, so it can be
                    // corrected.
                    new LORRIRIAAlertDialogFragment(Resources.GetString(Resource.String.promocode_verification_failed), message).Show(ParentFragmentManager, "Verify Promo Code");
                }
            }));
        }

        private void Close(string promocode)
        {
            // A caller with a callback receives this fragment and is left to remove it.
            if (_callbackAction != null)
            {
                _callbackAction(promocode, this);
            }
            else
            {
                FragmentsManager.Instance.RemoveFragment((AppCompatActivity)Activity, this);
            }
        }

        public void OnBackButtonClick()
        {
            // Going back reports null, the same value Done gives when nothing is selected.
            Close(null);
        }
    }
}

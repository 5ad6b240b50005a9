/*
 * Collects a card's number, expiry, CVV and, when asked, a name for the card, checks them, and
 * sends them to GlobalBookerModel.AddCard with the gateway and flags given to the constructor. The
 * result comes back through the callback on the UI thread. A bad entry or a failed add shows an
 * alert, and the screen stays open. Success or back goes to callbackAction, which also receives
 * this fragment.
 */
using System;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using NordeRo.GlobalBooker.Fragments.DialogFragments;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Models;
using Fragment = AndroidX.Fragment.App.Fragment;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace NordeRo.GlobalBooker.Fragments
{
    /// <summary>
    /// Registers a credit card with the area's payment gateway. The callback gets whether a card was
    /// added and the card; back hands back nothing.
    /// </summary>
    public class AddCardFragment : Fragment, IBackButton
    {
        private readonly PaymentGatewaySettings _paymentGateway;
        private readonly bool _isHome;
        private readonly bool _setAsDefault;
        private readonly bool _askCardName;
        private readonly Action<bool, CreditCardRegistration, AddCardFragment> _callbackAction;
        private readonly Func<string, bool> _isValidProfileName;
        private EditText _txtCardName, _txtCardNumber, _txtExpiryMonth, _txtExpiryYear, _txtCvv;
        private ProgressBar _progressBar;

        /// <summary>
        /// askCardName shows a field for the card's name, which isValidProfileName checks.
        /// </summary>
        public AddCardFragment(PaymentGatewaySettings paymentGateway, bool isHome, bool setAsDefault, bool askCardName,
            Action<bool, CreditCardRegistration, AddCardFragment> callbackAction, Func<string, bool> isValidProfileName)
        {
            _paymentGateway = paymentGateway;
            _isHome = isHome;
            _setAsDefault = setAsDefault;
            _askCardName = askCardName;
            _callbackAction = callbackAction;
            _isValidProfileName = isValidProfileName;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.AddCardFragment, null);

            var toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);
            toolbar.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.toolbarColor)));
            ((AppCompatActivity)Activity).SetSupportActionBar(toolbar);
            ((AppCompatActivity)Activity).SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            toolbar.NavigationClick += (sender, args) => OnBackButtonClick();

            _txtCardName = view.FindViewById<EditText>(Resource.Id.txtCardName);
            // The name field is hidden entirely when no name is asked, and Save then never reads
            // it.
            _txtCardName.Visibility = _askCardName ? ViewStates.Visible : ViewStates.Gone;
            _txtCardNumber = view.FindViewById<EditText>(Resource.Id.txtCardNumber);
            _txtExpiryMonth = view.FindViewById<EditText>(Resource.Id.txtExpiryMonth);
            _txtExpiryYear = view.FindViewById<EditText>(Resource.Id.txtExpiryYear);
            _txtCvv = view.FindViewById<EditText>(Resource.Id.txtCvv);
            _progressBar = view.FindViewById<ProgressBar>(Resource.Id.progressBar);
            view.FindViewById<Button>(Resource.Id.btnSave).Click += (sender, args) => Save();
            return view;
        }

        private void ShowError(string message)
        {
            new LORRIRIAAlertDialogFragment(Resources.GetString(Resource.String.add_card), message).Show(ParentFragmentManager, "Add Card");
        }

        private void Save()
        {
            // When no name is asked, cardName stays null, so both NameOnCard and the name passed
            // to AddCard are null.
            var cardName = _askCardName ? _txtCardName.Text.Trim() : null;
            // Keeps only the digits, so spaces and dashes may be typed: "4111 1111-1111 1111"
            // becomes 16 digits.
            var cardNumber = new string(_txtCardNumber.Text.Where(char.IsDigit).ToArray());
            // The month must be a whole number from 1 to 12. The year only has to parse as an
            // integer and is sent as typed, trimmed.
            var validExpiry = int.TryParse(_txtExpiryMonth.Text.Trim(), out var month) && month >= 1 && month <= 12
                && int.TryParse(_txtExpiryYear.Text.Trim(), out _);
            var cvv = _txtCvv.Text.Trim();

            // With no checker given, the ?. yields null, which is not false, so any non-blank name
            // passes.
            if (_askCardName && (string.IsNullOrWhiteSpace(cardName) || _isValidProfileName?.Invoke(cardName) == false))
            {
                ShowError(Resources.GetString(Resource.String.invalid_card_name));
                return;
            }
            // At least 12 digits are needed, and the CVV must be three or more characters, all
            // digits: "12a" fails and "1234" passes.
            if (cardNumber.Length < 12 || !validExpiry || cvv.Length < 3 || !cvv.All(char.IsDigit))
            {
                ShowError(Resources.GetString(Resource.String.invalid_card_details));
                return;
            }

            var cardDetails = new FullCreditCardDetails
            {
                PAN = cardNumber,
                ExpiryMonth = month.ToString("00"),
                ExpiryYear = _txtExpiryYear.Text.Trim(),
                CVV2 = cvv,
                NameOnCard = cardName
            };
            _progressBar.Visibility = ViewStates.Visible;
            // The result may arrive off the UI thread, so it is posted to the activity. If the
            // fragment is no longer attached, Activity is null and the result is dropped.
            GlobalBookerModel.Instance.AddCard(_paymentGateway, cardDetails, cardName, _isHome, _setAsDefault, (success, message, card) => Activity?.RunOnUiThread(() =>
            {
                _progressBar.Visibility = ViewStates.Gone;
                if (success)
                {
                    // On success the new card and this fragment go back. On failure the screen
                    // stays open with the server's message.
                    _callbackAction?.Invoke(true, card, this);
                }
                else
                {
                    ShowError(message);
                }
            }));
        }

        public void OnBackButtonClick()
        {
            // Back reports that no card was added and hands no card.
            _callbackAction?.Invoke(false, null, this);
        }
    }
}

/*
 * Drives a ride-pay booking: the user enters a car number, plus a promo code when configuration
 * allows, and asks to retrieve a code. The button first checks that the last known location is
 * serviced. ValidateCard then picks a card compatible with the service's active payment gateways,
 * or sends the user to a card picker or to AddCardFragment when no single card fits.
 * RetrieveBooking sends the request with that card; when a booking results, it opens the booking
 * status screen and closes this activity three seconds later. Shared state is read from the
 * GlobalBookerModel singleton.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using NordeRo.GlobalBooker.Activities;
using NordeRo.GlobalBooker.CustomControl;
using NordeRo.GlobalBooker.Fragments.DialogFragments;
using NordeRo.GlobalBooker.Helpers;
using NordeRo.GlobalBooker.Managers;
using NordeRo.GlobalBooker.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace NordeRo.GlobalBooker.Fragments
{
    public class RidePayFragment : AndroidX.Fragment.App.Fragment
    {
        RelativeLayout _rootLayout;

        TextView _lblRidePayHeading;

        EditText _txtCarNumber;

        LinearLayout _llPromoCode;
        EditText _txtPromoCode;

        Button _btnRetirveMyCode;

        ProgressBar _progressBar;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View rootView = inflater.Inflate(Resource.Layout.RidePayFragment, null);

            _rootLayout = rootView.FindViewById<RelativeLayout>(Resource.Id.rootLayout);

            var toolbar = rootView.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            if (toolbar != null)
            {
                toolbar.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.toolbarColor)));
            }

            (Activity as AppCompatActivity).SetSupportActionBar(toolbar);
            var actionBar = (Activity as AppCompatActivity).SupportActionBar;
            actionBar.SetDisplayHomeAsUpEnabled(true);
            // Replaces the up arrow with a menu icon drawn in a 75 by 75 box and tinted with the
            // colour parsed from the menuIconColor string resource.
            var backIconColorful = CustomControl.AppStyle.ImageOfHomeMenuIcon(new RectF(0, 0, 75, 75), (int)Android.Graphics.Color.ParseColor(Resources.GetString(Resource.String.menuIconColor)));
            actionBar.SetHomeAsUpIndicator(new Android.Graphics.Drawables.BitmapDrawable(Resources, backIconColorful));

            _lblRidePayHeading = rootView.FindViewById<TextView>(Resource.Id.lblRidePayHeading);
            // The layout's own heading stays unless configuration supplies a non-blank
            // replacement.
            if (!string.IsNullOrWhiteSpace(GlobalBookerModel.Instance.AppConfiguration?.RidePayDisplayText))
            {
                _lblRidePayHeading.Text = GlobalBookerModel.Instance.AppConfiguration?.RidePayDisplayText;
            }


            var customTopView = rootView.FindViewById<NordeRo.GlobalBooker.CustomControl.TopView>(Resource.Id.customTopView);
            customTopView.UpdateFillColor(ContextCompat.GetColor(Activity, Resource.Color.bottomBackgroundColor));


            _txtCarNumber = rootView.FindViewById<EditText>(Resource.Id.txtCarNumber);
            _txtCarNumber.Hint = GlobalBookerModel.Instance.AppConfiguration?.CarLabel;
            // Keeps the retrieve button enabled only while the car number has non-whitespace text;
            // "  " trims to empty and disables it.
            _txtCarNumber.TextChanged += (sender, args) =>
            {
                _btnRetirveMyCode.Enabled = !string.IsNullOrWhiteSpace(args.Text.ToString()?.Trim());
            };
            // The keyboard action goes straight to retrieval when the promo section is hidden, and
            // otherwise moves focus to the promo field. _llPromoCode is assigned further down,
            // before any keyboard action can fire.
            _txtCarNumber.EditorAction += (sender, args) =>
            {
                if (_llPromoCode.Visibility == ViewStates.Gone)
                {
                    _btnRetirveMyCode.PerformClick();
                }
                else
                {
                    _txtPromoCode.RequestFocus();
                }
            };

            _llPromoCode = rootView.FindViewById<LinearLayout>(Resource.Id.llPromoCode);
            // Shown only when RidePayPromocodeEnabled is true; a missing configuration hides it.
            _llPromoCode.Visibility = (GlobalBookerModel.Instance.AppConfiguration?.RidePayPromocodeEnabled ?? false) ? ViewStates.Visible : ViewStates.Gone;

            _txtPromoCode = rootView.FindViewById<EditText>(Resource.Id.txtPromoCode);

            _btnRetirveMyCode = rootView.FindViewById<Button>(Resource.Id.btnRetrieveMyCode);

            _btnRetirveMyCode.Enabled = false;
            _btnRetirveMyCode.Click += (sender, args) =>
            {
                var model = GlobalBookerModel.Instance;

                InputMethodManager inputManager = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
                inputManager.HideSoftInputFromWindow(_rootLayout.WindowToken, HideSoftInputFlags.None);

                // The flow continues only when the lookup at the last known location reports
                // IsServiced as true. A null result or an unserviced area stops without feedback.
                model.GetServiceDetails(new GEOLocation { Latitude = model.LastLocation.Latitude, Longitude = model.LastLocation.Longitude }, true, (details) =>
                {

                    if (details?.IsServiced == true)
                    {
                        // Exactly one home card is tried directly. With none, several or a null
                        // list, ValidateCard gets null, which matches no gateway unless a gateway
                        // Identifier is also null.
                        if (model.RegisteredCards?.HomeCards?.Count == 1)
                        {
                            CreditCardRegistration card = model.RegisteredCards?.HomeCards?.FirstOrDefault();
                            ValidateCard(card);
                        }
                        else
                        {
                            ValidateCard(null);
                        }
                    }
                });
            };

            _progressBar = rootView.FindViewById<ProgressBar>(Resource.Id.progressBar);

            return rootView;
        }

        void RetrieveBooking(CreditCardRegistration card)
        {
            var model = GlobalBookerModel.Instance;
            // UI updates go through RunOnUiThread, so this runs the same whether reached from a
            // click, a fragment callback or the model's callback.
            Activity?.RunOnUiThread(() =>
            {
                _progressBar.Visibility = ViewStates.Visible;
            });

            // The promo field's text is sent even when its section is hidden. A blank message
            // means success; a non-blank one is shown in an alert, and any booking is followed up
            // once the alert closes.
            model.CreateRidePayBooking(_txtCarNumber.Text, _txtPromoCode.Text, card, (message, booking) =>
            {
                Activity?.RunOnUiThread(() =>
                {
                    _progressBar.Visibility = ViewStates.Gone;

                    if (string.IsNullOrWhiteSpace(message))
                    {
                        if (booking != null)
                        {
                            StartActivity(new Intent(Activity, typeof(BookingStatusActivity)));

                            // TimeSpan(0, 0, 0, 3) is zero days, hours and minutes plus three
                            // seconds, so the status screen gets three seconds before this
                            // activity and its back stack are closed.
                            Task.Delay(new TimeSpan(0, 0, 0, 3)).ContinueWith(t =>
                            {
                                CloseActivity();
                            });
                        }
                    }
                    else
                    {
                        // With a message, the status screen opens only from the alert's callback.
                        // A message with no booking only informs the user, and a blank message
                        // with no booking does nothing but hide the progress bar.
                        new LORRIRIAAlertDialogFragment(Resources.GetString(Resource.String.ride_pay), message, () =>
                        {
                            if (booking != null)
                            {
                                StartActivity(new Intent(Activity, typeof(BookingStatusActivity)));

                                Task.Delay(new TimeSpan(0, 0, 0, 3)).ContinueWith(t =>
                                {
                                    CloseActivity();
                                });
                            }
                        }).Show(ParentFragmentManager, "RidePay");
                    }
                });
            });
        }

        void ValidateCard(CreditCardRegistration ridePaycard)
        {
            var model = GlobalBookerModel.Instance;
            var registeredCards = model.RegisteredCards?.HomeCards;
            // With no registered home cards at all, the user is sent straight to AddCard.
            if (registeredCards?.Count > 0)
            {
                // Check if the card provider is one of those available for the selected service.

                // If they are the same then proceed to booking.

                bool isProviderCorrect = false;
                // The passed card is accepted when its ProviderIdentifier ordinally equals the
                // Identifier of any active gateway. CompareOrdinal returns 0 for two nulls, so a
                // null card matches only a gateway whose Identifier is null.
                foreach (PaymentGatewaySettings gateway in model.HomeServiceDetails?.PaymentGateways?.Where(pg => pg.IsActive) ?? Enumerable.Empty<PaymentGatewaySettings>())
                {
                    if (String.CompareOrdinal(ridePaycard?.ProviderIdentifier, gateway.Identifier) == 0)
                    {
                        isProviderCorrect = true;
                        break;
                    }
                }

                if (isProviderCorrect)
                {
                    // Go to Booking
                    RetrieveBooking(ridePaycard);
                }
                else
                {
                    // if not then filter for available support payments for the service.
                    // If only one compatible provider is there then use that for booking, else ask user to select a card as below.
                    var validPaymentGateways = model.HomeServiceDetails?.PaymentGateways?.Where(pg => pg.IsActive)?.ToList();

                    List<CreditCardRegistration> validCards = new List<CreditCardRegistration>();
                    if (validPaymentGateways != null)
                    {
                        // First get only cards from preferred provider which is part of payment gateway setting and active.

                        foreach (PaymentGatewaySettings paymentGateway in validPaymentGateways)
                        {
                            // For each active gateway, cards are collected first by exact provider
                            // identifier, then by matching global identifier, skipping alias
                            // matches whose Identifier is already listed. Example: gateways A and
                            // B, card X on provider A, and card Y whose global identifier matches
                            // B give two valid cards.
                            var filteredCards = registeredCards.Where(card => String.CompareOrdinal(card.ProviderIdentifier, paymentGateway.Identifier) == 0).ToList();

                            if (filteredCards.Any())
                            {
                                validCards.AddRange(filteredCards);
                            }

                            var aliasCompatibleCards = registeredCards.Where(card => String.CompareOrdinal(card.ProviderGlobalIdentifier, paymentGateway.GlobalIdentifier) == 0).ToList();
                            if (aliasCompatibleCards.Any())
                            {
                                var uniqueCards = aliasCompatibleCards?.Where(card => validCards.All(validCard => String.CompareOrdinal(card.Identifier, validCard.Identifier) != 0));
                                validCards.AddRange(uniqueCards);
                            }
                        }


                    }

                    // A single compatible card is used without asking, unless its IsValidExpiry is
                    // false, in which case the user adds a new card instead.
                    if (validCards.Count == 1)
                    {
                        CreditCardRegistration card = validCards.First();
                        if (card?.IsValidExpiry == false)
                        {
                            AddCard();
                            return;
                        }
                        RetrieveBooking(card);
                    }
                    else if (validCards.Count > 1)
                    {
                        // Several compatible cards open the RegisteredCardsFragment picker in
                        // frameContainer. Its callback removes the picker and books with a Clone
                        // of the chosen card, or with null if none came back.
                        FragmentsManager.Instance.AddFragment(Activity as AppCompatActivity, Resource.Id.frameContainer, new RegisteredCardsFragment(true, null, (registration, fragment) =>
                        {
                            FragmentsManager.Instance.RemoveFragment(Activity as AppCompatActivity, fragment, true, true);

                            RetrieveBooking(registration?.Clone() as CreditCardRegistration);
                        }), false);
                    }
                    else
                    {
                        // No compatible card, including when the service has no active gateways,
                        // leads to adding one.
                        AddCard();
                    }
                }
            }
            else
            {
                AddCard();
            }
        }

        void CloseActivity()
        {
            Managers.FragmentsManager.Instance.ClearBackStack(Activity as AppCompatActivity);
            Activity?.Finish();
        }

        void AddCard()
        {
            var model = GlobalBookerModel.Instance;
            // New cards are registered against the service's default gateway, which is null when
            // service details are missing.
            PaymentGatewaySettings paymentGateway = model.HomeServiceDetails?.DefaultPaymentGateway;
            FragmentsManager.Instance.AddFragment(Activity as AppCompatActivity, Resource.Id.frameContainer, new AddCardFragment(
                                paymentGateway,
                                true, false, false, (isSuccess, registration, addCardFragment) =>
                                {
                                    FragmentsManager.Instance.RemoveFragment(Activity as AppCompatActivity, addCardFragment, true, true);
                                    // Only a successful add that returns a registration continues
                                    // to booking; otherwise the form is removed and the flow
                                    // stops.
                                    if (isSuccess)
                                    {
                                        if (registration != null)
                                        {
                                            RetrieveBooking(registration.Clone() as CreditCardRegistration);
                                        }
                                    }
                                }, IsValidProfileName), false);
        }

        /// <summary>
        /// Accepts every profile name, including null or empty, so this check never rejects one in
        /// AddCardFragment.
        /// </summary>
        public bool IsValidProfileName(string profileName)
        {
            return true;
        }
    }
}

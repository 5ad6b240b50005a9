/*
 * Keeps the current booking's fleet, car type, payment method and tip in line with the per-fleet
 * settings in the service details, refreshes the fare estimate, and drives the booking widgets on
 * the home screen. A car type choice goes through SetBookingFleetAndCarType. That method may
 * request a new estimate, swap an unsupported payment method for the fleet default through
 * SetPaymentMethod, refresh the UI and queue the nearby-car runnable. UpdateEstimate and its reply
 * callback share _estimateRequest, so only the newest reply is applied to Estimate.
 * EstimatePressed reads the stored Estimate and either offers a quote and books at that price or
 * shows a disclaimer. The tip, car type and payment dialogs write their results back into
 * CurBooking and rebind the booking features.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Gms.Maps;
using NordeRo.GlobalBooker.Adapters;
using NordeRo.GlobalBooker.Fragments.DialogFragments;
using NordeRo.GlobalBooker.Fragments.ListFragments;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Utils;
using NordeRo.GlobalBooker.Models.BookingEvents;
using NordeRo.GlobalBooker.Networking.Booking;
using Android.App;
using NordeRo.GlobalBooker.Networking.Userfaves;
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.Models.Exceptions;
using GoogleMap = Android.Gms.Maps.GoogleMap;
using Android.Widget;
using Android.Views;
using AndroidX.Core.Content;
using NordeRo.GlobalBooker.Fragments.BottomSheetDialogFragments;
using NordeRo.GlobalBooker.Models;
using Android.OS;

using NordeRo.GlobalBooker.Networking;
using NordeRo.GlobalBooker.ResponseData.Payments;
using NordeRo.GlobalBooker.Security;
using NordeRo.GlobalBooker.Networking.Payments;
using NordeRo.GlobalBooker.DatabaseModels;
using NordeRo.GlobalBooker.Models.Exceptions.WalletErrors;

namespace NordeRo.GlobalBooker.Fragments
{
    public partial class HomeFragment : AndroidX.Fragment.App.Fragment, IOnMapReadyCallback, GoogleMap.IOnCameraMoveListener,
        GoogleMap.IOnCameraIdleListener, GoogleMap.IOnMyLocationButtonClickListener, Android.Gms.Maps.GoogleMap.IOnCameraMoveStartedListener, IBackButton
    {
        /// <summary>
        /// Resolves the passed fleet and car type against _hostConfiguration, so the booking stores
        /// copied names and identifiers from the configuration rather than the caller's objects.
        /// needUpdate records whether either identifier changed. The follow-up work after the
        /// comparisons runs only when something changed and both arguments are non-null; it covers
        /// the estimate, the payment check, the UI refresh and nearby cars.
        /// </summary>
        private void SetBookingFleetAndCarType(FleetDetails fleet, CarType carType, bool checkPaymentType)
        {
            if (CurBooking == null) return;
            bool needUpdate = false;
            // Passing two nulls clears both fields. The follow-up block further down needs
            // non-null arguments, so nothing is refreshed here for this case.
            if (fleet == null && carType == null)
            {
                needUpdate = true;

                CurBooking.CarType = null;
                CurBooking.Fleet = null;
            }
            else
            {
                var selectedFleet = _hostConfiguration?.GetFleet(fleet?.Identifier);
                var selectedCarType = selectedFleet?.FindCarType(carType?.Identifier);

                // CompareOrdinal treats two nulls as equal. An unresolved car type therefore
                // counts as unchanged when the booking has none. If the booking did have one, it
                // gets a pair whose identifier and name are null.
                if (string.CompareOrdinal(CurBooking?.CarType?.Identifier, selectedCarType?.Identifier) != 0)
                {
                    needUpdate = true;
                    CurBooking.CarType = new NameIdentifierPair
                    {
                        Identifier = selectedCarType?.Identifier?.Clone() as string,
                        Name = selectedCarType?.Name?.Clone() as string
                    };
                }

                if (string.CompareOrdinal(CurBooking?.Fleet?.Identifier, selectedFleet?.Identifier) != 0)
                {
                    needUpdate = true;
                    CurBooking.Fleet = new NameIdentifierPair
                    {
                        Identifier = selectedFleet?.Identifier?.Clone() as string,
                        Name = selectedFleet?.Name?.Clone() as string
                    };

                    // Preferred service stays selected across a fleet change only when the new
                    // fleet's preferred-service message matches the booking's current one. The
                    // message and enabled flag are then taken from the new fleet's setting, and
                    // enabled becomes false when that fleet has no setting.
                    if (_serviceDetails?.FleetSettings != null)
                    {
                        var selectedFleetSetting = _serviceDetails?.FleetSettings?.FirstOrDefault(fs => string.CompareOrdinal(fs.Identifier, selectedFleet?.Identifier) == 0);

                        if (CurBooking.IsPreferredService)
                        {
                            if (string.CompareOrdinal(CurBooking.PreferredServiceMessage, selectedFleetSetting?.PreferredServiceMessage) != 0)
                            {
                                CurBooking.IsPreferredService = false;
                            }
                        }

                        CurBooking.PreferredServiceMessage = selectedFleetSetting?.PreferredServiceMessage?.Clone() as string;
                        CurBooking.PreferredServiceEnabled = selectedFleetSetting?.PreferredServiceEnabled ?? false;
                    }
                }
            }

            if (needUpdate && carType != null && fleet != null)
            {
                // An estimate needs both pickup and destination. The price is reset with
                // ResetFixedPrice(true) before a fresh estimate is requested for the new
                // selection.
                if (CurBooking.Pickup != null && CurBooking.Destination != null)
                {
                    CurBooking.Price?.ResetFixedPrice(true);
                    UpdateEstimate();
                }

                // A payment method of None is never checked. Otherwise the current method counts
                // as valid only if the new fleet's PaymentMethods contains it; a missing setting
                // or list counts as invalid. An invalid method is replaced only when the fleet has
                // a default; with no default it is left unchanged and the UI is refreshed.
                if (checkPaymentType && CurBooking.PaymentMethod != BookingPaymentMethod.None)
                {
                    var fleetSetting =
                        _serviceDetails?.FleetSettings?.FirstOrDefault(fs =>
                            string.CompareOrdinal(fs.Identifier, fleet?.Identifier) == 0);
                    var isValidPaymentMethod = fleetSetting?.PaymentMethods?.Any(pm =>
                        pm.Equals(CurBooking.PaymentMethod)) == true;


                    if (!isValidPaymentMethod && fleetSetting?.DefaultPaymentMethod != null)
                    {
                        // Hides the progress bar and shows an alert naming the booking's payment
                        // method and the fleet default. Both names come from PaymentMethodName.
                        // The dialog's callback does nothing.
                        Activity?.RunOnUiThread(() =>
                        {
                            _progressBar.Visibility = ViewStates.Gone;
                            string message = Resources.GetString(Resource.String.invalid_payment_method_for_cartype);
                            string description = string.Format(message, PaymentMethodName((CurBooking?.PaymentMethod).Value), PaymentMethodName((fleetSetting?.DefaultPaymentMethod).Value));
                            LORRIRIAAlertDialogFragment alert = new LORRIRIAAlertDialogFragment(Resources.GetString(Resource.String.payment_type), description, () =>
                                    {
                                    });
                            alert.Show(ParentFragmentManager, "VerifyPromoCode");
                        });

                        // UpdateUI is not called on this branch. SetPaymentMethod rebinds the
                        // booking features only if the method actually changes.
                        SetPaymentMethod((fleetSetting?.DefaultPaymentMethod).Value);
                    }
                    else
                    {
                        UpdateUI();
                    }
                }
                else
                {
                    UpdateUI();
                }

                // Queued after every effective change, whichever payment branch ran.
                _nearbyCarHandler.Post(_nearbyCarRunnable);
            }
        }

        /// <summary>
        /// Does nothing when the method is unchanged. Switching to Card applies DefaultTip only for
        /// a home pickup location that has a default tip, and sets _skipPaymentMethodUpdate. Any
        /// other method, None included, clears the tip and preferred service. BindBookingFeatures
        /// then redraws the screen from the changed booking.
        /// </summary>
        private void SetPaymentMethod(BookingPaymentMethod paymentMethod)
        {
            var needUpdate = CurBooking.PaymentMethod != paymentMethod;

            if (needUpdate)
            {
                CurBooking.PaymentMethod = paymentMethod;

                if (paymentMethod == BookingPaymentMethod.Card)
                {
                    var homeLocation = GlobalBookerModel.Instance.IsHomeLocation(CurBooking?.Pickup?.Address?.GEOLocation);
                    if (homeLocation && DefaultTip != null)
                    {
                        CurBooking.Tip = DefaultTip;
                    }
                    _skipPaymentMethodUpdate = true;

                }
                else
                {
                    if (CurBooking.Tip != null)
                    {
                        CurBooking.Tip = null;
                    }

                    CurBooking.IsPreferredService = false;
                }

                BindBookingFeatures();

            }
        }

        /// <summary>
        /// A fleet-specific label wins when the booking's current fleet gives a non-blank one for
        /// this method. For example, a Card facility labelled "Credit card" returns that text,
        /// while a blank label falls back to the built-in card string. None, and any value not in
        /// the switch, read as cash.
        /// </summary>
        private string PaymentMethodName(BookingPaymentMethod paymentMethod)
        {
            var fleetSetting = _serviceDetails?.FleetSettings?.FirstOrDefault(fs => string.CompareOrdinal(fs.Identifier, CurBooking?.Fleet?.Identifier) == 0);
            var label = fleetSetting?.BookingPaymentFacilities
                ?.FirstOrDefault(bpf => bpf.PaymentFacility == paymentMethod)?.Label;

            if(!string.IsNullOrWhiteSpace(label))
            {
                return label;
            }

            switch (paymentMethod)
            {
                case BookingPaymentMethod.None:
                    return Resources.GetString(Resource.String.cash);
                case BookingPaymentMethod.Cash:
                    return Resources.GetString(Resource.String.cash);
                case BookingPaymentMethod.Account:
                    return Resources.GetString(Resource.String.account);
                case BookingPaymentMethod.Card:
                    return Resources.GetString(Resource.String.card);
                case BookingPaymentMethod.Other:
                    return Resources.GetString(Resource.String.other);

            }

            return Resources.GetString(Resource.String.cash);

        }

        /// <summary>
        /// Writes the destination text first and clears Estimate when there is no destination. It
        /// then sets whether the book buttons are enabled and which destination panels are visible,
        /// and finally rebinds the booking features.
        /// </summary>
        private void UpdateUI()
        {
            if (_txtDestinationAddress != null)
            {
                if (CurBooking?.Destination != null)
                {
                    _txtDestinationAddress.Text = (CurBooking?.Destination?.Address).HomeScreenAddress;
                }
                else
                {
                    _txtDestinationAddress.Text = null;
                    Estimate = null;
                }
            }

            // Only an explicit IsServiced of false disables this; a null value does not. In this
            // case the button enabled states are left as they were.
            bool bothDisabled = CurBooking == null || _serviceDetails?.IsServiced == false;

            if (bothDisabled)
            {
                _llShowDestination.Visibility = ViewStates.Gone;
                _rlDestinationDetails.Visibility = ViewStates.Gone;

            }
            else
            {
                // With a destination set, both buttons follow whether its location is valid, and
                // panel visibility is left untouched.
                if (CurBooking.Destination != null)
                {
                    _btnBookNow.Enabled = CurBooking?.Destination?.Address?.GEOLocation?.IsValidLocation() == true;
                    _btnBookLater.Enabled = CurBooking?.Destination?.Address?.GEOLocation?.IsValidLocation() == true;
                }
                else
                {
                    // With no destination, an optional-destination service enables booking and
                    // shows the row for adding a destination. A required-destination service shows
                    // the details panel with a red "destination required" hint.
                    if (_serviceDetails?.ServiceSettings?.BookingDestinationOptional == true)
                    {
                        _btnBookNow.Enabled = true;
                        _btnBookLater.Enabled = true;
                        _llShowDestination.Visibility = ViewStates.Visible;
                        _rlDestinationDetails.Visibility = ViewStates.Gone;
                        _hideDestinationView.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        // Destination is null on this branch, so these expressions are false and
                        // both buttons end up disabled.
                        _btnBookNow.Enabled = CurBooking?.Destination?.Address?.GEOLocation?.IsValidLocation() == true;
                        _btnBookLater.Enabled = CurBooking?.Destination?.Address?.GEOLocation?.IsValidLocation() == true;

                        _llShowDestination.Visibility = ViewStates.Gone;
                        _rlDestinationDetails.Visibility = ViewStates.Visible;
                        _txtDestinationAddress.SetHintTextColor(ContextCompat.GetColorStateList(Activity, Android.Resource.Color.HoloRedDark));
                        _txtDestinationAddress.Hint = Resources.GetString(Resource.String.destination_required);
                        _hideDestinationView.Visibility = ViewStates.Gone;
                    }
                }

            }
            BindBookingFeatures();
        }
        public HomeFragment Fragment()
        {
            return this;
        }
        /// <summary>
        /// Falls back to the first configured fleet when the booking has no fleet or its identifier
        /// is not found. It returns null only when there is no configuration or no fleets.
        /// </summary>
        public FleetDetails BookingFleet()
        {
            var fleet = _hostConfiguration?.Fleets?.FirstOrDefault(f => string.CompareOrdinal(f.Identifier, CurBooking?.Fleet?.Identifier) == 0);
            if (fleet == null)
                return _hostConfiguration?.Fleets?.FirstOrDefault();
            else
                return fleet;
        }

        /// <summary>
        /// Returns the "any" string when the booking fleet has no car type matching the booking's
        /// identifier.
        /// </summary>
        public string CarTypeAlias()
        {
            var fleet = BookingFleet();

            var carType = BookingCarType(fleet);

            return carType != null ? carType?.Alias() : Resources.GetString(Resource.String.any);
        }

        /// <summary>
        /// Matches on identifier within the given fleet only. It returns null when none of that
        /// fleet's car types has the booking's identifier.
        /// </summary>
        public CarType BookingCarType(FleetDetails fleet)
        {
            if (fleet == null) return null;

            return fleet.CarTypes?.FirstOrDefault(ct => string.CompareOrdinal(ct.Identifier, CurBooking?.CarType?.Identifier) == 0);
        }

        /// <summary>
        /// A valid pickup location chooses home defaults when it is a home location and roaming
        /// defaults otherwise. Without a valid pickup it returns null.
        /// </summary>
        public CustomerBookingDefaults BookingDefaults()
        {
            if (CurBooking?.Pickup?.Address?.GEOLocation.IsValidLocation() == true)
            {
                var isHomeLocation = GlobalBookerModel.Instance.IsHomeLocation(CurBooking?.Pickup?.Address?.GEOLocation);
                return isHomeLocation ? GlobalBookerModel.Instance.HomeBookingDefaults : GlobalBookerModel.Instance.RoamingBookingDefaults;
            }

            return null;
        }

        /// <summary>
        /// Estimate is cleared at once, while the adapter reset runs on the UI thread.
        /// </summary>
        private void ResetEstimate()
        {
            Estimate = null;
            Activity?.RunOnUiThread(() =>
            {
                _carousalCardAdapter?.ResetEstimate();
            });
        }

        /// <summary>
        /// Clears Estimate and passes the adapter null data with the flag true; the reply passes
        /// the flag as false. The request object returned by RetrieveServiceEstimate is kept in
        /// _estimateRequest, which the reply compares against.
        /// </summary>
        private void UpdateEstimate(Action<ServiceEstimateResponseData> callbackAction = null)
        {
            Estimate = null;
            Activity?.RunOnUiThread(() =>
            {
                _carousalCardAdapter?.UpdateEstimate(null,true);
            });

            // Staleness is decided by comparing request objects.
            _estimateRequest = GlobalBookerModel.Instance.RetrieveServiceEstimate(CurBooking, (data, request) =>
            {
                Activity?.RunOnUiThread(() =>
                {
                    // Only the reply for the latest request is applied; a reply to a superseded
                    // request leaves a pending or current estimate as it is and still calls the
                    // callback, with null, so callers always get one answer.
                    if (request == _estimateRequest)
                    {
                        Estimate = data;

                        _carousalCardAdapter?.UpdateEstimate(data, false);
                        callbackAction?.Invoke(data);
                    }
                    else
                    {
                        // When no request is recorded, a late reply still clears the estimate and
                        // the adapter instead of leaving old data shown.
                        if (_estimateRequest == null)
                        {
                            Estimate = null;

                            _carousalCardAdapter?.UpdateEstimate(null, false);
                        }
                        callbackAction?.Invoke(null);
                    }
                });
            });
        }

        /// <summary>
        /// Rounds each positive toll figure to a whole number with banker's rounding and returns
        /// the larger one; missing or non-positive figures count as 0. For example, IncTolls 12.5
        /// gives 12 and ExcTolls 11.6 gives 12, so the result is 12; IncTolls 13.5 would give 14.
        /// The cast to long only drops a fraction that is already zero.
        /// </summary>
        long EstimateAmount(ServiceEstimateResponseData estimate)
        {
            var incToll = 0.0;
            var excToll = 0.0;
            long amountToTake = 0;

            if ((estimate?.IncTolls).GetValueOrDefault(0) > 0)
            {
                incToll = Math.Round((double)estimate?.IncTolls, MidpointRounding.ToEven);
            }

            if ((estimate?.ExcTolls).GetValueOrDefault(0) > 0)
            {
                excToll = Math.Round((double)estimate?.ExcTolls, MidpointRounding.ToEven);
            }

            amountToTake = (long)Math.Max(incToll, excToll);

            return amountToTake;
        }
        /// <summary>
        /// With buttonPressed false, no dialogs are shown: a quote fleet books straight away, and a
        /// missing destination just returns.
        /// </summary>
        public void EstimatePressed(bool buttonPressed = true)
        {
            if (_serviceDetails?.IsServiced == false) return;

            // addTip starts true for any positive booking tip. If the tip equals DefaultTip, or
            // there is no tip and no non-zero default, the fleet's AddTipToQuotedFare decides
            // instead. For example, a custom 15 tip keeps true, while an untouched default tip of
            // 10 follows the fleet flag.
            bool addTip = (CurBooking?.Tip?.Amount).GetValueOrDefault(0) > 0;
            var fleet = BookingFleet();

            if ((CurBooking?.Tip != null && CurBooking.Tip.Equals(DefaultTip)) || (CurBooking?.Tip == null && (DefaultTip == null || DefaultTip?.Amount == 0)))
            {
                addTip = fleet?.AddTipToQuotedFare ?? false;
            }

            string tipString = string.Empty;
            // Any tip type other than Amount is shown as a percentage. For example, 10 gives
            // "10%", and an amount of 5 with symbol "$" gives "$5".
            if (addTip && (CurBooking?.Tip?.Amount).GetValueOrDefault(0) > 0)
            {
                if (CurBooking?.Tip?.TipType != TipType.Amount)
                {
                    tipString = $"{CurBooking?.Tip?.Amount}%";
                }
                else
                {
                    tipString = $"{Estimate?.CurrencySymbol}{CurBooking?.Tip?.Amount}";
                }
            }

            // dont fetch estimate if destination is null
            if (CurBooking?.Destination == null || CurBooking?.Destination?.Address?.GEOLocation?.IsValidLocation() == false)
            {
                if (buttonPressed)
                {
                    var estimateDialog = new EstimateBottomSheetDialogFragment(() =>
                    {
                    });
                    estimateDialog.Show(ParentFragmentManager, "Select Destination Dialog");

                }
                return;
            }

            // With no estimate yet, this only starts a fetch with an empty callback. The user has
            // to press again once the reply has arrived.
            if (Estimate == null)
            {
                UpdateEstimate((estimateResponse) =>
                {
                });
                return;
            }

            // Both the prompt's Accept and the non-button path fix the price as a Quote of
            // EstimateAmount, copy the estimate's currency, clear the tip and then click Book Now.
            // The quote text uses the same rounded amount.
            if (fleet?.PriceQuoteEnabled == true)
            {
                if (buttonPressed)
                {
                    string amount = $"{Estimate.CurrencySymbol}{EstimateAmount(Estimate)}";

                    var title = string.Format(Resources.GetString(Resource.String.quote_for_trip), amount);

                    Activity?.RunOnUiThread(() =>
                    {
                        var confirmationPromptFragment = new QuoteConfirmationPromptFragment(title, tipString, result =>
                        {
                            switch (result)
                            {
                                case ResultType.Accept:
                                    {
                                        CurBooking.Price = new BookingPrice
                                        {
                                            Type = BookingPriceType.Quote,
                                            Amount = EstimateAmount(Estimate),
                                        };
                                        CurBooking.CurrencySymbol = Estimate?.CurrencySymbol?.Clone() as string;
                                        CurBooking.CurrencyCode = Estimate?.CurrencyCode?.Clone() as string;
                                        CurBooking.Tip = null;

                                        // book
                                        _btnBookNow.PerformClick();
                                    }
                                    break;

                                default:
                                    {
                                    }
                                    break;
                            }
                        });
                        // nameof(addTip) makes the fragment tag the literal "addTip".
                        confirmationPromptFragment.Show(ParentFragmentManager, nameof(addTip));
                    });
                }
                else
                {

                    CurBooking.Price = new BookingPrice
                    {
                        Type = BookingPriceType.Quote,
                        Amount = EstimateAmount(Estimate),
                    };
                    CurBooking.CurrencySymbol = Estimate?.CurrencySymbol?.Clone() as string;
                    CurBooking.CurrencyCode = Estimate?.CurrencyCode?.Clone() as string;
                    CurBooking.Tip = null;

                    // book
                    _btnBookNow.PerformClick();
                }
                return;
            }
            // estimate disclaimer
            else
            {
                // Fleets without price quotes only get a disclaimer, and the booking's price is
                // not changed.
                var alert = new LORRIRIAAlertDialogFragment(Resources.GetString(Resource.String.fare_estimate_disclaimer_title),
                    Resources.GetString(Resource.String.fare_estimate_disclaimer_message), null);

                alert.Show(ParentFragmentManager, "Estimate Disclaimer Message");

                return;
            }
        }

        /// <summary>
        /// Offers only the fleets active for the current area, with the booking's resolved fleet
        /// and car type preselected. The choice goes through SetBookingFleetAndCarType with the
        /// payment check turned on, so an unsupported payment method may be replaced.
        /// </summary>
        public void CarTypePressed()
        {
            if (CurBooking == null) return;

            var fleets = _serviceDetails?.GetActiveFleetsForArea(_hostConfiguration.Fleets);
            var bookingFleet = BookingFleet();
            var bookingCarType = BookingCarType(bookingFleet);

            var fragment = new CarTypeSelectionDialogFragment(fleets, bookingFleet, bookingCarType, (fleet, carType) =>
            {
                SetBookingFleetAndCarType(fleet, carType, true);
                BindBookingFeatures();
            });
            fragment.Show(ParentFragmentManager, Resources.GetString(Resource.String.select_car_type));
        }

        public void TipsPressed()
        {
            if (CurBooking == null) return;

            // Tips are offered only when the service lists at least one tip and has a default
            // payment gateway; otherwise an alert titled with the configured tip label is shown.
            if (_serviceDetails?.Tips == null || _serviceDetails?.Tips?.Count == 0 ||
                _serviceDetails?.DefaultPaymentGateway == null)
            {
                var alert = new LORRIRIAAlertDialogFragment(GlobalBookerModel.Instance?.AppConfiguration?.TipLabel, Resources.GetString(Resource.String.service_not_available), null);

                alert.Show(ParentFragmentManager, "Invalid Tip Dialog");
            }
            else
            {
                // The dialog edits a clone, so dismissing it leaves the booking's tip alone. The
                // chosen tip is cloned again before it is stored, and TipsCarouselSelected is set.
                var tip = CurBooking?.Tip?.Clone() as TipInfo;
                var fragment = new TipSelectionDialogFragment(tip, false, (tip) =>
                {
                      TipsCarouselSelected = true;
                      CurBooking.Tip = tip?.Clone() as TipInfo;
                      BindBookingFeatures();
                });
                fragment.Show(ParentFragmentManager, "Select Tip");
            }

        }

        /// <summary>
        /// Uses the settings of the booking's resolved fleet, which may be null if the service has
        /// none for it. The selection goes through SetPaymentMethod, so the card-tip and
        /// preferred-service rules apply.
        /// </summary>
        public void PaymentMethodPressed()
        {
            if (CurBooking == null) return;

            var bookingFleet = BookingFleet();
            var fleetSetting = _serviceDetails?.FleetSettings?.FirstOrDefault(fs => string.CompareOrdinal(fs.Identifier, bookingFleet?.Identifier) == 0);
            var fragment = new PaymentSelectionDialogFragment(fleetSetting, (CurBooking?.PaymentMethod).Value, false, fleetSetting?.BookingPaymentFacilities, (paymentMethod) =>
            {
                SetPaymentMethod(paymentMethod);
            });
            fragment.Show(ParentFragmentManager, "Select Payment Type");
        }
    }
}

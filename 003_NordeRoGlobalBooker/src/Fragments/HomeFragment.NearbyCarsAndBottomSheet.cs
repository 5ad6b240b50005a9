/*
 * Decides what the home screen offers for a chosen pickup point and wires the destination and
 * quote actions of its bottom sheet. HandleNearbyCars asks GlobalBookerModel whether the location
 * is serviced. It then either rebuilds CurBooking from the customer's home or roaming defaults or,
 * when the answer equals the cached _serviceDetails and a booking exists, only refreshes the
 * booking's pickup. The booking and a success flag go back through callbackAction.
 * SetupBottomSheet builds three handlers over the shared CurBooking and hands them to
 * BottomBehaviour; each one that books stamps an estimate onto the booking as a quote price, then
 * clicks Book Now.
 */
#region Imports

using System;
using System.Linq;

using Android.Gms.Maps;
using Android.Views;

using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;

using NordeRo.GlobalBooker.Activities;
using NordeRo.GlobalBooker.CustomControl;
using NordeRo.GlobalBooker.Fragments.DialogFragments;
using NordeRo.GlobalBooker.Fragments.BottomSheetDialogFragments;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Managers;
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.RequestData;
using NordeRo.GlobalBooker.ResponseData;

using View = Android.Views.View;

#endregion

namespace NordeRo.GlobalBooker.Fragments
{
    public partial class HomeFragment : Fragment, IOnMapReadyCallback, GoogleMap.IOnCameraMoveListener, GoogleMap.IOnCameraIdleListener, GoogleMap.IOnMyLocationButtonClickListener, GoogleMap.IOnCameraMoveStartedListener, IBackButton
    {
        #region Methods

        /// <summary>
        /// Work after the null check is asynchronous: results arrive in the
        /// GetServiceAvailabilityData callback. Callers must therefore rely on callbackAction,
        /// which receives the current booking (possibly null), a failure message (set only for a
        /// newly unserviced area) and whether booking is possible.
        /// </summary>
        public void HandleNearbyCars(bool isGeocodeQuery, GEOLocation geocodeLocation, Action<BookingDetails, string, bool> callbackAction, string failedMessage = "")
        {
            var model = GlobalBookerModel.Instance;

            // A null location stops here: the error goes to the hosting HomeActivity, the progress
            // bar is never shown and callbackAction is not invoked.
            if (geocodeLocation == null)
            {
                (Activity as HomeActivity)?.OnError(Resources.GetString(Resource.String.invalid_location));
                return;
            }

            ((View)_progressBar).Visibility = ViewStates.Visible;

            var syuReq = new ServiceAvailabilityRequestData()
            {
                Location = geocodeLocation
            };

            // The Nearby query type selects the availability lookup; the details passed to this
            // lambda drive every branch below.
            model.GetServiceAvailabilityData(ServiceAvailabilityAPIType.Nearby, syuReq, (details) =>
            {
                // Only these visibility changes are posted to the UI thread; the booking logic
                // after this block runs directly in the callback.
                Activity?.RunOnUiThread(() =>
                {
                    ((View)_progressBar).Visibility = ViewStates.Gone;

                    //Show Current Location Icon and bottom Ride-Pay arena only in Map-Mode
                    _imgUserLocation.Visibility = ViewStates.Visible;
                    // Ride-Pay visibility is recalculated only after a move made through the
                    // my-location button. It is shown only when the current pickup lies inside
                    // home boundaries and the area is serviced.
                    if (_mapMoveByLocationButton)
                    {
                        ((HomeActivity)Activity).ShowHideRidePayForUserLocation(GlobalBookerModel.Instance.IsHomeLocation(CurBooking?.Pickup?.Address?.GEOLocation) && details.IsServiced);
                    }
                });

                // A changed availability result, or no booking yet, forces a full rebuild of
                // CurBooking. Equal details with an existing booking take the lighter else branch,
                // which keeps the booking and swaps only its pickup. Equality is whatever
                // object.Equals yields for this details type.
                if (!object.Equals(details, _serviceDetails) || CurBooking == null)
                {
                    // Caching the result here means the next call with equal details takes the
                    // refresh-only branch.
                    _serviceDetails = details;
                    CurBooking = null;

                    if (details.IsServiced)
                    {
                        _llServicedAreaBookingOptions.Visibility = ViewStates.Visible;
                        _llNonServicedAreaBookingOptions.Visibility = ViewStates.Gone;

                        _checkNearbyCars = true;
                        // _checkNearbyCars is set true whenever the nearby-car runnable is posted
                        // here, and false in both unserviced branches.
                        _nearbyCarHandler.Post(_nearbyCarRunnable);

                        _serviceFailureMessage = string.Empty;
                        DefaultTip = null;

                        // _bookingAddress holds either a plain Address, which is wrapped as an
                        // Address-type BookingLocation, or a BookingLocation, which is used as the
                        // same instance. In that second case, setting Remark below also changes
                        // the object held in _bookingAddress.
                        var c = _bookingAddress.GetType() == typeof(Address)
                            ? new BookingLocation { Address = (Address)_bookingAddress, AddressType = LocationAddressType.Address }
                            : (BookingLocation)_bookingAddress;

                        if (_selectedRemark != null)
                        {
                            // Cloning keeps the booking's remark separate from _selectedRemark, so
                            // later edits to one don't change the other.
                            c.Remark = _selectedRemark?.Clone() as NameIdentifierPair;
                        }

                        // A fresh booking starts as next-available with only a pickup; fleet, car
                        // type, payment method and tip are filled in below.
                        CurBooking = new BookingDetails { Pickup = c, RequestedDateType = BookingDateType.NextAvailable };

                        UpdateTimeZone();

                        // Home versus roaming decides the remarks, the customer defaults and the
                        // host configuration used for the rest of the rebuild.
                        var isInHomeBoundaries = model.IsHomeLocation(CurBooking.Pickup?.Address?.GEOLocation);
                        SetRemarks(isInHomeBoundaries);

                        var customerDefault = isInHomeBoundaries ? model.HomeBookingDefaults : model.RoamingBookingDefaults;

                        // With no defaults for this scope nothing below runs: the buttons keep
                        // their previous state and callbackAction is not invoked on this call.
                        if (customerDefault != null)
                        {
                            _hostConfiguration = isInHomeBoundaries ? model.HostConfigurationHome : model.HostConfigurationRoaming;

                            FleetDetails defaultFleet = null;
                            CarType defaultCarType = null;

                            // Only fleets active for this area are candidates; the host
                            // configuration's fleet list is filtered by the new service details.
                            var activeFleets = _serviceDetails.GetActiveFleetsForArea(_hostConfiguration.Fleets);

                            if (activeFleets?.Count > 0)
                            {
                                // The customer's default fleet counts only if it is among the
                                // active fleets, matched by exact ordinal identifier.
                                defaultFleet = activeFleets?.FirstOrDefault(af => string.CompareOrdinal(af.Identifier, customerDefault?.FleetID) == 0);

                                if (defaultFleet != null)
                                {
                                    defaultCarType = defaultFleet?.CarTypes?.FirstOrDefault(ct => string.CompareOrdinal(ct.Identifier, customerDefault?.CarTypeID) == 0);
                                }

                                // Fallback example: defaults name fleet F2 with car type X, but
                                // only F1 is active here. defaultFleet stays null, so the first
                                // active fleet F1 and its DefaultCarType are used. The same
                                // fallback applies when F2 is active but has no car type X.
                                if (defaultCarType == null)
                                {
                                    defaultFleet = activeFleets[0];
                                    defaultCarType = defaultFleet?.DefaultCarType;

                                    // The customer's default car type is looked up in the whole
                                    // host configuration, not the active list, so the dialog can
                                    // name it even though it isn't offered in this area.
                                    var customerFleet = _hostConfiguration.GetFleet(customerDefault?.FleetID);
                                    var customerDefaultCarType = customerFleet.FindCarType(customerDefault?.CarTypeID);

                                    // The dialog appears only when that car type resolves to a
                                    // non-blank name; otherwise the fallback is applied without
                                    // telling the user.
                                    if (!string.IsNullOrWhiteSpace(customerDefaultCarType?.Name))
                                    {
                                        var title = this.Resources.GetString(Resource.String.car_type);
                                        var message = string.Format(this.Resources.GetString(Resource.String.default_car_type_not_in_area), customerDefaultCarType?.Name, defaultCarType?.Name);
                                        // The first button only dismisses. The second saves a
                                        // cloned defaults record carrying the fallback fleet and
                                        // car type for the same home or roaming scope, and ignores
                                        // the result of that save.
                                        var dialogFragment = new LORRIRIAAlertDialogWithTwoButtons(title, message, this.Resources.GetString(Resource.String.ok), this.Resources.GetString(Resource.String.ok_and_update_default),
                                                                                              firstCallbackAction: () => { },
                                                                                              secondCallbackAction: () =>
                                                                                              {
                                                                                                  var cbd = customerDefault?.Clone() as CustomerBookingDefaults;
                                                                                                  cbd.CarTypeID = defaultCarType?.Identifier?.Clone() as string;
                                                                                                  cbd.FleetID = defaultFleet?.Identifier?.Clone() as string;

                                                                                                  GlobalBookerModel.Instance.ChangeDefaults(cbd, null, isInHomeBoundaries, (s) => { });
                                                                                              });

                                        dialogFragment.Show(ParentFragmentManager, "Non Matching Car Type");
                                    }
                                }

                                // Called with checkPaymentType false; the payment method is
                                // assigned explicitly right after.
                                SetBookingFleetAndCarType(defaultFleet, defaultCarType, checkPaymentType: false);

                                var fleetSettings = _serviceDetails?.FleetSettings?.FirstOrDefault(fs => string.CompareOrdinal(fs.Identifier, defaultFleet?.Identifier) == 0);

                                // The customer's default payment method is kept only when the
                                // chosen fleet's settings list it; otherwise the fleet's own
                                // default payment method is used.
                                if (fleetSettings?.PaymentMethods?.Any(pm => pm == customerDefault?.PaymentMethod) == true)
                                {
                                    CurBooking.PaymentMethod = (BookingPaymentMethod)(customerDefault?.PaymentMethod);
                                }
                                else
                                {
                                    CurBooking.PaymentMethod = (BookingPaymentMethod)(fleetSettings?.DefaultPaymentMethod);
                                }

                                // Default tips come from customer defaults only inside home
                                // boundaries; when roaming, DefaultTip stays null from the reset
                                // above.
                                if (isInHomeBoundaries && !string.IsNullOrWhiteSpace(customerDefault?.TipID))
                                {
                                    DefaultTip = _serviceDetails?.Tips?.FirstOrDefault(t => string.CompareOrdinal(t?.Identifier, customerDefault?.TipID) == 0);
                                }

                                // Even when a default tip is found, it is attached only to card
                                // payments.
                                if (CurBooking.PaymentMethod == BookingPaymentMethod.Card && DefaultTip != null)
                                {
                                    CurBooking.Tip = DefaultTip;
                                }

                                EnableDisableButtons(isEnabled: true);

                                callbackAction?.Invoke(CurBooking, null, true);
                            }
                            else
                            {
                                // No active fleets: the booking keeps its pickup but gets no fleet
                                // or car type, and the caller is told booking isn't possible.
                                EnableDisableButtons(isEnabled: false);

                                callbackAction?.Invoke(CurBooking, null, false);
                            }
                        }
                    }
                    else
                    {
                        _llServicedAreaBookingOptions.Visibility = ViewStates.Gone;
                        _llNonServicedAreaBookingOptions.Visibility = ViewStates.Visible;

                        _checkNearbyCars = false;
                        // Remarks are dropped for an unserviced area, while the pickup still
                        // carries any selected remark.
                        _remarks = null;

                        var c = _bookingAddress.GetType() == typeof(Address)
                        ? new BookingLocation { Address = (Address)_bookingAddress, AddressType = LocationAddressType.Address }
                        : (BookingLocation)_bookingAddress;

                        if (_selectedRemark != null)
                        {
                            c.Remark = _selectedRemark?.Clone() as NameIdentifierPair;
                        }

                        CurBooking = new BookingDetails { Pickup = c, RequestedDateType = BookingDateType.NextAvailable };

                        EnableDisableButtons(isEnabled: false);

                        // This is the only path that passes the service's failure message on to
                        // the caller.
                        callbackAction?.Invoke(CurBooking, details.ServiceFailureMessage, false);
                    }
                }
                else
                {
                    // Refresh-only path: the availability result is unchanged, so fleet, car type,
                    // payment method and tip from the earlier rebuild stay on CurBooking.
                    if (details?.IsServiced == true)
                    {
                        _llServicedAreaBookingOptions.Visibility = ViewStates.Visible;
                        _llNonServicedAreaBookingOptions.Visibility = ViewStates.Gone;

                        _checkNearbyCars = true;
                        _nearbyCarHandler.Post(_nearbyCarRunnable);

                        _serviceFailureMessage = string.Empty;

                        var c = _bookingAddress.GetType() == typeof(Address)
                            ? new BookingLocation { Address = (Address)_bookingAddress, AddressType = LocationAddressType.Address }
                            : (BookingLocation)_bookingAddress;

                        if (_selectedRemark != null)
                        {
                            c.Remark = _selectedRemark.Clone() as NameIdentifierPair;
                        }

                        CurBooking.Pickup = c;

                        EnableDisableButtons(isEnabled: true);

                        // The estimate is refreshed only when a valid destination already exists,
                        // because the new pickup changes the trip.
                        if (CurBooking.Destination?.Address?.GEOLocation?.IsValidLocation() == true)
                        {
                            UpdateEstimate(null);
                        }

                        callbackAction?.Invoke(CurBooking, null, true);
                    }
                    else
                    {
                        _llServicedAreaBookingOptions.Visibility = ViewStates.Gone;
                        _llNonServicedAreaBookingOptions.Visibility = ViewStates.Visible;

                        _checkNearbyCars = false;
                        _remarks = null;

                        // An existing booking is kept but stripped of tip and fixed-price
                        // settings. Unlike the rebuild path, the caller receives a null message
                        // here.
                        if (CurBooking != null)
                        {
                            CurBooking.Tip = null;
                            CurBooking.FixedPriceEnabled = false;

                            var c = _bookingAddress.GetType() == typeof(Address)
                            ? new BookingLocation { Address = (Address)_bookingAddress, AddressType = LocationAddressType.Address }
                            : (BookingLocation)_bookingAddress;

                            if (_selectedRemark != null)
                            {
                                c.Remark = _selectedRemark?.Clone() as NameIdentifierPair;
                            }

                            CurBooking.Pickup = c;
                        }

                        EnableDisableButtons(isEnabled: false);

                        callbackAction?.Invoke(CurBooking, null, false);
                    }
                }
            });
        }

        /// <summary>
        /// fleet, tipString and buttonPressed are captured by the handlers built here, so the
        /// handlers see the values from this call. Each handler reads CurBooking only when it runs.
        /// </summary>
        public void SetupBottomSheet(FleetDetails fleet, string tipString, bool buttonPressed)
        {
            // Without an Activity no handlers are built or installed, because every handler needs
            // it for casts, dialogs and UI-thread posts.
            if (Activity == null) return;

            // Opens destination selection as a fragment centred on the map camera's target,
            // preloaded with any current destination.
            Action destinationAddressQueryHandler = () =>
            {
                var isHomeLocation = GlobalBookerModel.Instance.IsHomeLocation(CurBooking?.Pickup?.Address?.GEOLocation);
                var geocodeLoc = new GEOLocation(_map?.CameraPosition?.Target);
                var roamingEnabled = GlobalBookerModel.Instance.AppConfiguration?.RoamingEnabled ?? false;

                // The current estimate is cleared and any pending estimate request is cancelled
                // before a new destination is chosen.
                ResetEstimate();
                _estimateRequest?.Cancel();

                // Geocoder choice example: roaming enabled with a pickup outside home boundaries
                // uses _roamingGeocodeService. Every other case, including roaming disabled, uses
                // _homeGeocodeService.
                FragmentsManager.Instance.AddFragment(
                    (AppCompatActivity)(Activity),
                    Resource.Id.frameContainer,
                    new AddressSelectionFragment(
                        geocodeLoc,
                        CurBooking?.Destination,
                        false,
                        false,
                        roamingEnabled ? isHomeLocation ? _homeGeocodeService : _roamingGeocodeService : _homeGeocodeService,
                        onAddressSelected: (location, fragment) =>
                        {
                            if (CurBooking != null)
                            {
                                ResetEstimate();
                                // The price is reset to None so a quote for the old destination
                                // doesn't stay on the booking after the destination changes.
                                CurBooking.Price = new BookingPrice { Type = BookingPriceType.None };
                                CurBooking.Destination = location;
                            }
                            // The selection fragment is removed before the UI refresh and the new
                            // estimate request.
                            FragmentsManager.Instance.RemoveFragment((AppCompatActivity)(Activity), fragment, true, true);

                            Activity?.RunOnUiThread(() =>
                            {
                                UpdateUI();

                                UpdateEstimate((data) =>
                                {
                                    // An estimate counts as successful when its ToString text is
                                    // non-blank; that same text goes into the quote title. A
                                    // successful estimate for a fleet without quotes shows nothing
                                    // further here.
                                    if (!string.IsNullOrWhiteSpace(data?.ToString()))
                                    {
                                        if (fleet?.PriceQuoteEnabled == true)
                                        {
                                            var title = string.Format(Resources.GetString(Resource.String.quote_for_trip), data.ToString());

                                            //Acceptance will be via modal bottom sheet
                                            Activity?.RunOnUiThread(() =>
                                            {
                                                // Accepting fixes the estimated amount and currency
                                                // on the booking as a quote. Declining the tip
                                                // clears it and refreshes the carousel so its cards
                                                // stop showing it. Then Book Now is clicked
                                                // programmatically.
                                                Action<bool> includeAndBook = (includeTip) =>
                                                {
                                                    CurBooking.Price = new BookingPrice { Type = BookingPriceType.Quote, Amount = (float)EstimateAmount(data) };
                                                    CurBooking.CurrencySymbol = data?.CurrencySymbol?.Clone() as string;
                                                    CurBooking.CurrencyCode = data?.CurrencyCode?.Clone() as string;

                                                    if (!includeTip)
                                                    {
                                                        CurBooking.Tip = null;
                                                        _carousalCardAdapter?.NotifyDataSetChanged();
                                                    }
                                                    _btnBookNow.PerformClick();
                                                };
                                                (new AcceptQuoteAndBookBottomSheetDialogFragment(title, includeAndBook, (AppCompatActivity)(Activity), tipString)).Show(ParentFragmentManager, "Quote Dialog");
                                            });
                                        }
                                    }
                                    else
                                    {
                                        // A failed estimate shows an error whose title depends on
                                        // whether the fleet uses quotes or plain estimates.
                                        if (fleet?.PriceQuoteEnabled == true)
                                        {
                                            LORRIRIAAlertDialogFragment dialogFragment = new LORRIRIAAlertDialogFragment(Resources.GetString(Resource.String.quote),
                                                                                                               Resources.GetString(Resource.String.unable_to_estimate), null);
                                            dialogFragment.Show(ParentFragmentManager, "Estimate Error Dialog");
                                        }
                                        else
                                        {
                                            LORRIRIAAlertDialogFragment dialogFragment = new LORRIRIAAlertDialogFragment(Resources.GetString(Resource.String.estimate),
                                                                                                               Resources.GetString(Resource.String.unable_to_estimate), null);
                                            dialogFragment.Show(ParentFragmentManager, "Estimate Error Dialog");
                                        }
                                    }
                                });
                            });
                        },
                        backButtonClicked: (fragment) =>
                        {
                            FragmentsManager.Instance.RemoveFragment((AppCompatActivity)(Activity), fragment, true, true);
                        },
                        isHomeBooking: !IsHomeBooking()), false, null, false);
            };

            // Acts only when an estimate exists and the captured fleet has quotes enabled;
            // otherwise the estimate is ignored.
            Action<ServiceEstimateResponseData> quoteHandler = (data) =>
            {
                if (data != null)
                {
                    if (fleet?.PriceQuoteEnabled == true)
                    {
                        // When buttonPressed is true, the user confirms through the quote sheet,
                        // with a choice about the tip, and the direct booking below is skipped.
                        if (buttonPressed)
                        {
                            var title = string.Format(Resources.GetString(Resource.String.quote_for_trip), data.ToString());

                            Activity?.RunOnUiThread(() =>
                            {
                                Action<bool> includeAndBook = (includeTip) =>
                                {
                                    CurBooking.Price = new BookingPrice { Type = BookingPriceType.Quote, Amount = (float)EstimateAmount(data) };
                                    CurBooking.CurrencySymbol = data?.CurrencySymbol?.Clone() as string;
                                    CurBooking.CurrencyCode = data?.CurrencyCode?.Clone() as string;

                                    if (!includeTip)
                                    {
                                        CurBooking.Tip = null;
                                        _carousalCardAdapter?.NotifyDataSetChanged();
                                    }
                                    _btnBookNow.PerformClick();
                                };
                                (new AcceptQuoteAndBookBottomSheetDialogFragment(title, includeAndBook, (AppCompatActivity)(Activity), tipString)).Show(ParentFragmentManager, "Quote Dialog");
                            });

                            return;
                        }

                        // When buttonPressed is false, the booking is made directly with the
                        // quote. The tip is always removed on this path.
                        CurBooking.Price = new BookingPrice { Type = BookingPriceType.Quote, Amount = (float)EstimateAmount(data) };
                        CurBooking.CurrencySymbol = data?.CurrencySymbol?.Clone() as string;
                        CurBooking.CurrencyCode = data?.CurrencyCode?.Clone() as string;
                        CurBooking.Tip = null;
                        _btnBookNow.PerformClick();
                    }
                }
            };

            // This handler reads the Estimate property when it runs, not when it is built, so it
            // books with whatever estimate is current at acceptance.
            Action<bool> acceptEstimateAndBook = (includeTip) =>
            {
                CurBooking.Price = new BookingPrice { Type = BookingPriceType.Quote, Amount = (float)EstimateAmount(Estimate) };
                CurBooking.CurrencySymbol = Estimate?.CurrencySymbol?.Clone() as string;
                CurBooking.CurrencyCode = Estimate?.CurrencyCode?.Clone() as string;

                if (!includeTip)
                {
                    CurBooking.Tip = null;
                    _carousalCardAdapter?.NotifyDataSetChanged();
                }
                _btnBookNow.PerformClick();
            };

            // All three handlers are installed together; BottomBehaviour decides when each one
            // runs.
            BottomBehaviour.SetAddressHandlers(destinationAddressQueryHandler, quoteHandler, acceptEstimateAndBook);
        }

        #endregion
    }
}

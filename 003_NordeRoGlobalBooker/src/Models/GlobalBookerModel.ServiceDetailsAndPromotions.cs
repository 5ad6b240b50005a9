/*
 * Sends the model's web API requests for address and geolocation lookups, log messages, service
 * details, promotions, payback credit, campaign details, promo code checks and registration
 * cancellation, and passes each result to a caller's callback. Each method fills a request-data
 * object, creates a request with this model as its Delegate, attaches OnSuccess and OnFailed
 * handlers, then calls Execute(true). Service details come from the _appDataRealm store, and
 * promotion, payback and campaign data from _customerRealm; when a stored row exists, its data
 * stamp is sent with the request. The results are held in model properties such as
 * HomeServiceDetails, RoamingServiceDetails, ActiveBookingPromoCodes, CustomerPromoCodes,
 * PaybackCredit, PromotionCampaign and Customer, which other calls reuse. Most failure paths hand
 * the callback null, or false for the boolean callbacks.
 */
using NordeRo.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CurrentPromoCode = NordeRo.GlobalBooker.Models.CurrentPromoCode;
using CustomerPromocode = NordeRo.GlobalBooker.Models.CustomerPromocode;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Networking;
using NordeRo.GlobalBooker.Networking.BookingsApp;
using NordeRo.GlobalBooker.Networking.CustomerApp;
using NordeRo.GlobalBooker.Networking.PromotionCode;
using NordeRo.GlobalBooker.Networking.Registration;
using NordeRo.GlobalBooker.RequestData;
using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;
using Realms;
using Room = NordeRo.GlobalBooker.Models.Room;

namespace NordeRo.GlobalBooker.Models
{
    public partial class GlobalBookerModel : IWebAPIRequest
    {
        #region Public Methods

        /// <summary>
        /// Looks up the address for a place ID by sending placeID in the Address field of a
        /// HostHome request, and hands the callback an Address or null.
        /// </summary>
        public void GetGeoLocationForLORRIRIAPlaceId(string placeID, Action<NordeRo.GlobalBooker.Models.Address> callbackAction)
        {
            var requestData = new LatLongForAddressRequestData
            {
                Address = placeID
            };

            var request =
                new LatLongForAddressRequest(RequestType.HostHome, requestData)
                {
                    Delegate = this
                };

            // Three nested checks each have an else that invokes the callback with null: the
            // response type, its Success flag, and the payload type. Only a response that passes
            // all three delivers the address.
            request.OnSuccess += (apiRequest, response) =>
            {
                if (response is LatLongForAddressResponse getLatLongForAddressResponse)
                {
                    if (getLatLongForAddressResponse.Success)
                    {
                        if (getLatLongForAddressResponse.Response is LatLongForAddressResponseData responseData)
                        {
                            callbackAction?.Invoke(responseData?.Address);
                        }
                        else
                        {
                            callbackAction?.Invoke(null);
                        }
                    }
                    else
                    {
                        callbackAction?.Invoke(null);
                    }
                }
                else
                {
                    callbackAction?.Invoke(null);
                }
            };

            request.OnFailed += (apiRequest) =>
            {
                callbackAction?.Invoke(null);
            };

            // The handlers are attached before Execute, so they are already in place when the
            // request completes.
            request.Execute(true);
        }

        /// <summary>
        /// Reverse lookup that sends a GEOLocation to a HostHome request and passes the resulting
        /// Address, or null, to the callback.
        /// </summary>
        public void GetLORRIRIAAddressForGeoLocation(GEOLocation location, Action<NordeRo.GlobalBooker.Models.Address> callbackAction)
        {
            var requestData = new LatLongToAddressRequestData
            {
                GeoLocation = location?.Clone() as GEOLocation
            };

            var request =
                new LatLongToAddressRequest(RequestType.HostHome, requestData)
                {
                    Delegate = this
                };

            // A successful response with a LatLongToAddressResponseData payload yields its
            // Address. A false Success flag or a payload of another type yields null.
            request.OnSuccess += (apiRequest, response) =>
            {
                if (response is LatLongToAddressResponse latLongToAddressResponse)
                {
                    if (latLongToAddressResponse.Success)
                    {
                        if (latLongToAddressResponse.Response is LatLongToAddressResponseData responseData)
                        {
                            callbackAction?.Invoke(responseData?.Address);
                        }
                        else
                        {
                            callbackAction?.Invoke(null);
                        }
                    }
                    else
                    {
                        callbackAction?.Invoke(null);
                    }
                }
            };

            request.OnFailed += (apiRequest) =>
            {
                callbackAction?.Invoke(null);
            };

            request.Execute(true);
        }

        /// <summary>
        /// Sends a log entry and attaches no handlers, so the caller learns nothing about the
        /// outcome. isHome chooses HostHome over Default as the request type, and bookingIdentifier
        /// is null when it is omitted.
        /// </summary>
        public void LogMessage(string message, LogType logType, string bookingIdentifier = null, bool isHome = false)
        {
            var requestData = new LogRequestData
            {
                BookingIdentifier = bookingIdentifier,
                LogType = logType,
                Message = message?.Clone() as string
            };

            var request =
                new LogRequest(isHome ? RequestType.HostHome : RequestType.Default, requestData)
                {
                    Delegate = this
                };

            request.Execute(true);
        }
        
        /// <summary>
        /// Fetches service details for a location and reconciles them with the row stored in
        /// _appDataRealm, whose data stamps travel with the request. A null payload from the server
        /// leaves the cached row as it is, a new payload creates or updates the row, and failures
        /// fall back to the held property or to null.
        /// </summary>
        public void GetServiceDetails(GEOLocation location, bool forceHome, Action<ServiceDetails> callbackAction)
        {
            // forceHome skips the IsHomeLocation check. Example: forceHome false and
            // IsHomeLocation returns false gives isHome false, so the roaming row and the Default
            // request type are used.
            var isHome = forceHome;
            if (!isHome)
            {
                isHome = IsHomeLocation(location);
            }

            // Only the first stored row whose IsHome flag matches is used, so home and roaming
            // details are kept as separate rows.
            var localServiceDetails = _appDataRealm.All<ServiceDetails>().FirstOrDefault(sd => sd.IsHome == isHome);

            ServiceDetails activeServiceDetails = null;
            if (localServiceDetails != null)
            {
                activeServiceDetails = localServiceDetails;
                // A home row always becomes HomeServiceDetails. A roaming row becomes
                // RoamingServiceDetails only when roaming is enabled, but activeServiceDetails
                // holds it either way.
                if (isHome)
                {
                    HomeServiceDetails = localServiceDetails;
                }
                else if (AppConfiguration.RoamingEnabled)
                {
                    RoamingServiceDetails = localServiceDetails;
                }
            }
            else
            {
                // With no stored row, the matching property is cleared, so the fallback callbacks
                // below report null instead of details from an earlier call.
                if (isHome)
                {
                    HomeServiceDetails = null;
                }
                else
                {
                    RoamingServiceDetails = null;
                }
            }

            // Every stamp comes from the cached row through null-conditional access, so with no
            // row each stamp is null. PickupLocation is always the given location.
            var requestData = new ServiceRequestData
            {
                ServiceSettingsDataStamp = activeServiceDetails?.ServiceSettingsDataStamp?.Clone() as string,
                PaymentGatewaysDataStamp = activeServiceDetails?.PaymentGatewaysDataStamp?.Clone() as string,
                FleetSettingsDataStamp = activeServiceDetails?.FleetSettingsDataStamp?.Clone() as string,
                RoamingBoundariesDataStamp = activeServiceDetails?.RoamingSystemBoundariesDataStamp?.Clone() as string,
                ServiceAreaBoundaryDataStamp = activeServiceDetails?.ServiceAreaBoundariesDataStamp?.Clone() as string,
                TipsDataStamp = activeServiceDetails?.TipsDataStamp?.Clone() as string,
                PickupLocation = location,
                FareEstimateMeteredDisclaimerDataStamp = activeServiceDetails?.FareEstimateMeteredDisclaimerDataStamp?.Clone() as string,
                FareEstimateFixedPriceDisclaimerDataStamp = activeServiceDetails?.FareEstimateFixedPriceDisclaimerDataStamp?.Clone() as string
            };

            var request =
                new Networking.CustomerApp.ServiceRequest(isHome ? RequestType.HostHome : RequestType.Default, requestData)
                {
                    Delegate = this
                };

            request.OnSuccess += (apiRequest, response) =>
            {
                if (response is ServiceResponse serviceResponse)
                {
                    if (response.Success)
                    {
                        // A successful response without a ServiceResponseData payload returns the
                        // held details unchanged, so the cached row stays as it is.
                        if (!(response.Response is ServiceResponseData responseData))
                        {
                            callbackAction?.Invoke(isHome ? HomeServiceDetails : RoamingServiceDetails);
                            return;
                        }
                        
                        // need new details
                        if (activeServiceDetails == null)
                        {
                            // New rows are created and added inside a single Realm write
                            // transaction. The callback is invoked inside the Write lambda, which
                            // means it runs while the transaction is still open.
                            _appDataRealm.Write(() =>
                            {
                                if (isHome)
                                {
                                    // Home rows get IsHome true, and roaming rows get IsHome false
                                    // and IsRoaming true, which lets the IsHome filter above find
                                    // them on the next call.
                                    HomeServiceDetails = new ServiceDetails(responseData) { IsHome = true };

                                    // If Add throws, the exception is only written to the console,
                                    // and the callback still receives the new object.
                                    try
                                    {
                                        _appDataRealm.Add(HomeServiceDetails);
                                    }
                                    catch (Exception ex)
                                    {
                                        Console.WriteLine(ex);
                                    }

                                    callbackAction?.Invoke(HomeServiceDetails);
                                }
                                else
                                {
                                    RoamingServiceDetails = new ServiceDetails(responseData) { IsHome = false, IsRoaming = true };

                                    try
                                    {
                                        _appDataRealm.Add(RoamingServiceDetails);
                                    }
                                    catch (Exception ex)
                                    {
                                        Console.WriteLine(ex);
                                    }

                                    callbackAction?.Invoke(RoamingServiceDetails);
                                }
                            });
                        }
                        else
                        {
                            // A cached row exists, so it is updated in place through Update with
                            // the app-data Realm. Any exception is written to the console, and the
                            // callback still receives the held details.
                            if (isHome)
                            {
                                // Here HomeServiceDetails is the row assigned from the cache
                                // above. Update takes the Realm, so it writes the new data into
                                // the stored row.
                                try
                                {
                                    HomeServiceDetails.Update(responseData, _appDataRealm);
                                }
                                catch (Exception ex)
                                {
                                    Console.WriteLine(ex);
                                }

                                callbackAction?.Invoke(HomeServiceDetails);
                            }
                            else
                            {
                                try
                                {
                                    // The update goes through activeServiceDetails rather than
                                    // RoamingServiceDetails. This updates the cached row even when
                                    // roaming is disabled and RoamingServiceDetails was never set
                                    // from it.
                                    activeServiceDetails.Update(responseData, _appDataRealm);
                                }
                                catch (Exception ex)
                                {
                                    Console.WriteLine(ex);
                                }

                                callbackAction?.Invoke(activeServiceDetails);
                            }
                        }
                    }
                    else
                    {
                        // A response with Success false hands back whatever the held property
                        // contains, which may be the cached row or null.
                        callbackAction?.Invoke(isHome ? HomeServiceDetails : RoamingServiceDetails);
                    }
                }
                else
                {
                    callbackAction?.Invoke(isHome ? HomeServiceDetails : RoamingServiceDetails);
                }
            };

            // A failed request reports null even when cached details exist.
            request.OnFailed += (apiRequest) =>
            {
                callbackAction?.Invoke(null);
            };

            request.Execute(true);
        }

        /// <summary>
        /// Returns the current booking promotions. The request is skipped when promotions are
        /// already held and autoUpdate is false. Otherwise the stored row is reloaded from
        /// _customerRealm, and its stamp, or null, is sent.
        /// </summary>
        public void RetrieveCurrentPromotions(bool autoUpdate, Action<List<CurrentPromoCode>> callbackAction)
        {
            if (ActiveBookingPromoCodes == null || autoUpdate)
            {
                ActiveBookingPromoCodes = _customerRealm?.All<ActiveBookingPromoCodes>()?.FirstOrDefault();
                var requestData = new DataStampedRequest
                {
                    DataStamp = ActiveBookingPromoCodes?.CurrentPromotionsDataStamp
                };

                var request =
                    new GetActiveBookingPromoCodesRequest(RequestType.HostHome, requestData)
                    {
                        Delegate = this
                    };

                request.OnSuccess += (apiRequest, response) =>
                {
                    if (response is GetActiveBookingPromoCodesResponse getCurrentPromotionsResponse)
                    {
                        if (response.Success)
                        {
                            // The payload is cast directly instead of tested with is, so a
                            // successful response must carry a
                            // DataStampedResponse<List<CurrentPromoCode>>.
                            // ProcessActiveBookingPromocodes is expected to leave
                            // ActiveBookingPromoCodes set before it is read on the next line.
                            ProcessActiveBookingPromocodes((DataStampedResponse<List<CurrentPromoCode>>)getCurrentPromotionsResponse.Response);
                            // ToList gives the caller a new list, so changes the caller makes to
                            // it do not touch the held collection.
                            callbackAction?.Invoke(ActiveBookingPromoCodes.CurrentPromotions.ToList());
                        }
                        else
                        {
                            callbackAction?.Invoke(null);
                        }
                    }
                };

                request.OnFailed += (apiRequest) =>
                {
                    callbackAction?.Invoke(null);
                };

                request.Execute(true);
            }
            else
            {
                // Cached path: no request is sent, and the callback runs at once, before this
                // method returns.
                callbackAction?.Invoke(ActiveBookingPromoCodes.CurrentPromotions.ToList());
            }
        }

        /// <summary>
        /// Follows the same pattern for the customer's own promo codes: use the held
        /// CustomerPromoCodes unless it is null or autoUpdate is true, otherwise reload the row and
        /// refresh it with its CustomerPromocodesDataStamp.
        /// </summary>
        public void RetrievePromocodes(bool autoUpdate, Action<List<CustomerPromocode>> callbackAction)
        {
            if (CustomerPromoCodes == null || autoUpdate)
            {
                CustomerPromoCodes = _customerRealm?.All<CustomerPromoCodes>()?.FirstOrDefault();
                var requestData = new DataStampedRequest
                {
                    DataStamp = CustomerPromoCodes?.CustomerPromocodesDataStamp
                };

                var request =
                    new GetActivePromoCodesRequest(RequestType.HostHome, requestData)
                    {
                        Delegate = this
                    };

                request.OnSuccess += (apiRequest, response) =>
                {
                    if (response is GetActivePromoCodesResponse getCustomerPromocodesResponse)
                    {
                        if (response.Success)
                        {
                            // As with current promotions, the payload must be a
                            // DataStampedResponse<List<CustomerPromocode>> for the cast to
                            // succeed.
                            ProcessCustomerPromocodes((DataStampedResponse<List<CustomerPromocode>>)getCustomerPromocodesResponse.Response);
                            callbackAction?.Invoke(CustomerPromoCodes.CustomerPromocodes.ToList());
                        }
                        else
                        {
                            callbackAction?.Invoke(null);
                        }
                    }
                };

                request.OnFailed += (apiRequest) =>
                {
                    callbackAction?.Invoke(null);
                };

                request.Execute(true);
            }
            else
            {
                callbackAction?.Invoke(CustomerPromoCodes.CustomerPromocodes.ToList());
            }
        }

        /// <summary>
        /// Returns the payback credit Description string, using the same rule of cache unless null
        /// or autoUpdate, and sends PaybackCredit.DataStamp when a stored row exists.
        /// </summary>
        public void RetrievePaybackCreditStatus(bool autoUpdate, Action<string> callbackAction)
        {
            if (PaybackCredit == null || autoUpdate)
            {
                PaybackCredit = _customerRealm?.All<PaybackCredit>()?.FirstOrDefault();
                var requestData = new DataStampedRequest
                {
                    DataStamp = PaybackCredit?.DataStamp
                };

                var request =
                    new GetPaybackCreditStatusRequest(RequestType.HostHome, requestData)
                    {
                        Delegate = this
                    };

                request.OnSuccess += (apiRequest, response) =>
                {
                    if (response is GetPaybackCreditStatusResponse getPaybackCreditStatusResponse)
                    {
                        if (response.Success)
                        {
                            // The payload must be a DataStampedResponse<string>. The callback then
                            // reads Description from the PaybackCredit that
                            // ProcessPaybackCreditStatus leaves in place.
                            ProcessPaybackCreditStatus((DataStampedResponse<string>)getPaybackCreditStatusResponse.Response);
                            callbackAction?.Invoke(PaybackCredit.Description);
                        }
                        else
                        {
                            callbackAction?.Invoke(null);
                        }
                    }
                };

                request.OnFailed += (apiRequest) =>
                {
                    callbackAction?.Invoke(null);
                };

                request.Execute(true);
            }
            else
            {
                callbackAction?.Invoke(PaybackCredit.Description);
            }
        }

        /// <summary>
        /// Fetches promotion campaign details for either the home or the roaming side. There is no
        /// autoUpdate flag: a request is sent only while PromotionCampaign is null, and after that
        /// the held details are returned.
        /// </summary>
        public void RetrieveCampaignDetials(GEOLocation location, Action<PromotionCampaignDetails> callbackAction)
        {
            // With roaming disabled, or with no AppConfiguration, the location counts as home and
            // IsHomeLocation is not called. Example: RoamingEnabled true and IsHomeLocation false
            // gives isHomeLocation false, so RoamingDataStamp and HostRoaming are used.
            var isRoaming = AppConfiguration?.RoamingEnabled ?? false;
            var isHomeLocation = !isRoaming;

            if (!isHomeLocation)
            {
                isHomeLocation = IsHomeLocation(location);
            }

            if (PromotionCampaign == null)
            {
                // The stored campaign is loaded before the request is sent. If a row exists, it
                // stays assigned, so the next call takes the cached branch even if this request
                // fails.
                PromotionCampaign = _customerRealm?.All<PromotionCampaign>()?.FirstOrDefault();
                var requestData = new GetPromotionCampaignDetailsRequestData
                {
                    DataStamp = isHomeLocation ? PromotionCampaign?.HomeDataStamp : PromotionCampaign?.RoamingDataStamp,
                    GEOLocation = location?.Clone() as GEOLocation
                };

                var request =
                    new GetPromotionCampaignDetailsRequest(isHomeLocation ? RequestType.HostHome : RequestType.HostRoaming, requestData)
                    {
                        Delegate = this
                    };

                request.OnSuccess += (apiRequest, response) =>
                {
                    if (response is GetPromotionCampaignDetailsResponse getPromotionCampaignDetailsResponse)
                    {
                        if (response.Success)
                        {
                            if (getPromotionCampaignDetailsResponse.Response is GetPromotionCampaignDetailsResponseData responseData)
                            {
                                // The home flag tells ProcessPromotionCampaignDetails which side
                                // to update. The callback reads the matching HomeDetails or
                                // RoamingDetails, and a null PromotionCampaign gives null.
                                ProcessPromotionCampaignDetails(responseData.PromotionCampaign, isHomeLocation);
                                callbackAction?.Invoke(isHomeLocation ? PromotionCampaign?.HomeDetails : PromotionCampaign?.RoamingDetails);
                            }
                            else
                            {
                                callbackAction?.Invoke(null);
                            }
                        }
                        else
                        {
                            callbackAction?.Invoke(null);
                        }
                    }
                };

                request.OnFailed += (apiRequest) =>
                {
                    callbackAction?.Invoke(null);
                };

                request.Execute(true);
            }
            else
            {
                // The held campaign is used without a new request. Even so, the home or roaming
                // choice is made again for the current location, so the same campaign can yield
                // different details.
                callbackAction?.Invoke(isHomeLocation ? PromotionCampaign?.HomeDetails : PromotionCampaign?.RoamingDetails);
            }
        }

        /// <summary>
        /// Checks a promo code with the server. The callback receives true with the server's
        /// Message, or false with an error text.
        /// </summary>
        public void VerifyPromocode(string promocode, Action<bool, string> callbackAction)
        {
            var requestData =
                new VerifyPromoCodeRequestData
                {
                    PromoCode = promocode
                };

            var request =
                new VerifyPromoCodeRequest(RequestType.HostHome, requestData)
                {
                    Delegate = this
                };

            request.OnSuccess += (apiRequest, response) =>
            {
                if (response is VerifyPromoCodeResponse verifyPromoCodeResponse)
                {
                    if (verifyPromoCodeResponse.Success)
                    {
                        if (verifyPromoCodeResponse.Response is VerifyPromoCodeResponseData responseData)
                        {
                            callbackAction?.Invoke(true, responseData.Message);
                        }
                        else
                        {
                            // When the payload is missing, or Success is false, the callback gets
                            // false with the response's ErrorMessage, which may be null.
                            callbackAction?.Invoke(false, response.ErrorMessage);
                        }
                    }
                    else
                    {
                        callbackAction?.Invoke(false, response.ErrorMessage);
                    }
                }
            };

            request.OnFailed += (apiRequest) =>
            {
                // When the request fails, the callback gets false with the localized
                // promocode_verification_failed resource string from the application context.
                callbackAction?.Invoke(false, Android.App.Application.Context.Resources.GetString(Resource.String.promocode_verification_failed));
            };

            request.Execute(true);
        }

        /// <summary>
        /// Cancels a registration by email and user ID with a Default request that is flagged
        /// SendWhenLoggedOut. On success it also removes the matching local Customer.
        /// </summary>
        public void CancelRegistration(string email, string userId, Action<bool> callbackAction)
        {
            var requestData =
                new CancelRegistrationRequestData
                {
                    Email = email,
                    UserID = userId
                };

            var request =
                new CancelRegistrationRequest(RequestType.Default, requestData)
                {
                    Delegate = this,
                    SendWhenLoggedOut = true
                };

            request.OnSuccess += (apiRequest, response) =>
            {
                if (response is CancelRegistrationResponse cancelRegistrationResponse)
                {
                    if (cancelRegistrationResponse.Success)
                    {
                        // The local Customer is removed only when its CustomerID matches userId
                        // exactly by ordinal comparison. Example: "ABC" against "abc" does not
                        // match, so nothing is removed. The removal depends only on Success and
                        // happens before the payload is read, so it takes place even when
                        // Cancelled comes back false.
                        if (Customer != null)
                        {
                            if (string.CompareOrdinal(Customer.CustomerID, userId) == 0)
                            {
                                // The row is removed in an explicit transaction, and Customer is
                                // cleared only after Commit returns, so the property and the store
                                // agree.
                                using (var trans = _appDataRealm.BeginWrite())
                                {
                                    _appDataRealm.Remove(Customer);
                                    trans.Commit();
                                    Customer = null;
                                }
                            }
                        }

                        if (cancelRegistrationResponse.Response is CancelRegistrationResponseData responseData)
                        {
                            // The callback reports the server's Cancelled flag. A missing payload,
                            // an unsuccessful response or a failed request all report false.
                            callbackAction?.Invoke(responseData.Cancelled);
                        }
                        else
                        {
                            callbackAction?.Invoke(false);
                        }
                    }
                    else
                    {
                        callbackAction?.Invoke(false);
                    }
                }
            };

            request.OnFailed += (apiRequest) =>
            {
                callbackAction?.Invoke(false);
            };

            request.Execute(true);
        }
        
        #endregion
    }
}

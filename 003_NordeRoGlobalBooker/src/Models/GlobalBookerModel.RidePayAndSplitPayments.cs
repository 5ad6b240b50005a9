using Android.App;
using Android.Gms.Extensions;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Managers;
using NordeRo.GlobalBooker.Networking;
using NordeRo.GlobalBooker.Networking.Booking;
using NordeRo.GlobalBooker.Networking.Customer;
using NordeRo.GlobalBooker.Networking.PanicAlarm;
using NordeRo.GlobalBooker.Networking.PromotionCode;
using NordeRo.GlobalBooker.RequestData;
using NordeRo.GlobalBooker.ResponseData;
using Newtonsoft.Json;
using Realms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TGSLorririaHelpers;

namespace NordeRo.GlobalBooker.Models
{
    public partial class GlobalBookerModel : IWebAPIRequest
    {
        #region Public Methods

        #region Bookings Methods

        #region RidePay Booking Register and Creation

        /// <summary>
        /// Pays for an active trip by card. On success the callback gets the combined server
        /// messages and the booking from history. On failure it gets an error text and null.
        /// </summary>
        public void CreateRidePayBooking(string carNumber, string promoCode, CreditCardRegistration card,
            Action<string, Booking> callbackAction)
        {
            var ridePayAccount = new RidePayAccount(card);
            // The fingerprint is the customer ID followed by only the digits of the mobile number.
            // For example, ID 42 with mobile "(01) 234-56" gives "420123456".
            ridePayAccount.DeviceFingerprintID = this.Customer.CustomerID.ToString() +
                ValidationHelper.GetNumbersOnly(this.Customer.Mobile);

            var request = new CreateRidePayBookingRequest(RequestType.HostHome, new CreateRidePayBookingRequestData { RidePayAccount = ridePayAccount, CarNumber = carNumber, PromoCode = promoCode })
            {
                Delegate = this
            };

            request.Send((apiRequest, response) =>
            {
                if (response is CreateRidePayBookingResponse createRidePayBookingResponse)
                {
                    if (response.Success)
                    {
                        if (createRidePayBookingResponse.Response is CreateRidePayBookingResponseData responseData)
                        {
                            Booking historyBooking = null;

                            // The lookup and every change to the history booking happen under
                            // _bookingHistoryLock. This keeps other code using the same lock from
                            // seeing a half-updated booking.
                            lock (_bookingHistoryLock)
                            {
                                historyBooking = this.BookingHistory?.ActiveBookings?.FirstOrDefault(
                                    b => b.Identifier.Equals(responseData.Booking?.Identifier));

                                if (historyBooking != null)
                                {
                                    historyBooking.Card = card?.Clone() as CreditCardRegistration;
                                    historyBooking.RCCISecurityCode = responseData.Booking.RCCISecurityCode?.Clone() as string;
                                    historyBooking.PaymentMethod = BookingPaymentMethod.Card;
                                    historyBooking.Status = responseData.Booking.Status;
                                    historyBooking.StatusText = responseData.Booking?.StatusText?.Clone() as string;

                                    // The snapshot is taken after the card, security code and
                                    // status are set above, so the stored JSON reflects the
                                    // updated booking. Moving this earlier would persist the old
                                    // state.
                                    var frozenBooking =
                                                new FrozenBooking(historyBooking);

                                    try
                                    {
                                        // The stored copy is updated only if a Realm record with
                                        // the same identifier exists. Otherwise the change lives
                                        // only in the in-memory history booking.
                                        var booking =
                                                _customerRealm
                                                    .All<Booking>()
                                                    .FirstOrDefault(
                                                        b =>
                                                            b.BkIdentifier ==
                                                            historyBooking.Identifier
                                                                .Identifier);

                                        if (booking != null)
                                        {
                                            // Realm only allows changes to a managed object inside
                                            // a write transaction. Both fields are committed
                                            // together.
                                            using (var trans = _customerRealm.BeginWrite())
                                            {
                                                booking.FrozenBooking =
                                                    JsonConvert.SerializeObject(
                                                        frozenBooking);

                                                booking.Status =
                                                    responseData.Booking.Status;

                                                trans.Commit();
                                            }
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        // Persistence errors are only logged. The in-memory
                                        // booking keeps its new values and the callback below
                                        // still runs.
                                        Console.WriteLine(e);
                                    }
                                }
                                else
                                {
                                    // A booking not yet among the active ones is added to history.
                                    // If BookingHistory is null, historyBooking stays null and the
                                    // callback receives null.
                                    historyBooking =
                                                this.BookingHistory?
                                                .AddBooking(responseData.Booking,
                                                            _customerRealm);
                                }
                            }

                            var message = string.Empty;

                            if (response.Messages != null && response.Messages.Length > 0)
                            {
                                var builder = new StringBuilder();

                                foreach (var otherMessage in response.Messages)
                                {
                                    if (string.IsNullOrWhiteSpace(otherMessage)) continue;

                                    // Blank entries are skipped and the rest are joined with
                                    // "\n\r" between them. For example, ["A", "", "B"] gives
                                    // "A\n\rB".
                                    builder.Append(
                                        !string.IsNullOrWhiteSpace(builder.ToString()) ?
                                            "\n\r" + otherMessage : otherMessage);
                                }

                                if (!string.IsNullOrWhiteSpace(builder?.ToString()))
                                    message = builder.ToString();
                            }
                            else if (!string.IsNullOrWhiteSpace((response.Response as
                                CreateBookingResponseData)?.Message))
                            {
                                message = ((CreateBookingResponseData)response.Response)?.Message;
                            }

                            // The callback runs on success only if Response has the expected data
                            // type. Any other shape produces no callback.
                            callbackAction?.Invoke(message, historyBooking);
                        }
                    }
                    else
                    {
                        string errorMessage =
                            Android.App.Application.Context.Resources.GetString(Resource.String.ridepay_booking_creation_error);

                        // A server-supplied error text takes precedence over the localised
                        // default.
                        if (!string.IsNullOrWhiteSpace(response.ErrorMessage))
                        {
                            errorMessage = response.ErrorMessage;
                        }

                        callbackAction?.Invoke(errorMessage, null);
                    }
                }
            }, (apiRequest) =>
            {
                // Transport failures report the same localised error as a rejected request.
                callbackAction?.Invoke(
                    Android.App.Application.Context.Resources.GetString(Resource.String.ridepay_booking_creation_error), null);
            });
        }
        #endregion RidePay Booking Register and Creation

        #region Booking Pricing EStimate
        /// <summary>
        /// Fetches a fare estimate and always calls back with the original request, so callers can
        /// match the result to what they asked. A null result means failure or no usable fare.
        /// </summary>
        public void GetBookingPriceEstimate(GetServiceEstimateRequest request, Action<ServiceEstimateResponseData,
            GetServiceEstimateRequest> callbackAction)
        {
            request.Send((apiRequest, response) =>
            {
                if (response is GetServiceEstimateResponse serviceEstimateResponse)
                {
                    //only if response success is true proceed
                    if (response.Success)
                    {
                        if (serviceEstimateResponse.Response is ServiceEstimateResponseData responseData)
                        {
                            // Picks the larger of the two fares. If either value is null the
                            // comparison is false and IncTolls is chosen. For example, ExcTolls
                            // 12.5 and IncTolls 14 give 14, while ExcTolls 0 and IncTolls 0 give
                            // 0.
                            var highestFare = responseData?.ExcTolls > responseData?.IncTolls
                                ? responseData?.ExcTolls
                                : responseData?.IncTolls;

                            // The estimate is passed on only when the chosen fare is positive. A
                            // zero or null fare reaches the caller as null, the same as a failure.
                            callbackAction?.Invoke(highestFare > 0 ? responseData : null, request);
                        }
                        else
                        {
                            callbackAction?.Invoke(null, request);
                        }

                    }
                    else
                    {
                        callbackAction?.Invoke(null, request);
                    }
                }
            }, (apiRequest) =>
            {
                callbackAction?.Invoke(null, request);
            });
        }
        #endregion Booking Pricing EStimate

        #region SplitPayment Create and Update

        /// <summary>
        /// Loads a shared-fare booking the current customer was invited to and marks it as an
        /// invitation. isLogon selects which prompt event is raised. Results are reported only
        /// through the two prompt events; nothing is returned.
        /// </summary>
        public void SetSplitPaymentBooking(string splitPaymentToken, bool isLogon = false)
        {
            var request 
                = new GetSplitPaymentBookingDetailsRequest(
                    RequestType.HostHome, new SplitPaymentBookingRequestData { Token = splitPaymentToken }) { Delegate = this };

            request.Send((apiRequest, response) =>
            {
                if (response is GetSplitPaymentBookingDetailsResponse detailsResponse)
                {
                    if (response.Success)
                    {
                        if (detailsResponse.Response is SplitPaymentBookingResponseData responseData)
                        {
                            if (responseData?.Booking?.Identifier != null)
                            {
                                Booking booking = responseData.Booking;

                                if (booking != null)
                                {
                                    booking.IsSplitPayment = true;
                                    // The status is forced to Invitation locally, whatever the
                                    // server reported, so the booking is shown as awaiting an
                                    // answer.
                                    booking.Status = DispatchStatus.Invitation;
                                    
                                    var list = booking?.SplitPaymentsList?.ToList();

                                    // Tokens are matched with an ordinal comparison, which is
                                    // exact and case-sensitive. With no match, the list is written
                                    // back unchanged.
                                    var currentSplit =
                                        list?.FirstOrDefault(
                                            spl =>
                                                string.CompareOrdinal(spl.Token,
                                                splitPaymentToken) == 0);

                                    if (currentSplit != null)
                                    {
                                        currentSplit.UserID = this.Customer.CustomerID;
                                    }

                                    // The list is serialised back into SplitPaymentsJson so the
                                    // UserID stamped above is carried by the booking's JSON form.
                                    booking.SplitPaymentsJson =
                                        JsonConvert.SerializeObject(list);

                                    // The prompt is raised only when BookingOwner is exactly
                                    // false. A null BookingOwner fails this test, so the booking
                                    // is neither stored in SplitBooking nor announced.
                                    if (!booking?.BookingOwner == true)
                                    {
                                        this.SplitBooking = booking;

                                        if (isLogon)
                                        {
                                            this.OnLogonPromptForSplitPaymentBooking?.
                                            Invoke(this, null);
                                        }
                                        else
                                        {
                                            this.OnPromptForSplitPaymentBooking?.Invoke(this, null);
                                        }
                                    }
                                }
                                else
                                {
                                    var message = string.Empty;

                                    if (response.Messages != null &&
                                        response.Messages.Length > 0)
                                    {
                                        var builder = new StringBuilder();

                                        foreach (var otherMessage in response.Messages)
                                        {
                                            if (string.IsNullOrWhiteSpace(otherMessage)) continue;

                                            builder.Append(
                                                !string.IsNullOrWhiteSpace(builder.ToString()) ?
                                                    "\n\r" + otherMessage : otherMessage);
                                        }

                                        if (!string.IsNullOrWhiteSpace(builder?.ToString()))
                                            message = builder.ToString();
                                    }

                                    if (!string.IsNullOrWhiteSpace(message))
                                    {
                                        if (isLogon)
                                        {
                                            this.OnLogonPromptForSplitPaymentBooking?.Invoke(
                                                this,
                                                message);
                                        }
                                        else
                                        {
                                            this.OnPromptForSplitPaymentBooking?.Invoke(
                                                this, message);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        var message = string.Empty;

                        // On failure, server Messages are used only when the body still has the
                        // expected data type. Otherwise ErrorMessage is used. No event is raised
                        // if the resulting text is blank.
                        if (detailsResponse.Response is SplitPaymentBookingResponseData)
                        {
                            if (response.Messages != null &&
                                   response.Messages.Length > 0)
                            {
                                var builder = new StringBuilder();

                                foreach (var otherMessage in response.Messages)
                                {
                                    if (string.IsNullOrWhiteSpace(otherMessage)) continue;

                                    builder.Append(
                                        !string.IsNullOrWhiteSpace(builder.ToString()) ?
                                            "\n\r" + otherMessage : otherMessage);
                                }

                                if (!string.IsNullOrWhiteSpace(builder?.ToString()))
                                    message = builder.ToString();
                            }
                        }
                        else
                        {
                            message = detailsResponse.ErrorMessage;
                        }

                        if (!string.IsNullOrWhiteSpace(message))
                        {
                            if (isLogon)
                            {
                                this.OnLogonPromptForSplitPaymentBooking?.Invoke(
                                    this,
                                    message);
                            }
                            else
                            {
                                this.OnPromptForSplitPaymentBooking?.Invoke(
                                    this, message);
                            }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Answers a shared-fare invitation. A rejection changes nothing locally. An acceptance
        /// adds the booking to history and starts tracking its status.
        /// </summary>
        public void UpdateSplitPaymentBooking(Booking booking,
            string token, SplitPaymentRequestStatusType requestStatus,
            Action<bool, string, Booking> callbackAction)
        {
            var request =
                new UpdateSplitPaymentRequest(RequestType.HostHome,
                    new UpdateSplitBookingRequestData { Identifier = booking?.Identifier, Token = token, RequestStatus = requestStatus }) { Delegate = this };

            request.Send((apiRequest, response) =>
            {
                var message = string.Empty;

                if (response is UpdateSplitPaymentResponse updateSplitResponse)
                {
                    if (updateSplitResponse.Success)
                    {
                        if (updateSplitResponse.Response is
                            UpdateSplitBookingResponseData respData)
                        {
                            if (requestStatus ==
                                SplitPaymentRequestStatusType.Rejected)
                            {
                                // A rejection reports success with no message and no booking,
                                // since nothing is kept locally.
                                callbackAction?.Invoke(true, null, null);
                            }
                            else
                            {
                                booking.IsSplitPayment = true;

                                var list = booking?.SplitPaymentsList?.ToList();

                                var currentSplit =
                                    list?.FirstOrDefault(
                                        spl => 
                                            string.
                                            CompareOrdinal(spl.Token, token) == 0);

                                if (currentSplit != null)
                                {
                                    currentSplit.UserID = this.Customer.CustomerID;
                                    currentSplit.UserID = this.Customer.CustomerID;
                                    // Every non-rejected answer is recorded locally as Accepted.
                                    currentSplit.RequestStatus = SplitPaymentRequestStatusType.Accepted;

                                    // SplitPaymentsJson is rewritten only when the token matched
                                    // an entry.
                                    booking.SplitPaymentsJson =
                                                JsonConvert.SerializeObject(list);
                                }

                                Booking historyBooking = null;

                                // The history is shared, so the booking is added under the same
                                // lock used by the card-payment flow.
                                lock (_bookingHistoryLock)
                                {
                                    historyBooking =
                                        this.BookingHistory.AddSplitBooking(booking, _customerRealm);
                                }

                                if (response.Messages != null && response.Messages.Length > 0)
                                {
                                    var builder = new StringBuilder();

                                    foreach (var otherMessage in response.Messages)
                                    {
                                        if (string.IsNullOrWhiteSpace(otherMessage)) continue;

                                        builder.Append(
                                            !string.IsNullOrWhiteSpace(builder.ToString()) ?
                                                "\n\r" + otherMessage : otherMessage);
                                    }

                                    if (!string.IsNullOrWhiteSpace(builder?.ToString()))
                                        message = builder.ToString();
                                }
                                else if (!string.IsNullOrWhiteSpace(respData.Message))
                                {
                                    message = respData.Message;
                                }

                                // The status handler is attached before the status refresh is
                                // requested, so the booking is tracked from this point on.
                                historyBooking.OnStatusUpdate += 
                                    this.onStatusUpdateEventHandler;

                                this.BookingStatusUpdate(historyBooking, false);

                                callbackAction?.Invoke(true, message, historyBooking);
                            }
                        }
                        else
                        {
                            // Every failure path, including a transport failure, reports false
                            // with the same localised message.
                            callbackAction?.Invoke(false,
                                Android.App.Application.Context
                                   .Resources.GetString(Resource.String.split_payment_update_failed), null);
                        }
                    }
                    else
                    {
                        callbackAction?.Invoke(false,
                            Android.App.Application.Context
                               .Resources.GetString(Resource.String.split_payment_update_failed), null);
                    }
                }
                else
                {
                    callbackAction?.Invoke(false,
                        Android.App
                        .Application.Context.Resources.GetString(Resource.String.split_payment_update_failed), null);
                }
            }, (apiRequest) =>
            {
                callbackAction?.Invoke(false,
                    Android.App.Application.Context
                        .Resources.GetString(Resource.String.split_payment_update_failed), null);
            });
        }
        #endregion SplitPayment Create and Update
        #endregion Bookings Methods

        #region Customer Account Methods
        /// <summary>
        /// Get the account details of the current customer account
        /// </summary>
        /// <param name="performAuthentication">true to perform re-authentication</param>
        public void GetAccountDetails(bool performAuthentication)
        {
            var request =
                new GetAccountDetailsRequest(RequestType.HostHome) { Delegate = this };

            request.Send((apiRequest, response) =>
            {
                if (response is GetAccountDetailsResponse userAccountResponse)
                {
                    if (response.Success)
                    {
                        if (userAccountResponse?.Response is GetAccountDetailsResponseData responseData)
                        {
                            // When the server returns no account, AccountDetails becomes null here
                            // and no AccountDetailsChanged event is raised. Only the
                            // failed-response branch raises it.
                            this.AccountDetails = responseData.Account?.Clone() as AccountDetails;

                            if (this.AccountDetails != null)
                            {
                                // Re-authentication runs only when the caller asks for it or the
                                // customer is flagged for revalidation. Otherwise the freshly
                                // loaded details are kept and nothing more happens.
                                if (!(performAuthentication ||
                                    this.Customer?.RevalidateAccount == true)) return;

                                // The flag is cleared before authenticating. This means a later
                                // call does not re-authenticate again unless performAuthentication
                                // is passed.
                                this.Customer.RevalidateAccount = false;

                                this.AuthenticateAccount(this.AccountDetails,
                                    (success, message) =>
                                    {
                                        if (!success)
                                        {
                                            this.AccountReValidationRequired = true;

                                            this.AccountAuthenticationRequired?.Invoke(
                                                this, null);
                                        }
                                        else
                                        {
                                            this.GetRequiredDetailsForAccount(this.AccountDetails,
                                            (requiredAccountDetails, s) =>
                                            {
                                                // flag becomes true as soon as any local field
                                                // disagrees with what the account now requires. A
                                                // PIN, user number or user PIN that is blank while
                                                // required counts, and so does one that is filled
                                                // while not required. For example,
                                                // AccountPinRequired = true with AccountPIN "  "
                                                // gives flag = true. Each later check runs only
                                                // while flag is still false.
                                                var flag =
                                                    string.IsNullOrWhiteSpace(
                                                        this.AccountDetails?.AccountPIN?.Trim()) &&
                                                    requiredAccountDetails.AccountPinRequired;

                                                if (!flag)
                                                {
                                                    if (!string.IsNullOrWhiteSpace(this.AccountDetails?.AccountPIN?.Trim()) &&
                                                    !requiredAccountDetails.AccountPinRequired)
                                                    {
                                                        flag = true;
                                                    }
                                                }

                                                if (!flag)
                                                {
                                                    if (string.IsNullOrWhiteSpace(this.AccountDetails?.UserNumber?.Trim()) &&
                                                    requiredAccountDetails.UserNumberRequired)
                                                    {
                                                        flag = true;
                                                    }
                                                }

                                                if (!flag)
                                                {
                                                    if (!string.IsNullOrWhiteSpace(this.AccountDetails?.UserNumber?.Trim()) &&
                                                    !requiredAccountDetails.UserNumberRequired)
                                                    {
                                                        flag = true;
                                                    }
                                                }

                                                if (!flag)
                                                {
                                                    if (string.IsNullOrWhiteSpace(this.AccountDetails?.UserPIN?.Trim()) &&
                                                        requiredAccountDetails.UserPinRequired)
                                                    {
                                                        flag = true;
                                                    }
                                                }

                                                if (!flag)
                                                {
                                                    if (!string.IsNullOrWhiteSpace(this.AccountDetails?.UserPIN?.Trim()) &&
                                                        !requiredAccountDetails.UserPinRequired)
                                                    {
                                                        flag = true;
                                                    }
                                                }

                                                if (!flag)
                                                {
                                                    // Unlike the fields above, the cost centre only
                                                    // counts when it is missing but required. A cost
                                                    // centre that is set while not required does not
                                                    // force revalidation.
                                                    if (string.IsNullOrWhiteSpace(
                                                        this.AccountDetails?.CostCentreName) &&
                                                        requiredAccountDetails.CostCentreRequired)
                                                    {
                                                        flag = true;
                                                    }
                                                }

                                                // The local value is overwritten only when both
                                                // sides are non-null and differ. A null on either
                                                // side leaves the local value as it is.
                                                if ((this.AccountDetails?.ExternallyVerified == false && requiredAccountDetails?.ExternallyVerified == true) ||
                                                    (this.AccountDetails?.ExternallyVerified == true && requiredAccountDetails?.ExternallyVerified == false))
                                                {
                                                    this.AccountDetails.ExternallyVerified = requiredAccountDetails?.ExternallyVerified;
                                                }

                                                if ((this.AccountDetails?.RequiresCoPayment == false && requiredAccountDetails?.RequiresCoPayment == true) ||
                                                    (this.AccountDetails?.RequiresCoPayment == true && requiredAccountDetails?.RequiresCoPayment == false))
                                                {
                                                    this.AccountDetails.RequiresCoPayment = requiredAccountDetails?.RequiresCoPayment;
                                                }

                                                this.AccountReValidationRequired =
                                                        flag;

                                                if (flag)
                                                {
                                                    this.AccountAuthenticationRequired?.Invoke(
                                                        this, null);
                                                }
                                                else
                                                {
                                                    // OrderNumberRequired is synced only when no
                                                    // revalidation is needed. Its change is persisted
                                                    // through UpdateAccountDetails with a clone, and
                                                    // listeners are notified only when the value
                                                    // actually differs.
                                                    if (this.AccountDetails?.OrderNumberRequired !=
                                                       requiredAccountDetails?.OrderNumberRequired)
                                                    {
                                                        this.AccountDetails.OrderNumberRequired = requiredAccountDetails.OrderNumberRequired;
                                                        this.UpdateAccountDetails((AccountDetails) this.AccountDetails?.Clone());
                                                        this.AccountDetailsChanged?.Invoke(this, null);
                                                    }  
                                                  }
                                                });
                                        }
                                    }
                                );
                            }
                        }
                    }
                    else
                    {
                        // On a failed response the cached account is dropped and listeners are
                        // told, so the UI can stop showing stale account data.
                        this.AccountDetails = null;
                        this.AccountDetailsChanged?.Invoke(this, null);
                    }
                }
            }
            );
        }
        #endregion Customer Account Operations

#if REPEATS_OF_RETRIEVE_PROMOTIONS // GlobalBookerModel.ServiceDetailsAndPromotions.cs RetrieveCurrentPromotions, RetrievePromocodes, RetrievePaybackCreditStatus and RetrieveCampaignDetials are built instead
        #region Promocode Operations

        #region Active Booking Promocode Operations

        /// <summary>
        /// On success the callback gets a new List copied from the processed promotions, so the
        /// caller can change it without touching the model. It gets null on failure.
        /// </summary>
        public void GetActiveBookingPromoCodes(Action<List<CurrentPromoCode>> callbackAction)
        {
            var request = 
                new GetActiveBookingPromoCodesRequest(this._unitOfWork, this._customerRealm);

            request.Send((apiRequest, response) =>
            {
                if (response is GetActiveBookingPromoCodesResponse
                    getActiveBookingPromoCodesResponse)
                {
                    if (response.Success)
                    {
                        this.ProcessActiveBookingPromocodes((DataStampedResponse<List<CurrentPromoCode>>)
                            getActiveBookingPromoCodesResponse.Response);

                        callbackAction?.Invoke(
                                        this.ActiveBookingPromoCodes.CurrentPromotions.ToList());
                    }
                    else
                    {
                        callbackAction?.Invoke(null);
                    }
                }
            }, (apiRequest) =>
            {
                callbackAction?.Invoke(null);
            });
        }

        #endregion Active Booking Promocode Operations

        #region Active Customer Promocode Operations

        /// <summary>
        /// Same pattern as the booking promotion codes: the response is processed into the model
        /// first, then a copy of the stored list is handed back.
        /// </summary>
        public void GetActiveCustomerPromoCodes(Action<List<CustomerPromocode>> callbackAction)
        {
            var request = new GetActivePromoCodesRequest(this._unitOfWork, this._customerRealm);

            request.Send((apiRequest, response) =>
            {
                if (response is GetActivePromoCodesResponse getActivePromoCodesResponse)
                {
                    if (response.Success)
                    {
                        this.ProcessCustomerPromocodes(
                            (DataStampedResponse<List<CustomerPromocode>>)getActivePromoCodesResponse.Response);

                        callbackAction?.Invoke(
                                        this.CustomerPromoCodes.CustomerPromocodes.ToList());
                    }
                    else
                    {
                        callbackAction?.Invoke(null);
                    }
                }
            }, (apiRequest) =>
            {
                callbackAction?.Invoke(null);
            });
        }

        #endregion Active Customer Promocode Operations

        #region Lend & Borrow Promocode and Payback Credit Operations

        public void GetPaybackCredit(Action<string> callbackAction)
        {
            var request = new GetPaybackCreditStatusRequest(this._unitOfWork, this._customerRealm);

            request.Send((apiRequest, response) =>
            {
                if (response is GetPaybackCreditStatusResponse getPaybackCreditStatusResponse)
                {
                    if (response.Success)
                    {
                        // The status is processed into PaybackCredit first. The callback receives
                        // its description, or null on failure.
                        this.ProcessPaybackCreditStatus((DataStampedResponse<string>)
                            getPaybackCreditStatusResponse.Response);
                        callbackAction?.Invoke(this.PaybackCredit.Description);
                    }
                    else
                    {
                        callbackAction?.Invoke(null);
                    }
                }
            }, (apiRequest) =>
            {
                callbackAction?.Invoke(null);
            });
        }

        #endregion Lend & Borrow Promocode and Payback Credit Operations

        #region Promo Campaign Operations

        public void GetPromotionCampaignDetails(bool isHomeLocation, Action<PromotionCampaignDetails>
            callbackAction)
        {
            var request = new GetPromotionCampaignDetailsRequest(this._unitOfWork, this._customerRealm);

            request.Send((apiRequest, response) =>
            {
                if (response is GetPromotionCampaignDetailsResponse getPromotionCampaignDetailsResponse)
                {
                    if (response.Success)
                    {
                        if (getPromotionCampaignDetailsResponse.Response is
                            GetPromotionCampaignDetailsResponseData responseData)
                        {
                            // The campaign is processed for the given location type, and then the
                            // matching half is returned: home details when isHomeLocation is true,
                            // roaming details otherwise.
                            this.ProcessPromotionCampaignDetails(responseData.PromotionCampaign, isHomeLocation);
                            callbackAction?.Invoke(isHomeLocation ? this.PromotionCampaign?.HomeDetails : this.PromotionCampaign?.RoamingDetails);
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
            }, (apiRequest) =>
            {
                callbackAction?.Invoke(null);
            });
        }

        #endregion Promo Campaign Operations

        #endregion Promocode Operations
#endif

        #region Get User GCM Token
        public async void GetGcmToken(Action<string> callbackAction)
        {
            var token = LORRIRIAStorageManager.Instance.Get<string>(StorageKeys.GCMToken, false);

            if (!string.IsNullOrWhiteSpace(token))
            {
                callbackAction?.Invoke(token);
            }
            // The callback can fire twice: once above with the stored token, and again here with
            // the token fetched from Firebase. Callers must tolerate a second call that carries
            // the same or a newer token.
            var id = await Firebase.Messaging.FirebaseMessaging.Instance.GetToken();

            token = id.ToString();

            // The fetched token replaces the stored one, so the next call can answer immediately
            // from storage.
            LORRIRIAStorageManager.Instance.Set(StorageKeys.GCMToken, token, false);

            callbackAction?.Invoke(token);
        }
        #endregion Get User GCM Token
        #endregion Public Methods
    }
}

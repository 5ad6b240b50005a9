/*
 * Acts as the networking layer's request delegate for GlobalBookerModel. It decides from
 * LoginState whether an outgoing request may run, parks requests that arrive while a login is in
 * progress in _loginDeferredRequests under _deferredRequestsLock, and replays them through
 * ProcessDeferredLoginRequests. Responses carrying InvalidSessionToken are intercepted to log in
 * again with the stored credentials and re-execute the request; _inSessionError stops further
 * attempts once the failing request has an ExecutionCount of 2 or more. Private handlers merge
 * fresh server data into the cached model objects, saving favorites, contacts and cards through
 * the storage manager and promo codes, payback credit and campaigns through _customerRealm. The
 * public operations build a request, set this model as its Delegate, turn success and failure into
 * callbacks or stored state, and then execute it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Realms;
using NordeRo.GlobalBooker.Networking;
using NordeRo.GlobalBooker.Networking.Account;
using NordeRo.GlobalBooker.Networking.AppSession;
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.RequestData;
using NordeRo.GlobalBooker.Managers;
using NordeRo.GlobalBooker.Interfaces;


namespace NordeRo.GlobalBooker.Models
{
    public partial class GlobalBookerModel : IWebAPIRequest
    {
        /// <summary>
        /// Called by requests from the Networking layer, before the request is going to be sent
        /// </summary>
        /// <returns>true if processing the request is allowed, false otherwise</returns>
        /// <param name="request">Request object that is going to be sent</param>
        public bool OnCheckCanProcessRequest(WebAPIRequest request)
        {
            // Requests pass straight through for an active session or during registration.
            // Otherwise a request flagged SendWhenLoggedOut is still allowed, and the logged-out,
            // failed-credentials and logging-out states block it. Every other state, such as a
            // login or account creation in progress, defers the request.
            if (LoginState == LoginState.LoggedIn || LoginState == LoginState.InRegistration)
            {
                return true;
            }
            else if (request.SendWhenLoggedOut)
            {
                return true;
            }
            else if (LoginState == LoginState.LoggedOut || LoginState == LoginState.InvalidUserNamePassword || LoginState == LoginState.LoggingOut)
            {
                // Blocked requests are not queued here; returning false only stops this send.
                return false;
            }
            else
            {
                // Logging in or Creating account.  Defer the request
                lock (_deferredRequestsLock)
                {
                    // The lock makes this check-then-add atomic with respect to OnCanProcessLogin,
                    // which edits the same list, and to ProcessDeferredLoginRequests, which drains
                    // it.
                    bool addRequest = true;
                    // Duplicates are judged only against the first queued request of the same
                    // runtime type: if that one also has the same RequestType, the new request is
                    // dropped. Example: with a HostHome request of type X queued first, another
                    // HostHome X is skipped, while HostRoaming X requests are added each time,
                    // since only that first match is compared. If the list is null the comparison
                    // is false and the ?.Add below stores nothing.
                    if (_loginDeferredRequests?.FirstOrDefault(deferredRequest => deferredRequest.GetType() == request.GetType())?.RequestType == request.RequestType)
                    {
                        addRequest = false;
                    }

                    if (addRequest)
                    {
                        _loginDeferredRequests?.Add(request);
                    }
                }
                // False is returned whether or not the request was queued; a queued request runs
                // later when ProcessDeferredLoginRequests executes it.
                return false;
            }
        }

        /// <summary>
        /// Called when a request fails and is retryable
        /// </summary>
        /// <returns>true if retrying is allowed, false otherwise</returns>
        /// <param name="request">Request object that is going to be sent</param>
        public bool OnCheckCanRetryRequest(WebAPIRequest request)
        {
            // RetryCount values 0, 1 and 2 allow another attempt; 3 or more returns false.
            return request.RetryCount < 3;
        }

        /// <summary>
        /// Called when the response is received from the Network layer, before it can be processed
        /// </summary>
        /// <returns>true if processing the response is allowed, false otherwise</returns>
        /// <param name="response">Response object that was sent</param>
        /// <param name="request">Request object associated with this response</param>
        public bool OnCanProcessResponse(WebAPIResponse response, WebAPIRequest request)
        {
            // Intercept responses from the server if the token is invalid, log the session out and start a new session
            // before retrying the request
            if (response.Result == WebAPIResultCode.InvalidSessionToken)
            {
                // Once _inSessionError is set, every later InvalidSessionToken response is
                // rejected without a login attempt. Otherwise a silent re-login needs stored
                // credentials: the customer email plus the saved password for email login, or just
                // the email for OpenAuthLogin. Without them the state drops to LoggedOut and the
                // response is passed on for normal processing. A request whose ExecutionCount is 2
                // or more, or a null request, sets _inSessionError instead of logging in again.
                if (!_inSessionError)
                {
                    //  Changed the handling of this error, now try to login again first and retry the request if that works
                    if (LocalSettings != null && ((!LocalSettings.OpenAuthLogin && !string.IsNullOrWhiteSpace(Customer?.Email) && !string.IsNullOrWhiteSpace(LocalSettings?.Password)) || (LocalSettings.OpenAuthLogin && !string.IsNullOrWhiteSpace(Customer?.Email))))
                    {
                        // Assume the session had been closed and login again)
                        if (request?.ExecutionCount < 2)
                        {
                            // Open-auth sessions are renewed only when Facebook login is enabled
                            // in AppConfiguration. If it is not, the model is marked LoggedOut and
                            // control falls through to return true, so the failed response is
                            // processed as it is.
                            if (LocalSettings.OpenAuthLogin)
                            {
                                if (AppConfiguration.FacebookLoginEnabled)
                                {
                                    // If another login is already running, OnCanProcessLogin has
                                    // queued this request for replay and no second login is
                                    // started.
                                    if (OnCanProcessLogin(request))
                                    {
                                        AppConfiguration = null;
                                        // The original request is re-executed only when the new
                                        // login reaches LoggedIn; any other outcome marks the
                                        // model LoggedOut.
                                        OpenAuthLogin(Customer?.CustomerDetailsMain, null, false, false, (success, loginState, message) =>
                                        {
                                            if (loginState == LoginState.LoggedIn)
                                            {
                                                request.Execute(true);
                                            }
                                            else
                                            {
                                                LoginState = LoginState.LoggedOut;
                                            }
                                        });
                                    }
                                    // False is returned whether the login started or the request
                                    // was deferred, so this InvalidSessionToken response is not
                                    // handed on; the request's result comes from its re-execution.
                                    return false;
                                }
                                else
                                {
                                    LoginState = LoginState.LoggedOut;
                                }
                            }
                            else
                            {
                                // Email login uses the customer's email and the password saved in
                                // LocalSettings, which ChangePassword keeps current after a
                                // successful change.
                                if (OnCanProcessLogin(request))
                                {
                                    AppConfiguration = null;
                                    EmailLogin(Customer.Email, LocalSettings.Password, false, false, (loginState, message) =>
                                    {
                                        if (loginState == LoginState.LoggedIn)
                                        {
                                            // Attempt the request again
                                            request.Execute(true);
                                        }
                                        else
                                        {
                                            LoginState = LoginState.LoggedOut;
                                        }
                                    });
                                }
                                // As in the open-auth branch, the response is withheld whether a
                                // login was started or the request was deferred.
                                return false;
                            }
                        }
                        else
                        {
                            // The request has executed at least twice and still met an invalid
                            // token, so re-login stops here: the flag makes the check above reject
                            // all later InvalidSessionToken responses without another attempt.
                            _inSessionError = true;
                            return false;
                        }
                    }
                    else
                    {
                        LoginState = LoginState.LoggedOut;
                    }
                }
                else
                {
                    return false;
                }
            }

            // Every result other than InvalidSessionToken reaches here, as do the no-credential
            // and Facebook-disabled cases that set LoggedOut, and is processed normally.
            return true;
        }

        /// <summary>
        /// Called when a request wants to log in. If login is already in progress ---> will defer the request.
        /// </summary>
        /// <returns>true if processing login is allowed, false otherwise</returns>
        /// <param name="request">Request object associated with this login attempt</param>
        public bool OnCanProcessLogin(WebAPIRequest request)
        {
            // Only LoggingIn and OpenAuthLoggingIn count as a login in progress; in every other
            // state the caller may start its own login.
            if (!(LoginState == LoginState.LoggingIn || LoginState == LoginState.OpenAuthLoggingIn))
            {
                return true;
            }
            // If Login process is in progress, we need to defer the request
            else
            {
                // Logging in or Creating account.  Defer the request
                lock (_deferredRequestsLock)
                {
                    // Same queueing rule as OnCheckCanProcessRequest: the request is skipped when
                    // the first queued request of its runtime type has the same RequestType, and
                    // nothing is stored if the list is null.
                    bool addRequest = true;
                    if (_loginDeferredRequests?.FirstOrDefault(deferredRequest => deferredRequest.GetType() == request.GetType())?.RequestType == request.RequestType)
                    {
                        addRequest = false;
                    }

                    if (addRequest)
                    {
                        _loginDeferredRequests?.Add(request);
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Executes every request parked in _loginDeferredRequests, each once, and leaves the list
        /// empty.
        /// </summary>
        private void ProcessDeferredLoginRequests()
        {
            WebAPIRequest[] requests = null;

            lock (_deferredRequestsLock)
            {
                // A null or empty list returns early; the null check also guards ToArray and Clear
                // below.
                if (!(_loginDeferredRequests?.Count > 0))
                {
                    return;
                }

                // Copying and clearing inside the lock and executing outside it keeps the lock
                // short. A request that is deferred again while executing is added to the emptied
                // list, not to the array being iterated.
                requests = _loginDeferredRequests.ToArray();
                _loginDeferredRequests.Clear();
            }

            foreach (WebAPIRequest request in requests)
            {
                request.Execute(false);
            }
        }


        #region App Transaction Handlers
        /// <summary>
        /// Builds FavoriteLocations from the first response and merges later responses into the
        /// same instance, passing isHomeFavorites through unchanged.
        /// </summary>
        private void ProcessFavorites(DataStampedResponse<List<FavoriteLocation>> favorites, bool isHomeFavorites)
        {
            if (FavoriteLocations == null)
            {
                FavoriteLocations = new FavoriteLocations(favorites, isHomeFavorites);
            }
            else
            {
                FavoriteLocations.Update(favorites, isHomeFavorites);
            }
            // Listeners receive the merged collection before it is saved under
            // StorageKeys.FavoriteLocations.
            FavoritesChanged?.Invoke(this, FavoriteLocations);

            LORRIRIAStorageManager.Instance.Set(StorageKeys.FavoriteLocations, FavoriteLocations);
        }

        /// <summary>
        /// Follows the favorites create-or-merge-then-save pattern, but raises no change event.
        /// </summary>
        private void ProcessTrackMyTaxiContacts(DataStampedResponse<List<TrackMyTaxiData>> contacts)
        {
            if (TrackMyTaxiContacts == null)
            {
                TrackMyTaxiContacts = new TrackMyTaxiContacts(contacts);
            }
            else
            {
                TrackMyTaxiContacts.Update(contacts);
            }
            LORRIRIAStorageManager.Instance.Set(StorageKeys.TrackMyTaxiNumbers, TrackMyTaxiContacts);
        }

        /// <summary>
        /// The four ProcessCards overloads differ only in the response type they accept. Each
        /// creates RegisteredCards on first use or merges into the existing instance, then saves it
        /// under StorageKeys.RegisteredCards, so add, list, remove and update responses all end in
        /// the same stored object.
        /// </summary>
        private void ProcessCards(AddRegisteredCreditCardResponseData cards, bool isHomeCards)
        {
            if (RegisteredCards == null)
            {
                RegisteredCards = new RegisteredCards(cards, isHomeCards);
            }
            else
            {
                RegisteredCards.Update(cards, isHomeCards);
            }
            LORRIRIAStorageManager.Instance.Set(StorageKeys.RegisteredCards, RegisteredCards);
        }

        /// <summary>
        /// Overload for the card list response, with the same create-or-merge-then-save steps.
        /// </summary>
        private void ProcessCards(GetCreditCardsResponseData cards, bool isHomeCards)
        {
            if (RegisteredCards == null)
            {
                RegisteredCards = new RegisteredCards(cards, isHomeCards);
            }
            else
            {
                RegisteredCards.Update(cards, isHomeCards);
            }
            LORRIRIAStorageManager.Instance.Set(StorageKeys.RegisteredCards, RegisteredCards);
        }

        /// <summary>
        /// Overload for the card removal response, with the same steps.
        /// </summary>
        private void ProcessCards(RemoveCreditCardResponseData cards, bool isHomeCards)
        {
            if (RegisteredCards == null)
            {
                RegisteredCards = new RegisteredCards(cards, isHomeCards);
            }
            else
            {
                RegisteredCards.Update(cards, isHomeCards);
            }
            LORRIRIAStorageManager.Instance.Set(StorageKeys.RegisteredCards, RegisteredCards);
        }

        /// <summary>
        /// Overload for the card update response, with the same steps.
        /// </summary>
        private void ProcessCards(UpdateCreditCardResponseData cards, bool isHomeCards)
        {
            if (RegisteredCards == null)
            {
                RegisteredCards = new RegisteredCards(cards, isHomeCards);
            }
            else
            {
                RegisteredCards.Update(cards, isHomeCards);
            }
            LORRIRIAStorageManager.Instance.Set(StorageKeys.RegisteredCards, RegisteredCards);
        }

        /// <summary>
        /// The first response creates the Realm object and adds it inside a _customerRealm write
        /// transaction, which Realm requires for adding objects. Passing false as the update flag
        /// inserts the object rather than replacing an existing one. Later responses go to Update,
        /// which is handed the realm so it can write the changes itself.
        /// </summary>
        private void ProcessActiveBookingPromocodes(DataStampedResponse<List<CurrentPromoCode>> promoCodes)
        {
            if (ActiveBookingPromoCodes == null)
            {
                _customerRealm.Write(() =>
                {
                    ActiveBookingPromoCodes = new ActiveBookingPromoCodes(promoCodes);
                    _customerRealm?.Add(ActiveBookingPromoCodes, false);
                });
            }
            else
            {
                ActiveBookingPromoCodes.Update(promoCodes, _customerRealm);
            }
        }

        /// <summary>
        /// Same create-in-transaction or Update-with-realm pattern as the active booking promo
        /// codes, applied to the customer's promo codes.
        /// </summary>
        private void ProcessCustomerPromocodes(DataStampedResponse<List<CustomerPromocode>> promoCodes)
        {
            if (CustomerPromoCodes == null)
            {
                _customerRealm.Write(() =>
                {
                    CustomerPromoCodes = new CustomerPromoCodes(promoCodes);
                    _customerRealm?.Add(CustomerPromoCodes, false);
                });
            }
            else
            {
                CustomerPromoCodes.Update(promoCodes, _customerRealm);
            }
        }

        /// <summary>
        /// Same pattern, applied to the payback credit status string.
        /// </summary>
        private void ProcessPaybackCreditStatus(DataStampedResponse<string> paybackCreditStatus)
        {
            if (PaybackCredit == null)
            {
                _customerRealm.Write(() =>
                {
                    PaybackCredit = new PaybackCredit(paybackCreditStatus);
                    _customerRealm?.Add(PaybackCredit, false);
                });
            }
            else
            {
                PaybackCredit.Update(paybackCreditStatus, _customerRealm);
            }
        }

        /// <summary>
        /// Same pattern; isHomePromotionCampaignDetails is passed to both the constructor and
        /// Update.
        /// </summary>
        private void ProcessPromotionCampaignDetails(DataStampedResponse<PromotionCampaignDetails> promotionCampaignDetails, bool isHomePromotionCampaignDetails)
        {
            if (PromotionCampaign == null)
            {
                _customerRealm.Write(() =>
                {
                    PromotionCampaign = new PromotionCampaign(promotionCampaignDetails, isHomePromotionCampaignDetails);
                    _customerRealm?.Add(PromotionCampaign, false);
                });
            }
            else
            {
                PromotionCampaign.Update(promotionCampaignDetails, _customerRealm, isHomePromotionCampaignDetails);
            }
        }
        #endregion App Transaction Handlers

        public void OnFailWithError(WebAPIRequest request)
        {
        }

        /// <summary>
        /// Validates the favorite name.
        /// </summary>
        /// <returns><c>true</c>, if favorite name was valid, <c>false</c> otherwise.</returns>
        public bool IsValidFavoriteName(string favName, string favIdentifier)
        {
            // With an identifier, the existing favorite is found by comparing trimmed, upper-cased
            // identifiers. If its current name equals favName under the same normalisation,
            // keeping that name is valid at once; otherwise the method falls through to the clash
            // check below. Example: a favorite named "Home" with identifier "a1" and a favName of
            // " home " returns true here.
            if (!string.IsNullOrWhiteSpace(favIdentifier))
            {
                FavoriteLocation calledinAddressName = Instance.FavoriteLocations?.Favorites?.FirstOrDefault(favorite => string.CompareOrdinal(favIdentifier?.Trim()?.ToUpper(), favorite.Identifier?.Trim()?.ToUpper()) == 0);
                if (calledinAddressName != null)
                {
                    // If the favorite already exists and we are changing the name, it doesn't clash with any other except if the name matches itself
                    if (string.CompareOrdinal(favName?.Trim()?.ToUpper(), calledinAddressName?.Name?.Trim()?.ToUpper()) == 0)
                    {
                        return true;
                    }
                }
            }
            else if (string.IsNullOrWhiteSpace(favName))
            {
                // An empty or whitespace name is rejected only when no identifier is given; with
                // an identifier, an empty name goes on to the clash check.
                return false;
            }

            // A name is valid when no favorite has the same upper-cased name. This comparison does
            // not trim, so "Home " does not clash with "Home", while favName "work" against an
            // existing "Work" returns false.
            var favorite = FavoriteLocations?.Favorites?.FirstOrDefault(f => string.CompareOrdinal(favName?.ToUpper(), f?.Name?.ToUpper()) == 0);
            return favorite == null;
        }

        /// <summary>
        /// Authenticates an account before account registration/update request is sent
        /// </summary>
        /// <param name="account">AccountDetails object.</param>
        /// <param name="callbackAction">Callback action which would be called, if authentication is a success or failer</param>
        public void AuthenticateAccount(AccountDetails account, Action<bool, string> callbackAction)
        {
            // Setting Delegate to this model makes the request subject to the IWebAPIRequest
            // checks in this class.
            var authenticateRequest = new AuthenticateAccountRequestData(account);
            var request = new AuthenticateRequest(RequestType.HostHome, authenticateRequest)
            {
                Delegate = this,
            };
            // callbackAction gets (true, null) only when the response succeeds and reports
            // Authenticated. An unsuccessful or unauthenticated response yields false with the
            // server's ErrorMessage, or the account_authentication_failed string if that is blank.
            // If the response or its payload has another type, no callback is made.
            request.OnSuccess += (WebAPIRequest apiRequest, WebAPIResponse response) =>
            {
                if (response is AuthenticateResponse authenticationResponse)
                {
                    if (authenticationResponse.Success)
                    {
                        if (authenticationResponse.Response is AuthenticateAccountResponseData responseData)
                        {
                            if (responseData.Authenticated)
                            {
                                callbackAction?.Invoke(true, null);
                            }
                            else
                            {
                                var message = authenticationResponse.ErrorMessage;
                                if (string.IsNullOrWhiteSpace(message))
                                {
                                    message = Android.App.Application.Context.Resources.GetString(Resource.String.account_authentication_failed);
                                }

                                callbackAction?.Invoke(false, message);
                            }
                        }
                    }
                    else
                    {
                        var message = authenticationResponse.ErrorMessage;
                        if (string.IsNullOrWhiteSpace(message))
                        {
                            message = Android.App.Application.Context.Resources.GetString(Resource.String.account_authentication_failed);
                        }
                        callbackAction?.Invoke(false, message);
                    }

                }
            };
            // A failed request reports the generic authentication-failed message.
            request.OnFailed += (WebAPIRequest apirequest) =>
            {
                callbackAction?.Invoke(false, Android.App.Application.Context.Resources.GetString(Resource.String.account_authentication_failed));
            };
            request.Execute(true);
        }

        /// <summary>
        /// Gets the required details for the account authentication.
        /// </summary>
        /// <param name="account">Account.</param>
        public void GetRequiredDetailsForAccount(AccountDetails account, Action<GetAccountRequiredDetailsResponseData, string> callbackAction)
        {
            // Same request pattern as AuthenticateAccount. Success passes the
            // GetAccountRequiredDetailsResponseData with a null message. An unsuccessful response
            // or a failed request passes null data with the server message or the
            // account_authentication_failed string.
            var requiredDetailsRequest = new GetAccountRequiredDetailsRequestData(account);
            var request = new GetRequiredDetailsRequest(RequestType.HostHome, requiredDetailsRequest)
            {
                Delegate = this,
            };
            request.OnSuccess += (WebAPIRequest apiRequest, WebAPIResponse response) =>
            {
                if (response is GetRequiredDetailsResponse requiredDetailsResponse)
                {
                    if (requiredDetailsResponse.Success)
                    {
                        if (requiredDetailsResponse.Response is GetAccountRequiredDetailsResponseData responseData)
                        {
                            callbackAction?.Invoke(responseData, null);
                        }
                    }
                    else
                    {
                        var message = requiredDetailsResponse.ErrorMessage;
                        if (string.IsNullOrWhiteSpace(message))
                        {
                            message = Android.App.Application.Context.Resources.GetString(Resource.String.account_authentication_failed);
                        }
                        callbackAction?.Invoke(null, message);
                    }
                }

            };
            request.OnFailed += (WebAPIRequest apiRequest) =>
            {
                callbackAction?.Invoke(null, Android.App.Application.Context.Resources.GetString(Resource.String.account_authentication_failed));
            };
            request.Execute(true);
        }

        /// <summary>
        /// Changes the password.
        /// </summary>
        /// <param name="currentPassword">Current password.</param>
        /// <param name="newPassword">New password.</param>
        /// <param name="actionHandler">action handler </param>
        public void ChangePassword(string currentPassword, string newPassword, Action<string> actionHandler)
        {
            // The username sent is the customer's email, so it is null when no Customer is loaded.
            var changePasswordRequest = new ChangePasswordRequestData
            {
                Password = currentPassword,
                NewPassword = newPassword,
                Username = Customer?.Email
            };
            var request = new ChangePasswordRequest(RequestType.Default, changePasswordRequest)
            {
                Delegate = this,
            };
            request.OnSuccess += (WebAPIRequest apiRequest, WebAPIResponse response) =>
            {
                if (response is ChangePasswordResponse changePasswordResponse)
                {
                    // Only a confirmed success updates the stored password. The _appDataRealm
                    // transaction commits before actionHandler runs, so the password
                    // OnCanProcessResponse uses for silent re-login already matches the new one.
                    if (changePasswordResponse?.Success == true)
                    {
                        using (var transaction = _appDataRealm.BeginWrite())
                        {
                            LocalSettings.Password = (newPassword?.Clone() as string);
                            transaction.Commit();
                        }
                        // A null argument to actionHandler signals success; a non-null string is
                        // an error message.
                        actionHandler.Invoke(null);
                    }
                    else
                    {
                        // The localized change_password_error text is the default, replaced by the
                        // server's ErrorMessage when that is not blank.
                        string errorMessage = Android.App.Application.Context.GetString(Resource.String.change_password_error);
                        if (!string.IsNullOrWhiteSpace(changePasswordResponse?.ErrorMessage))
                        {
                            errorMessage = changePasswordResponse.ErrorMessage;
                        }

                        actionHandler?.Invoke(errorMessage);
                    }
                }
            };
            request.OnFailed += (WebAPIRequest apiRequest) =>
            {
                actionHandler?.Invoke(Android.App.Application.Context.GetString(Resource.String.change_password_error));
            };
            request.Execute(true);
        }

        /// <summary>
        /// Enables/disables push notifications for the user's device.
        /// </summary>
        /// <param name="instruction"></param>
        public void ConfigurePushNotifications(PushNotificationInstruction instruction)
        {
            // Nothing is sent when DeviceID is blank. The ID is encoded as UTF-8 and then Base64
            // for Context; for example "abc" becomes "YWJj".
            if (!string.IsNullOrWhiteSpace(DeviceID))
            {
                byte[] bytesContext = System.Text.Encoding.UTF8.GetBytes(DeviceID);
                var pushNotificationConfig = new ConfigurePushNotificationsRequestData()
                {
                    Instruction = instruction,
                    Context = Convert.ToBase64String(bytesContext),
                    PushTarget = PushTarget.Android,
                    PushEnvironment = PushEnvironment.Production
                };
                // The success and failure handlers are empty, so the caller receives no result
                // from this request.
                var request = new ConfigurePushNotificationsRequest(RequestType.HostHome, pushNotificationConfig)
                {
                    Delegate = this,
                };
                request.OnSuccess += (WebAPIRequest apiRequest, WebAPIResponse response) =>
                {
                };
                request.OnFailed += (WebAPIRequest apiRequest) =>
                {
                };
                request.Execute(true);
            }
        }

        /// <summary>
        /// Retrieves the version of the host configuration.  Handles retrieving of old config in case the connection is not available or we can stamp.
        /// </summary>
        public void RetrieveHostConfiguration(bool isHome)
        {
            // A cached HostConfiguration with the same isHome flag is loaded from _appDataRealm
            // first, so the model has a configuration even if the request below fails. When none
            // is cached, the current HostConfigurationHome or HostConfigurationRoaming value is
            // left as it is.
            var hostConfigurationEntry = _appDataRealm.All<HostConfiguration>().FirstOrDefault(hc => hc.IsHome == isHome);
            if (hostConfigurationEntry != null)
            {
                if (isHome)
                {
                    HostConfigurationHome = hostConfigurationEntry;
                }
                else
                {
                    HostConfigurationRoaming = hostConfigurationEntry;
                }
            }

            // The FleetDataStamp of the currently loaded configuration is sent, or null when none
            // is loaded. The isHome flag also selects the HostHome or HostRoaming request type.
            var hostConfigurationMethodRequestData = new GetHostConfigurationRequestData
            {
                FleetsDataStamp = isHome ? HostConfigurationHome?.FleetDataStamp : HostConfigurationRoaming?.FleetDataStamp
            };
            var request = new GetHostConfigurationRequest(isHome ? RequestType.HostHome : RequestType.HostRoaming, hostConfigurationMethodRequestData)
            {
                Delegate = this,
            };
            request.OnSuccess += (WebAPIRequest apiRequest, WebAPIResponse response) =>
            {
                if (response is GetHostConfigurationResponse getHostConfigurationResponse)
                {
                    if (getHostConfigurationResponse?.Success == true)
                    {
                        if (getHostConfigurationResponse.Response is GetHostConfigurationResponseData responseData)
                        {
                            // A first response creates a HostConfiguration and adds it inside a
                            // write transaction; later responses update the loaded object through
                            // Update with the realm. The isHome flag given to the constructor is
                            // the one the cache lookup above filters on.
                            if (isHome)
                            {
                                if (HostConfigurationHome == null)
                                {
                                    HostConfigurationHome = new HostConfiguration(responseData, true);
                                    _appDataRealm.Write(() =>
                                    {
                                        _appDataRealm.Add(HostConfigurationHome);
                                    });
                                }
                                else
                                {
                                    HostConfigurationHome?.Update(responseData, _appDataRealm);
                                }
                            }
                            else
                            {
                                if (HostConfigurationRoaming == null)
                                {
                                    HostConfigurationRoaming = new HostConfiguration(responseData, false);
                                    _appDataRealm.Write(() =>
                                    {
                                        _appDataRealm.Add(HostConfigurationRoaming);
                                    });
                                }
                                else
                                {
                                    HostConfigurationRoaming?.Update(responseData, _appDataRealm);
                                }
                            }
                        }
                    }
                }
            };
            // On failure, whatever configuration was loaded from the cache stays in place.
            request.OnFailed += (WebAPIRequest apiRequest) =>
            {
            };
            request.Execute(true);
        }
    }
}

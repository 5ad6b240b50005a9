/*
 * Adds the account flows to the shared GlobalBookerModel: email and open-auth login, registration,
 * verification, profile deletion, and storing the values for the app-store version check. Each
 * flow builds a typed request with this model as its Delegate, attaches OnSuccess and OnFailed
 * handlers, and executes it. The handlers write the Customer, RemoteSettings, LocalSettings,
 * TaxiCompany and BookingHistory records into the app-data and per-customer Realms, set LoginState
 * and LoginSessionToken, and report back through a single callback. The two login methods first
 * make sure AppConfiguration is loaded and, if it is not, fetch it and then call themselves again.
 */
using Realms;
using System;
using System.Collections.Generic;
using NordeRo.GlobalBooker.Networking;
using NordeRo.GlobalBooker.Networking.AppSession;
using NordeRo.GlobalBooker.Networking.Customer;
using NordeRo.GlobalBooker.Networking.Registration;
using NordeRo.GlobalBooker.RequestData;
using NordeRo.GlobalBooker.ResponseData;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Utilities;
using System.Linq;
using NordeRo.GlobalBooker.Managers;

namespace NordeRo.GlobalBooker.Models
{
    public partial class GlobalBookerModel : IWebAPIRequest
    {
        #region Properties 

        /// <summary>
        /// Holds the one model instance, built on the first read of Lazy.Value; the default Lazy
        /// mode makes that first creation thread-safe.
        /// </summary>
        private static readonly Lazy<GlobalBookerModel> Lazy = new Lazy<GlobalBookerModel>(() => new GlobalBookerModel());                

        #endregion

        /// <summary>
        /// Signs in with email and password and reports the resulting LoginState plus a message;
        /// the message is empty on success and a server or localized error otherwise. isAutoLogin
        /// only changes how a server rejection is classified, and clearSplitPaymentToken decides
        /// whether a pending split-payment token is dropped on success.
        /// </summary>
        public void EmailLogin(string userName, string password, bool isAutoLogin, bool clearSplitPaymentToken,
            Action<LoginState, string> callbackAction)
        {
            // Device and app info travel with the credentials. SendWhenLoggedOut is set because no
            // session exists yet; every request in this file except DeleteProfile sets it.
            var request = new LoginRequest(RequestType.Default, new LoginRequestData()
            {
                EmailAddress = userName,
                Password = password,
                DeviceInfo = NordeRo.GlobalBooker.Models.DeviceInfo.Instance,
                AppInfo = NordeRo.GlobalBooker.Models.AppInfo.Instance
            })
            { Delegate = this, SendWhenLoggedOut = true };

            request.OnSuccess += (apiRequest, response) =>
            {
                var typedResponse = response as LoginResponse;
                var resultText = string.Empty;
                // A reply counts as success only when it is a LoginResponse with Success true; a
                // null or other reply type goes to the failure branch below.
                if (typedResponse?.Success == true)
                {
                    var responseData = typedResponse?.Response as LoginResponseData;
                    if (responseData != null)
                    {
                        if (clearSplitPaymentToken)
                        {
                            SplitPaymentToken = null;
                        }
                        // The customer Realm must be opened for this customer ID before the
                        // BookingHistory lookup further down, which reads _customerRealm.
                        InitializeCustomerRealm(responseData.Customer.CustomerID);

                        LoginSessionToken = responseData.SessionToken;
                        if (Customer == null)
                        {
                            Customer = new Customer(responseData.Customer);
                            // Passing true to Add updates an existing object with the same primary
                            // key instead of failing on a duplicate.
                            _appDataRealm.Write(() => _appDataRealm.Add<Customer>(Customer, true));
                        }
                        else
                        {
                            Customer.Update(responseData.Customer, _appDataRealm);
                        }

                        if (RemoteSettings == null)
                        {
                            // The settings are cloned from the response before they are added to
                            // the Realm, so the persisted object is a separate copy.
                            RemoteSettings = responseData.RemoteSettings?.Clone() as DefaultAppSettings;
                            _appDataRealm.Write(() => _appDataRealm.Add<DefaultAppSettings>(RemoteSettings));
                        }
                        else if (responseData.RemoteSettings != null)
                        {
                            // When the response has no settings, the stored RemoteSettings are
                            // kept unchanged.
                            RemoteSettings.Update(responseData.RemoteSettings, _appDataRealm);
                        }

                        if (LocalSettings == null)
                        {                        
                            // A first login creates local settings that mark this as a password
                            // login with auto-login enabled, so a later automatic sign-in can
                            // reuse the saved password.
                            LocalSettings = new LocalSettings()
                            {
                                OpenAuthLogin = false,
                                Password = password?.Clone() as string,
                                EnableAutoLogin = true
                            };
                            _appDataRealm.Write(() => _appDataRealm.Add<LocalSettings>(LocalSettings));
                        }
                        else
                        {
                            // The settings object is already managed by the Realm, so its
                            // properties may only change inside a write transaction; the three
                            // changes are committed together.
                            using (var trans = _appDataRealm.BeginWrite())
                            {
                                LocalSettings.OpenAuthLogin = false;
                                LocalSettings.Password = password?.Clone() as string;
                                LocalSettings.EnableAutoLogin = true;
                                trans.Commit();
                            }
                        }
                        // BookingHistory is shared state guarded by _bookingHistoryLock, so the
                        // find-or-create step runs as a single unit.
                        lock (_bookingHistoryLock)
                        {
                            BookingHistory = _customerRealm?.Find<BookingHistory>(Customer.CustomerID);
                            if (BookingHistory == null)
                            {
                                // A new history is keyed by the customer ID and added with update
                                // true, so a record with the same key is replaced rather than
                                // duplicated.
                                BookingHistory = new BookingHistory() { CustomerID = Customer?.CustomerID?.Clone() as string };
                                _customerRealm?.Write(() => _customerRealm?.Add<BookingHistory>(BookingHistory, true));
                            }
                            else
                            {
                                // An existing history is attached to the customer Realm through
                                // Intialize instead of being recreated.
                                BookingHistory.Intialize(_customerRealm);
                            }
                        }

                        // A verified customer is fully logged in and any requests queued while
                        // logged out are sent now. An unverified one stays InRegistration, so the
                        // verification step still has to run.
                        if (Customer.IsVerified)
                        {
                            LoginState = LoginState.LoggedIn;
                            ProcessDeferredLoginRequests();
                        }
                        else
                        {
                            LoginState = LoginState.InRegistration;
                        }
                    }
                    else
                    {
                        // A successful reply with no LoginResponseData is treated as a server
                        // error and leaves the user logged out.
                        resultText = Android.App.Application.Context.Resources.GetString(Resource.String.server_error);
                        LoginState = LoginState.LoggedOut;
                    }
                }
                else
                {
                    // The error text is chosen in order: the response ErrorMessage if it is not
                    // blank, otherwise its ResultText, and the localized server_error only when
                    // there is no response at all.
                    resultText = Android.App.Application.Context.Resources.GetString(Resource.String.server_error);
                    if (response != null)
                    {
                        if (!string.IsNullOrWhiteSpace(response?.ErrorMessage))
                        {
                            resultText = response?.ErrorMessage?.Clone() as string;
                        }
                        else
                        {
                            resultText = response?.ResultText?.Clone() as string;
                        }

                        // A rejected automatic login ends quietly as LoggedOut, while a rejected
                        // manual login becomes LoginFailed so the UI can tell the user.
                        LoginState = isAutoLogin ? LoginState.LoggedOut : LoginState.LoginFailed;
                    }
                    else
                    {
                        LoginState = LoginState.LoggedOut;
                    }
                }                
                // The callback runs after every state and storage change above, so LoginState
                // already holds the final value when it is read.
                callbackAction?.Invoke(LoginState, resultText);
            };

            // A transport-level failure always ends LoggedOut with the localized unable_to_login
            // text.
            request.OnFailed += (apiRequest) =>
            {
                LoginState = LoginState.LoggedOut;
                callbackAction?.Invoke(LoginState, Android.App.Application.Context.Resources.GetString(Resource.String.unable_to_login));
            };

            // Without AppConfiguration the request built above is not sent. The configuration is
            // fetched first, and on success the whole method is called again, which builds a fresh
            // request; that second call finds the configuration set and executes directly.
            if (AppConfiguration == null)
            {
                RetrieveAppConfigurations((appConfiguration) =>
               {
                   if (AppConfiguration != null)
                   {
                       EmailLogin(userName, password, isAutoLogin, clearSplitPaymentToken, callbackAction);
                   }
                   else
                   {
                       // If fetching the configuration did not fill AppConfiguration, the attempt
                       // ends LoggedOut with the same text as a transport failure.
                       LoginState = LoginState.LoggedOut;
                       callbackAction?.Invoke(LoginState, Android.App.Application.Context.Resources.GetString(Resource.String.unable_to_login));
                   }
               });
            }
            else
            {
                request.Execute(true);
            }
        }

        /// <summary>
        /// Registers a new customer and reports through an eight-value callback: success, alert
        /// text, the new Customer, whether a verification code is needed, verification text,
        /// gateway settings, payment methods, and the flag returned by RetrieveBookingDefaults. The
        /// verification text is always passed as empty on success.
        /// </summary>
        public void RegisterCustomer(CustomerDetailsMain customerDetails, string password, string promocode,
            Action<bool, string, Customer, bool, string, PaymentGatewaySettings, IList<BookingPaymentMethod>, bool> callbackAction)
        {
            var requestData = new RegisterCustomerRequestData()
            {
                Customer = customerDetails,
                Password = password,
                PromoCode = promocode,
            };
            var request = new RegisterCustomerRequest(RequestType.Default, requestData)
            { Delegate = this, SendWhenLoggedOut = true };

            // The locals start as empty or null defaults, so each branch below sets only what it
            // has and the callback still receives well-defined values.
            request.OnSuccess += (apiRequest, response) =>
            {
                string alertMessage = string.Empty;
                string respVerificationText = string.Empty;
                PaymentGatewaySettings paymentGatewaySettings = null;
                IList<BookingPaymentMethod> paymentTypes = null;
                bool doVerify = false;
                RegisterCustomerResponse typedResponse = response as RegisterCustomerResponse;
                if (typedResponse != null)
                {
                    if (typedResponse.Success)
                    {
                        RegisterCustomerResponseData responseData = typedResponse.Response as RegisterCustomerResponseData;
                        if (responseData != null)
                        {
                            // doVerify carries the server flag saying a verification code must be
                            // entered before the account is usable.
                            doVerify = responseData.IsVerificationTextEnabled;

                            // Any stored customer is deleted from the app-data Realm and the
                            // reference cleared, so the account being registered replaces it.
                            if (Customer != null)
                            {
                                using (var trans = _appDataRealm.BeginWrite())
                                {
                                    _appDataRealm.Remove(Customer);
                                    trans.Commit();
                                    Customer = null;
                                }
                            }

                            // Open-auth accounts get their provider type and user ID copied from
                            // the submitted details and are marked for auto-login via open auth.
                            // Password accounts store the password and clear the open-auth flag.
                            // Both write to the existing LocalSettings, which must already be set.
                            if (responseData.Customer.IsOpenAuthCustomer)
                            {
                                responseData.Customer.OAuthProviderType = customerDetails.OAuthProviderType;
                                responseData.Customer.OAuthProviderUserID = customerDetails.OAuthProviderUserID?.Clone() as string;
                                using (var trans = _appDataRealm.BeginWrite())
                                {
                                    LocalSettings.EnableAutoLogin = true;
                                    LocalSettings.OpenAuthLogin = true;
                                    trans.Commit();
                                }
                            }
                            else
                            {
                                using (var trans = _appDataRealm.BeginWrite())
                                {
                                    LocalSettings.Password = password?.Clone() as string;
                                    LocalSettings.OpenAuthLogin = false;
                                    trans.Commit();
                                }
                            }

                            if (Customer == null)
                            {
                                // Because any earlier Customer was removed above, a new record is
                                // built here from the response data.
                                Customer = new Customer(responseData.Customer);
                                _appDataRealm.Write(() => _appDataRealm.Add<Customer>(Customer));
                            }
                            else
                            {
                                Customer.Update(responseData.Customer, _appDataRealm);
                            }

                            if (RemoteSettings == null)
                            {
                                RemoteSettings = responseData.RemoteSettings?.Clone() as DefaultAppSettings;
                                _appDataRealm.Write(() => _appDataRealm.Add<DefaultAppSettings>(RemoteSettings));
                            }
                            else if (responseData.RemoteSettings != null)
                            {
                                RemoteSettings.Update(responseData.RemoteSettings, _appDataRealm);
                            }

                            // Taxi company details follow the same pattern as the settings: a
                            // clone is stored the first time, later replies update it in place,
                            // and a reply without details leaves it unchanged.
                            if (TaxiCompany == null)
                            {
                                TaxiCompany = responseData.TaxiCompany?.Clone() as TaxiCompanyDetails;
                                _appDataRealm.Write(() => _appDataRealm.Add<TaxiCompanyDetails>(TaxiCompany));
                            }
                            else if (responseData.TaxiCompany != null)
                            {
                                TaxiCompany.Update(responseData.TaxiCompany, _appDataRealm);
                            }

                            LoginSessionToken = responseData.SessionToken?.Clone() as string;
                            // Registration always ends InRegistration, never LoggedIn, so
                            // verification or profile completion still follows before full login.
                            LoginState = LoginState.InRegistration;

                            paymentGatewaySettings = responseData.DefaultPaymentGatewaySettings?.Clone() as PaymentGatewaySettings;
                            paymentTypes = responseData?.PaymentMethods;

                            // Server messages are joined with "\n\r"; for example ["Welcome",
                            // "Check mail"] becomes "Welcome\n\rCheck mail". The
                            // IsNullOrWhiteSpace check keeps a leading separator off the first
                            // message.
                            if ((response.Messages?.Length ?? 0) > 0)
                            {
                                foreach (var message in response.Messages)
                                {
                                    alertMessage = string.IsNullOrWhiteSpace(alertMessage) ? message : alertMessage + "\n\r" + message;
                                }
                            }
                        }
                    }
                    else
                    {
                        // For a rejected registration, the server ErrorMessage is shown when it is
                        // not blank, otherwise the localized server_error text.
                        if (string.IsNullOrWhiteSpace(response.ErrorMessage))
                        {
                            alertMessage = Android.App.Application.Context.Resources.GetString(Resource.String.server_error);
                        }
                        else
                        {
                            alertMessage = response.ErrorMessage?.Clone() as string;
                        }
                    }
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(response.ErrorMessage))
                    {
                        alertMessage = Android.App.Application.Context.Resources.GetString(Resource.String.server_error);
                    }
                    else
                    {
                        alertMessage = response.ErrorMessage?.Clone() as string;
                    }
                }

                // On success, booking defaults are loaded before the callback fires, and their
                // result becomes the last callback argument. Failure reports false with null data.
                if (response.Success)
                {
                    RetrieveBookingDefaults((updatePaymentMethod) =>
                    {
                        callbackAction?.Invoke(response.Success, alertMessage, response.Success ? Customer : null,
                            doVerify, respVerificationText, paymentGatewaySettings, paymentTypes, updatePaymentMethod);
                    });
                }
                else
                {
                    callbackAction?.Invoke(false, alertMessage, null, false, null, null, null, false);
                }
            };

            // A transport failure reports false with all other values null or false, so no alert
            // text is supplied.
            request.OnFailed += (apiRequest) =>
            {
                callbackAction?.Invoke(false, null, null, false, null, null, null, false);
            };

            request.Execute(true);
        }

        /// <summary>
        /// Signs in with an external provider identity and reports success, the LoginState and a
        /// message. When checkForRegistration is set, an unknown provider user is reported as a
        /// separate state so the caller can offer sign-up.
        /// </summary>
        public void OpenAuthLogin(CustomerDetailsMain customerDetails, string promocode, bool checkForRegistration, bool clearSplitPaymentToken,
            Action<bool, LoginState, string> callbackAction)
        {
            var requestData = new OpenAuthLoginRequestData()
            {
                OAuthProviderUserID = customerDetails.OAuthProviderUserID,
                OAuthProviderType = customerDetails.OAuthProviderType,
                FirstName = customerDetails.FirstName,
                MiddleName = customerDetails.MiddleName,
                LastName = customerDetails.LastName,
                ProfileImage = customerDetails.ProfileImage,
                IsEmailVerified = customerDetails.IsEmailVerified,
                PromoCode = promocode,
                CheckForRegistration = checkForRegistration,
                DeviceInfo = NordeRo.GlobalBooker.Models.DeviceInfo.Instance,
                AppInfo = NordeRo.GlobalBooker.Models.AppInfo.Instance
            };
            // The request holds only the provider identity and profile fields, with no password;
            // the device and app info match the email login.
            var request = new OpenAuthLoginRequest(RequestType.Default, requestData) { Delegate = this, SendWhenLoggedOut = true };

            request.OnSuccess += (apiRequest, response) =>
            {
                var typedResponse = response as OpenAuthLoginResponse;
                var resultText = string.Empty;
                if (typedResponse?.Success == true)
                {
                    var responseData = typedResponse?.Response as OpenAuthLoginResponseData;
                    if (responseData != null)
                    {
                        if (clearSplitPaymentToken)
                        {
                            SplitPaymentToken = null;
                        }
                        // The provider ID and type are copied onto the response customer before it
                        // is stored, so the saved Customer keeps the identity used to sign in.
                        responseData.Customer.OAuthProviderUserID = customerDetails.OAuthProviderUserID;
                        responseData.Customer.OAuthProviderType = customerDetails.OAuthProviderType;
                        // From here on, the success path matches EmailLogin: open the customer
                        // Realm, store the session token, then create or update the customer and
                        // remote settings.
                        InitializeCustomerRealm(responseData.Customer.CustomerID);

                        LoginSessionToken = responseData.SessionToken;
                        if (Customer == null)
                        {
                            Customer = new Customer(responseData.Customer);
                            _appDataRealm.Write(() => _appDataRealm.Add<Customer>(Customer, true));
                        }
                        else
                        {
                            Customer.Update(responseData.Customer, _appDataRealm);
                        }

                        if (RemoteSettings == null)
                        {
                            RemoteSettings = responseData.RemoteSettings?.Clone() as DefaultAppSettings;
                            _appDataRealm.Write(() => _appDataRealm.Add<DefaultAppSettings>(RemoteSettings));
                        }
                        else if (responseData.RemoteSettings != null)
                        {
                            RemoteSettings.Update(responseData.RemoteSettings, _appDataRealm);
                        }

                        if (LocalSettings == null)
                        {
                            // Local settings mark this as an open-auth login with an empty
                            // password and auto-login on, so a later automatic sign-in goes
                            // through the provider rather than email.
                            LocalSettings = new LocalSettings()
                            {
                                OpenAuthLogin = true,
                                Password = string.Empty,
                                EnableAutoLogin = true
                            };
                            _appDataRealm.Write(() => _appDataRealm.Add<LocalSettings>(LocalSettings));
                        }
                        else
                        {
                            using (var trans = _appDataRealm.BeginWrite())
                            {
                                LocalSettings.OpenAuthLogin = true;
                                LocalSettings.Password = string.Empty;
                                LocalSettings.EnableAutoLogin = true;
                                trans.Commit();
                            }
                        }

                        // Same locked find-or-create of the booking history as in EmailLogin,
                        // keyed by the customer ID.
                        lock (_bookingHistoryLock)
                        {
                            BookingHistory = _customerRealm?.Find<BookingHistory>(Customer.CustomerID);
                            if (BookingHistory == null)
                            {
                                BookingHistory = new BookingHistory() { CustomerID = Customer?.CustomerID?.Clone() as string };
                                _customerRealm?.Write(() => _customerRealm?.Add<BookingHistory>(BookingHistory, true));
                            }
                            else
                            {
                                BookingHistory.Intialize(_customerRealm);
                            }
                        }

                        // Verified customers become LoggedIn and their deferred requests are
                        // flushed; unverified ones stay InRegistration.
                        if (Customer.IsVerified)
                        {
                            LoginState = LoginState.LoggedIn;
                            ProcessDeferredLoginRequests();
                        }
                        else
                        {
                            LoginState = LoginState.InRegistration;
                        }
                    }
                    else
                    {
                        resultText = Android.App.Application.Context.Resources.GetString(Resource.String.server_error);
                        LoginState = LoginState.LoggedOut;
                    }
                }
                else
                {
                    resultText = Android.App.Application.Context.Resources.GetString(Resource.String.server_error);
                    if (response != null)
                    {
                        if (!string.IsNullOrWhiteSpace(response?.ErrorMessage))
                        {
                            resultText = response?.ErrorMessage?.Clone() as string;
                        }
                        else
                        {
                            resultText = response?.ResultText?.Clone() as string;
                        }

                        // Only when checkForRegistration is true and the result code is
                        // InvalidOpenAuthUser does the state become CheckForSignUpFailed; every
                        // other rejection becomes LoggedOut.
                        LoginState = checkForRegistration ?
                            (response.Result == WebAPIResultCode.InvalidOpenAuthUser ? LoginState.CheckForSignUpFailed : LoginState.LoggedOut) :
                            LoginState.LoggedOut;
                    }
                    else
                    {
                        LoginState = LoginState.LoggedOut;
                    }
                }
                // The success flag comes from the raw response and counts as false when the
                // response is null.
                callbackAction?.Invoke(response?.Success ?? false, LoginState, resultText);
            };

            request.OnFailed += (apiRequest) =>
            {
                LoginState = LoginState.LoggedOut;
                callbackAction?.Invoke(false, LoginState, Android.App.Application.Context.Resources.GetString(Resource.String.unable_to_login));
            };

            // As in EmailLogin, a missing configuration is fetched first and the method reruns
            // with the same arguments; if it is still missing, the attempt reports failure as
            // LoggedOut.
            if (AppConfiguration == null)
            {
                RetrieveAppConfigurations((appConfiguration) =>
                {
                    if (AppConfiguration != null)
                    {
                        OpenAuthLogin(customerDetails, promocode, checkForRegistration, clearSplitPaymentToken, callbackAction);
                    }
                    else
                    {
                        LoginState = LoginState.LoggedOut;
                        callbackAction?.Invoke(false, LoginState, Android.App.Application.Context.Resources.GetString(Resource.String.unable_to_login));
                    }
                });
            }
            else
            {
                request.Execute(true);
            }
        }

        /// <summary>
        /// Asks the server to send the verification code again for the given channel type. The
        /// callback gets true and null when the reply carries data, and false with a message
        /// otherwise.
        /// </summary>
        public void ResendVerification(string email, VerificationType verificationType, Action<bool, string> callbackAction)
        {
            var requestData = new ResendVerificationRequestData() { Email = email?.Clone() as string, Type = verificationType };
            var request = new ResendVerificationRequest(RequestType.Default, requestData) { Delegate = this, SendWhenLoggedOut = true };

            request.OnSuccess += (apiRequest, response) =>
            {
                var typedResponse = response as ResendVerificationResponse;
                if (typedResponse != null)
                {
                    if (typedResponse.Success)
                    {
                        var responseData = typedResponse.Response as ResendVerificationResponseData;
                        if (responseData != null)
                        {
                            callbackAction?.Invoke(true, null);
                        }
                        else
                        {
                            // A successful reply with no data is still reported as a failure, with
                            // the localized please_retry_again text.
                            callbackAction?.Invoke(false, Android.App.Application.Context.Resources.GetString(Resource.String.please_retry_again));
                        }
                    }
                    else
                    {
                        // For a rejected request, the server ErrorMessage is shown when it is not
                        // blank, otherwise the please_retry_again text.
                        callbackAction?.Invoke(
                            false, 
                            string.IsNullOrWhiteSpace(response.ErrorMessage) ? Android.App.Application.Context.Resources.GetString(Resource.String.please_retry_again) : response.ErrorMessage);
                    }
                }
            };
            request.OnFailed += (apiRequest) =>
            {
                callbackAction?.Invoke(false, Android.App.Application.Context.Resources.GetString(Resource.String.please_retry_again));
            };
            request.Execute(true);
        }

        /// <summary>
        /// Submits the code the user entered and returns the updated Customer with the server
        /// message on success, or null with an error text otherwise.
        /// </summary>
        public void VerifyCustomer(string email, VerificationType verificationType, string verificationText, Action<Customer, string> callbackAction)
        {
            var requestData = new VerifyCustomerRequestData()
            {
                Email = email?.Clone() as string,
                Type = verificationType,
                EnteredVerificationText = verificationText?.Clone() as string,
                Device = new DeviceIdentifier()
            };
            var request = new VerifyCustomerRequest(RequestType.Default, requestData) { Delegate = this, SendWhenLoggedOut = true };

            request.OnSuccess += (apiRequest, response) =>
            {
                var alertMessage = string.Empty;
                var typedResponse = response as VerifyCustomerResponse;
                if (typedResponse != null)
                {
                    if (typedResponse.Success)
                    {
                        var responseData = typedResponse.Response as VerifyCustomerResponseData;
                        if (responseData != null)
                        {
                            alertMessage = responseData.Message?.Clone() as string;
                            // With no stored customer, the response creates one. An existing
                            // customer is updated only when the response is a password account, or
                            // an open-auth account that includes a provider user ID, so a reply
                            // without that ID cannot overwrite stored provider details.
                            if (Customer == null)
                            {
                                Customer = new Customer(responseData.Customer);
                                _appDataRealm.Write(() => _appDataRealm.Add<Customer>(Customer));
                            }
                            else if ((responseData.Customer.IsOpenAuthCustomer && !string.IsNullOrWhiteSpace(responseData.Customer.OAuthProviderUserID))
                                || !responseData.Customer.IsOpenAuthCustomer)
                            {
                                Customer.Update(responseData.Customer, _appDataRealm);
                            }
                        }
                    }
                    else
                    {
                        // The error text is the server ErrorMessage when it is not blank,
                        // otherwise the localized server_error.
                        if (string.IsNullOrWhiteSpace(response?.ErrorMessage))
                        {
                            alertMessage = Android.App.Application.Context.Resources.GetString(Resource.String.server_error);
                        }
                        else
                        {
                            alertMessage = response?.ErrorMessage?.Clone() as string;
                        }
                    }
                    // The callback returns the in-memory Customer only when the response
                    // succeeded; on a rejection it receives null along with the alert text.
                    callbackAction?.Invoke(response.Success ? Customer : null, alertMessage);
                }
            };
            request.OnFailed += (apiRequest) =>
            {
                callbackAction?.Invoke(null, Android.App.Application.Context.Resources.GetString(Resource.String.please_retry_again));
            };
            request.Execute(true);
        }

        /// <summary>
        /// Deletes the signed-in account after re-checking the password. Unlike the other requests
        /// here, it uses the HostHome request type and does not set Delegate or SendWhenLoggedOut.
        /// </summary>
        public void DeleteProfile(string password, Action<bool, string> callbackAction)
        {
            var requestData = new DeleteProfileRequestData() { Password = password };
            var request = new DeleteProfileRequest(RequestType.HostHome, requestData);

            request.OnSuccess += (apiRequest, response) =>
            {
                var typedResponse = response as DeleteProfileResponse;
                if (typedResponse != null)
                {
                    var messageFromServer = string.Empty;
                    // The server's own message is read first, so even a successful deletion can
                    // pass a confirmation text to the caller.
                    if (!string.IsNullOrWhiteSpace((response.Response as DeleteProfileResponseData)?.Message))
                    {
                        messageFromServer = ((DeleteProfileResponseData)response.Response)?.Message;
                    }

                    if (response.Success)
                    {
                        callbackAction?.Invoke(true, messageFromServer);
                    }
                    else
                    {
                        // For a failure, the text is chosen in order: non-blank Messages joined
                        // with "\n\r", otherwise the response data Message, otherwise the
                        // localized failed_to_delete_account.
                        var alertMessage = Android.App.Application.Context.Resources.GetString(Resource.String.failed_to_delete_account);
                        if ((response.Messages?.Length ?? 0) > 0)
                        {
                            var builder = new System.Text.StringBuilder();
                            foreach (var message in response.Messages)
                            {
                                if (!string.IsNullOrWhiteSpace(message))
                                {
                                    // Blank entries are skipped and a separator is added only
                                    // after the first kept message; for example ["", "Locked",
                                    // "Call support"] gives "Locked\n\rCall support".
                                    builder.Append(!string.IsNullOrWhiteSpace(builder.ToString()) ? "\n\r" + message : message);
                                }
                            }
                            // If every message was blank, the localized default stays as the alert
                            // text.
                            if (!string.IsNullOrWhiteSpace(builder?.ToString()))
                            {
                                alertMessage = builder.ToString();
                            }
                        }
                        else if (!string.IsNullOrWhiteSpace((response.Response as DeleteProfileResponseData)?.Message))
                        {
                            alertMessage = ((DeleteProfileResponseData)response.Response)?.Message;
                        }
                        callbackAction?.Invoke(false, alertMessage);
                    }
                }
            };

            // A transport failure reports false with the localized failed_to_delete_account text.
            request.OnFailed += (apiRequest) =>
            {                
                callbackAction?.Invoke(false, Android.App.Application.Context.Resources.GetString(Resource.String.failed_to_delete_account));
            };

            request.Execute(true);
        }

        /// <summary>
        /// Stores the latest store version string under its storage key, so a later version check
        /// can compare against it.
        /// </summary>
        public void SavePlayStoreVersionToLocalStorage(string playStoreVersion)
        {
            LORRIRIAStorageManager.Instance.Set(StorageKeys.LatestPlayStoreVersion, playStoreVersion, true);
        }

        public void SaveNextVersionUpdateToLocalStorage(DateTime nextVersionUpdate)
        {
            // Stores the moment for the next update check, seven days after the given time, as the
            // string form of DateTime.ToBinary; the Kind survives the round trip. For example, a
            // check made now is next due at now plus 7 days.
            LORRIRIAStorageManager.Instance.Set(StorageKeys.NextVersionUpdateCheck, nextVersionUpdate.AddDays(7).ToBinary().ToString(), true);
        }

        public string GetPlayStoreVersionFromLocalStorage()
        {
            return LORRIRIAStorageManager.Instance.Get<string>(StorageKeys.LatestPlayStoreVersion, true);
        }

        public DateTime GetNextTimeVersionUpdateFromLocalStorage()
        {
            // Reverses the save: the stored string is parsed as Int64 and turned back into a
            // DateTime with FromBinary.
            var dateTimestamp = LORRIRIAStorageManager.Instance.Get<string>(StorageKeys.NextVersionUpdateCheck, true);
            if (!string.IsNullOrWhiteSpace(dateTimestamp))
            {
                return DateTime.FromBinary(Int64.Parse(dateTimestamp));
            }
            // When nothing is stored, DateTime.MinValue is returned; it is earlier than any real
            // time, so the check counts as already due.
            return DateTime.MinValue;
        }
    }
}

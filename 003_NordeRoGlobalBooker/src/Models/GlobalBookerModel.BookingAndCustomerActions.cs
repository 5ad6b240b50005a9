using System;
using System.Collections.Generic;
using System.Linq;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Networking;
using NordeRo.GlobalBooker.Networking.AppSession;
using NordeRo.GlobalBooker.Networking.Booking;
using NordeRo.GlobalBooker.Networking.Customer;
using NordeRo.GlobalBooker.Networking.CustomerApp;
using NordeRo.GlobalBooker.PaymentServices.BPoint;
using NordeRo.GlobalBooker.RequestData;
using NordeRo.GlobalBooker.ResponseData;
using CreditCardAddRequest = NordeRo.GlobalBooker.Networking.CreditCard.AddRequest;
using CreditCardRemoveRequest = NordeRo.GlobalBooker.Networking.CreditCard.RemoveRequest;
using CreditCardUpdateRequest = NordeRo.GlobalBooker.Networking.CreditCard.UpdateRequest;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// The session, profile, booking, card and tracker requests the screens call.
    /// </summary>
    public partial class GlobalBookerModel : IWebAPIRequest
    {
        /// <summary>
        /// The customer's default tip: the home service's tip named by the home booking defaults.
        /// </summary>
        public TipInfo BookingNoteTip => HomeServiceDetails?.Tips?.FirstOrDefault(t => string.CompareOrdinal(t.Identifier, HomeBookingDefaults?.TipID) == 0);

        /// <summary>
        /// The server's error text, or the local retry text when it sends none or was not reached.
        /// </summary>
        private static string ErrorText(WebAPIResponse response)
        {
            return string.IsNullOrWhiteSpace(response?.ErrorMessage) ?
                Android.App.Application.Context.Resources.GetString(Resource.String.please_retry_again) : response.ErrorMessage;
        }

        /// <summary>
        /// Ends the session: the device stops getting pushes, the server drops the token, and the
        /// stored password no longer logs in by itself. The callback runs whatever the server says.
        /// </summary>
        public void Logout(Action callbackAction)
        {
            ConfigurePushNotifications(PushNotificationInstruction.RemoveRegistration);

            var request = new LogoutRequest(RequestType.Default) { Delegate = this, SendWhenLoggedOut = true };
            LoginState = LoginState.LoggingOut;

            void loggedOut()
            {
                _appDataRealm.Write(() =>
                {
                    LocalSettings.EnableAutoLogin = false;
                    LocalSettings.Password = string.Empty;
                });
                LoginSessionToken = null;
                LoginState = LoginState.LoggedOut;
                _bookingStatusUpdateHandler?.RemoveCallbacks(_bookingStatusUpdateRunnable);
                callbackAction?.Invoke();
            }

            request.OnSuccess += (apiRequest, response) => loggedOut();
            request.OnFailed += (apiRequest) => loggedOut();
            request.Execute(true);
        }

        /// <summary>
        /// The email gets a link to reset the password; sent before any login.
        /// </summary>
        public void SendForgottenPasswordEmail(string email, Action<bool, string> callbackAction)
        {
            var request = new SendForgottenPasswordEmailRequest(RequestType.Default, new SendForgottenPasswordEmailRequestData { Email = email })
            {
                Delegate = this,
                SendWhenLoggedOut = true
            };
            request.OnSuccess += (apiRequest, response) =>
            {
                if (response.Success)
                {
                    callbackAction?.Invoke(true, (response.Response as SendForgottenPasswordEmailResponseData)?.Message);
                }
                else
                {
                    callbackAction?.Invoke(false, ErrorText(response));
                }
            };
            request.OnFailed += (apiRequest) => callbackAction?.Invoke(false, ErrorText(null));
            request.Execute(true);
        }

        /// <summary>
        /// Saves the profile and notification settings; the stored customer takes the server's copy.
        /// The message is null on success.
        /// </summary>
        public void ChangeDetails(CustomerDetailsMain details, CustomerSettings settings, Action<bool, string> callbackAction)
        {
            var request = new ChangeDetailsRequest(RequestType.HostHome, new ChangeCustomerDetailsRequestData { Customer = details, Settings = settings })
            {
                Delegate = this
            };
            request.OnSuccess += (apiRequest, response) =>
            {
                if (response.Success && response.Response is ChangeCustomerDetailsResponseData responseData)
                {
                    if (responseData.Customer != null)
                    {
                        Customer.Update(responseData.Customer, _appDataRealm);
                    }
                    callbackAction?.Invoke(true, null);
                }
                else
                {
                    callbackAction?.Invoke(false, ErrorText(response));
                }
            };
            request.OnFailed += (apiRequest) => callbackAction?.Invoke(false, ErrorText(null));
            request.Execute(true);
        }

        /// <summary>
        /// Saves the booking defaults of the home or roaming system. The callback gets the server's
        /// message, or the error text. No caller passes a co-payment method, and the request has no
        /// field for one.
        /// </summary>
        public void ChangeDefaults(CustomerBookingDefaults defaults, BookingPaymentMethod? coPaymentMethod, bool isHome, Action<string> callbackAction)
        {
            var request = new ChangeDefaultsRequest(isHome ? RequestType.HostHome : RequestType.HostRoaming, new ChangeCustomerDefaultsRequestData { Defaults = defaults })
            {
                Delegate = this
            };
            request.OnSuccess += (apiRequest, response) =>
            {
                if (response.Success && response.Response is ChangeCustomerDefaultsResponseData responseData)
                {
                    if (isHome)
                    {
                        HomeBookingDefaults = responseData.Defaults ?? defaults;
                    }
                    else
                    {
                        RoamingBookingDefaults = responseData.Defaults ?? defaults;
                    }
                    callbackAction?.Invoke(responseData.Message);
                }
                else
                {
                    callbackAction?.Invoke(ErrorText(response));
                }
            };
            request.OnFailed += (apiRequest) => callbackAction?.Invoke(ErrorText(null));
            request.Execute(true);
        }

        /// <summary>
        /// Rates a finished trip; once the server takes it, the booking is marked as rated. The
        /// callback gets the server's message, or the error text.
        /// </summary>
        public void RateTrip(Booking booking, int rating, int? reasonIdentifier, string remarks, Action<string> callbackAction)
        {
            var requestData = new TripRatingRequestData
            {
                Identifier = booking.Identifier,
                Rating = rating,
                RatingIdentifier = reasonIdentifier,
                Remarks = remarks
            };
            var request = new RateTripRequest(booking.Identifier?.IsRoaming == true ? RequestType.HostRoaming : RequestType.HostHome, requestData)
            {
                Delegate = this
            };
            request.OnSuccess += (apiRequest, response) =>
            {
                if (response.Success)
                {
                    lock (_bookingHistoryLock)
                    {
                        var storedBooking = _customerRealm?.All<Booking>().FirstOrDefault(b => b.BkIdentifier == booking.BkIdentifier);
                        _customerRealm?.Write(() =>
                        {
                            booking.DriverRatingSubmitted = true;
                            if (storedBooking != null)
                            {
                                storedBooking.DriverRatingSubmitted = true;
                                storedBooking.FrozenBooking = Newtonsoft.Json.JsonConvert.SerializeObject(new FrozenBooking(booking));
                            }
                        });
                    }
                    callbackAction?.Invoke((response.Response as MessageResponse)?.Message);
                }
                else
                {
                    callbackAction?.Invoke(ErrorText(response));
                }
            };
            request.OnFailed += (apiRequest) => callbackAction?.Invoke(ErrorText(null));
            request.Execute(true);
        }

        /// <summary>
        /// Asks for the fare of the booking as it stands and returns the request sent, so the caller
        /// can tell the latest answer from older ones.
        /// </summary>
        public GetServiceEstimateRequest RetrieveServiceEstimate(BookingDetails booking, Action<ServiceEstimateResponseData, GetServiceEstimateRequest> callbackAction)
        {
            var requestData = new ServiceEstimateRequestData
            {
                Pickup = booking.Pickup,
                Destination = booking.Destination,
                Fleet = booking.Fleet,
                CarType = booking.CarType,
                RequestedDateUTC = booking.RequestedDateUTC,
                PaymentMethod = booking.PaymentMethod,
                Tip = booking.Tip
            };
            var isHome = IsHomeLocation(booking.Pickup?.Address?.GEOLocation);
            var request = new GetServiceEstimateRequest(isHome ? RequestType.HostHome : RequestType.HostRoaming, requestData)
            {
                Delegate = this
            };
            GetBookingPriceEstimate(request, callbackAction);
            return request;
        }

        /// <summary>
        /// The service details for the pickup (serviced or not, fleets, tips), from the service
        /// request of the system the location lies in.
        /// </summary>
        public void GetServiceAvailabilityData(ServiceAvailabilityAPIType apiType, ServiceAvailabilityRequestData data, Action<ServiceDetails> callbackAction)
        {
            GetServiceDetails(data.Location, false, callbackAction);
        }

        /// <summary>
        /// Sends the booking. On success it joins the history, its status is followed and the
        /// callback gets the server's message and the booking. On failure the booking is null, and
        /// the last argument tells whether an externally verified account refused to pay.
        /// </summary>
        public void CreateBooking(BookingDetails booking, Action<string, Booking, bool> callbackAction)
        {
            var isHome = IsHomeLocation(booking.Pickup?.Address?.GEOLocation);
            if (booking.PaymentMethod == BookingPaymentMethod.Account && AccountDetails != null)
            {
                booking.Account = new BookingAccount
                {
                    AccountNumber = AccountDetails.AccountNumber, AccountPIN = AccountDetails.AccountPIN, UserNumber = AccountDetails.UserNumber,
                    UserPIN = AccountDetails.UserPIN, CostCentreName = AccountDetails.CostCentreName
                };
            }
            var requestData = new CreateBookingRequestData
            {
                Pickup = booking.Pickup,
                Destination = booking.Destination,
                Fleet = booking.Fleet,
                CarType = booking.CarType,
                RequestedDateType = booking.RequestedDateType,
                RequestedDateUTC = booking.RequestedDateUTC,
                PaymentMethod = booking.PaymentMethod,
                CoPaymentMethod = booking.CoPaymentMethod,
                Account = booking.Account,
                Card = booking.PaymentMethod == BookingPaymentMethod.Card ?
                    (isHome ? RegisteredCards?.HomeCards : RegisteredCards?.RoamingCards)?.FirstOrDefault(c => c.IsDefault) : null,
                Tip = booking.Tip,
                IsPreferredService = booking.IsPreferredService,
                Price = booking.Price,
                CurrencySymbol = booking.CurrencySymbol,
                CurrencyCode = booking.CurrencyCode,
                PromoCode = booking.PromoCode,
                FixedPriceEnabled = booking.FixedPriceEnabled,
                DataFields = booking.DataFields,
                TrackingContacts = TrackMyTaxiContacts?.Contacts?.ToList()
            };
            var request = new CreateRequest(isHome ? RequestType.HostHome : RequestType.HostRoaming, requestData)
            {
                Delegate = this
            };
            request.OnSuccess += (apiRequest, response) =>
            {
                if (response.Success && response.Response is CreateBookingResponseData responseData)
                {
                    Booking historyBooking;
                    lock (_bookingHistoryLock)
                    {
                        historyBooking = BookingHistory?.AddBooking(responseData.Booking, _customerRealm);
                    }
                    if (historyBooking != null)
                    {
                        historyBooking.OnStatusUpdate += onStatusUpdateEventHandler;
                    }
                    CheckForActiveBookingsUpdate();

                    // The server's messages, one a line, else the reply's message.
                    var message = string.Join("\n\r", response.Messages?.Where(m => !string.IsNullOrWhiteSpace(m)) ?? Enumerable.Empty<string>());
                    callbackAction?.Invoke(string.IsNullOrWhiteSpace(message) ? responseData.Message : message, historyBooking, false);
                }
                else
                {
                    var externalVerificationFailed = booking.PaymentMethod == BookingPaymentMethod.Account && AccountDetails?.ExternallyVerified == true;
                    callbackAction?.Invoke(ErrorText(response), null, externalVerificationFailed);
                }
            };
            request.OnFailed += (apiRequest) => callbackAction?.Invoke(ErrorText(null), null, false);
            request.Execute(true);
        }

        /// <summary>
        /// The free taxis near the pickup and the nearest one's ETA; null when they are not known.
        /// </summary>
        public void GetNearbyVehicles(GEOLocation location, NameIdentifierPair fleet, NameIdentifierPair carType, bool isHome, Action<GetNearbyVehiclesResponseData> callbackAction)
        {
            var request = new GetNearbyVehiclesRequest(isHome ? RequestType.HostHome : RequestType.HostRoaming, new GetNearbyVehiclesRequestData
            {
                Location = location,
                Fleet = fleet,
                CarType = carType
            })
            {
                Delegate = this
            };
            request.OnSuccess += (apiRequest, response) =>
                callbackAction?.Invoke(response.Success ? response.Response as GetNearbyVehiclesResponseData : null);
            request.OnFailed += (apiRequest) => callbackAction?.Invoke(null);
            request.Execute(true);
        }

        /// <summary>
        /// Deletes a favourite on the system that holds it; the reply's list replaces that system's.
        /// </summary>
        public void DeleteFavorite(FavoriteLocation favorite, Action<bool, string> callbackAction)
        {
            var isHome = FavoriteLocations?.RoamingFavorites?.Any(f => f.Identifier == favorite.Identifier) != true;
            var request = new DeleteFavouriteRequest(isHome ? RequestType.HostHome : RequestType.HostRoaming, new DeleteFavouriteRequestData { Identifier = favorite.Identifier })
            {
                Delegate = this
            };
            request.OnSuccess += (apiRequest, response) =>
            {
                if (response.Success && response.Response is AddFavouriteResponseData responseData)
                {
                    ProcessFavorites(responseData.Favourites, isHome);
                    callbackAction?.Invoke(true, responseData.Message);
                }
                else
                {
                    callbackAction?.Invoke(false, ErrorText(response));
                }
            };
            request.OnFailed += (apiRequest) => callbackAction?.Invoke(false, ErrorText(null));
            request.Execute(true);
        }

        /// <summary>
        /// The gateway turns the card into a token, then the token is registered with the server.
        /// The callback gets the new registration on success.
        /// </summary>
        public void AddCard(PaymentGatewaySettings gateway, FullCreditCardDetails card, string cardName, bool isHome, bool setAsDefault,
            Action<bool, string, CreditCardRegistration> callbackAction)
        {
            IPaymentGateway paymentGateway = new BPointPaymentService(gateway?.URL, gateway?.UserName, gateway?.Password, gateway?.MerchantNumber);
            // The gateway reads these names (ExpriryMonth as spelt there) and takes the expiry as MMYY.
            var expiryYear = card.ExpiryYear?.Length > 2 ? card.ExpiryYear.Substring(card.ExpiryYear.Length - 2) : card.ExpiryYear;
            paymentGateway.AddCard(new { CardNumber = card.PAN, ExpriryMonth = card.ExpiryMonth, ExpiryYear = expiryYear }, null, (string token) =>
            {
                if (string.IsNullOrWhiteSpace(token))
                {
                    callbackAction?.Invoke(false, Android.App.Application.Context.Resources.GetString(Resource.String.invalid_card_details), null);
                    return;
                }

                var requestData = new AddRegisteredCreditCardRequestData
                {
                    Token = token,
                    Card = new CreditCardRegistration
                    {
                        CardName = cardName,
                        IsDefault = setAsDefault,
                        ProviderIdentifier = gateway?.Identifier,
                        ProviderGlobalIdentifier = gateway?.GlobalIdentifier,
                        MaskedCardNumber = new string('x', card.PAN.Length - 4) + card.PAN.Substring(card.PAN.Length - 4),
                        ExpiryMonth = card.ExpiryMonth,
                        ExpiryYear = card.ExpiryYear
                    }
                };
                var request = new CreditCardAddRequest(isHome ? RequestType.HostHome : RequestType.HostRoaming, requestData)
                {
                    Delegate = this
                };
                request.OnSuccess += (apiRequest, response) =>
                {
                    if (response.Success && response.Response is AddRegisteredCreditCardResponseData responseData)
                    {
                        // The new card is the one the reply lists that was not registered before.
                        var knownCards = (isHome ? RegisteredCards?.HomeCards : RegisteredCards?.RoamingCards) ?? new List<CreditCardRegistration>();
                        var newCard = responseData.RegisteredCards?.FirstOrDefault(c => knownCards.All(k => k.Identifier != c.Identifier));
                        ProcessCards(responseData, isHome);
                        callbackAction?.Invoke(true, responseData.Message, newCard);
                    }
                    else
                    {
                        callbackAction?.Invoke(false, ErrorText(response), null);
                    }
                };
                request.OnFailed += (apiRequest) => callbackAction?.Invoke(false, ErrorText(null), null);
                request.Execute(true);
            }, false);
        }

        public void SetDefaultCard(CreditCardRegistration card, bool isHome, Action<bool, string> callbackAction)
        {
            var request = new CreditCardUpdateRequest(isHome ? RequestType.HostHome : RequestType.HostRoaming, new UpdateCreditCardRequestData
            {
                Identifier = card.Identifier,
                IsDefault = true
            })
            {
                Delegate = this
            };
            request.OnSuccess += (apiRequest, response) =>
            {
                if (response.Success && response.Response is UpdateCreditCardResponseData responseData)
                {
                    ProcessCards(responseData, isHome);
                    callbackAction?.Invoke(true, responseData.Message);
                }
                else
                {
                    callbackAction?.Invoke(false, ErrorText(response));
                }
            };
            request.OnFailed += (apiRequest) => callbackAction?.Invoke(false, ErrorText(null));
            request.Execute(true);
        }

        /// <summary>
        /// Removes the card from the server's list. The gateway's token stays, since the app does
        /// not hold it.
        /// </summary>
        public void RemoveCard(CreditCardRegistration card, bool isHome, Action<bool, string> callbackAction)
        {
            var request = new CreditCardRemoveRequest(isHome ? RequestType.HostHome : RequestType.HostRoaming, new RemoveCreditCardRequestData { Identifier = card.Identifier })
            {
                Delegate = this
            };
            request.OnSuccess += (apiRequest, response) =>
            {
                if (response.Success && response.Response is RemoveCreditCardResponseData responseData)
                {
                    ProcessCards(responseData, isHome);
                    callbackAction?.Invoke(true, responseData.Message);
                }
                else
                {
                    callbackAction?.Invoke(false, ErrorText(response));
                }
            };
            request.OnFailed += (apiRequest) => callbackAction?.Invoke(false, ErrorText(null));
            request.Execute(true);
        }

        /// <summary>
        /// Adds tracker mobiles under one PIN; the reply's contacts replace the stored ones.
        /// </summary>
        public void AddTrackMyTaxiContacts(List<string> mobileNumbers, string pin, Action<bool, string> callbackAction)
        {
            var request = new TrackMyTaxiAddPhoneNumberRequest(RequestType.HostHome, new TrackMyTaxiAddPhoneNumberRequestData { Mobiles = mobileNumbers, PIN = pin })
            {
                Delegate = this
            };
            request.OnSuccess += (apiRequest, response) => OnTrackMyTaxiContactsChanged(response, callbackAction);
            request.OnFailed += (apiRequest) => callbackAction?.Invoke(false, ErrorText(null));
            request.Execute(true);
        }

        /// <summary>
        /// Removes a tracker; a wrong PIN comes back as the server's error text.
        /// </summary>
        public void RemoveTrackMyTaxiContacts(string mobile, string id, string pin, Action<bool, string> callbackAction)
        {
            var request = new TrackMyTaxiRemovePhoneNumberRequest(RequestType.HostHome, new TrackMyTaxiRemovePhoneNumberRequestData { Mobile = mobile, ID = id, PIN = pin })
            {
                Delegate = this
            };
            request.OnSuccess += (apiRequest, response) => OnTrackMyTaxiContactsChanged(response, callbackAction);
            request.OnFailed += (apiRequest) => callbackAction?.Invoke(false, ErrorText(null));
            request.Execute(true);
        }

        private void OnTrackMyTaxiContactsChanged(WebAPIResponse response, Action<bool, string> callbackAction)
        {
            if (response.Success && response.Response is TrackMyTaxiPhoneNumbersResponseData responseData)
            {
                ProcessTrackMyTaxiContacts(responseData.Contacts);
                callbackAction?.Invoke(true, responseData.Message);
            }
            else
            {
                callbackAction?.Invoke(false, ErrorText(response));
            }
        }

        /// <summary>
        /// The server sends the tracker's PIN to its mobile; the callback gets the message to show.
        /// </summary>
        public void SendPinForTrackMyTaxiNumber(string id, Action<string> callbackAction)
        {
            var request = new TrackMyTaxiForgotPinRequest(RequestType.HostHome, new TrackMyTaxiForgotPinRequestData { ID = id })
            {
                Delegate = this
            };
            request.OnSuccess += (apiRequest, response) =>
                callbackAction?.Invoke(response.Success ? (response.Response as MessageResponse)?.Message : ErrorText(response));
            request.OnFailed += (apiRequest) => callbackAction?.Invoke(ErrorText(null));
            request.Execute(true);
        }

        /// <summary>
        /// Adds a favourite to the system whose area holds its address; the reply's list replaces
        /// that system's.
        /// </summary>
        public void AddFavorite(FavoriteLocation favorite, Action<bool, string> callbackAction)
        {
            var isHome = AppConfiguration?.RoamingEnabled != true || IsHomeLocation(favorite.Address?.GEOLocation);
            var request = new AddFavouriteRequest(isHome ? RequestType.HostHome : RequestType.HostRoaming, new AddFavouriteRequestData { Favourite = favorite })
            {
                Delegate = this
            };
            request.OnSuccess += (apiRequest, response) => OnFavoriteSaved(response, isHome, callbackAction);
            request.OnFailed += (apiRequest) => callbackAction?.Invoke(false, ErrorText(null));
            request.Execute(true);
        }

        /// <summary>
        /// Changes a favourite's name or address on the system that holds it.
        /// </summary>
        public void UpdateFavorite(FavoriteLocation favorite, Action<bool, string> callbackAction)
        {
            var isHome = FavoriteLocations?.RoamingFavorites?.Any(f => f.Identifier == favorite.Identifier) != true;
            var request = new UpdateFavouriteRequest(isHome ? RequestType.HostHome : RequestType.HostRoaming, new UpdateFavouriteRequestData { Favourite = favorite })
            {
                Delegate = this
            };
            request.OnSuccess += (apiRequest, response) => OnFavoriteSaved(response, isHome, callbackAction);
            request.OnFailed += (apiRequest) => callbackAction?.Invoke(false, ErrorText(null));
            request.Execute(true);
        }

        private void OnFavoriteSaved(WebAPIResponse response, bool isHome, Action<bool, string> callbackAction)
        {
            if (response.Success && response.Response is AddFavouriteResponseData responseData)
            {
                ProcessFavorites(responseData.Favourites, isHome);
                callbackAction?.Invoke(true, responseData.Message);
            }
            else
            {
                callbackAction?.Invoke(false, ErrorText(response));
            }
        }

        /// <summary>
        /// Cancels a live booking; the server's status for it is taken on. The callback gets whether
        /// the server took the cancel, and its message or the error text.
        /// </summary>
        public void CancelBooking(Booking booking, Action<bool, string> callbackAction)
        {
            var request = new CancelRequest(booking.Identifier?.IsRoaming == true ? RequestType.HostRoaming : RequestType.HostHome,
                new CancelBookingRequestData { Identifier = booking.Identifier })
            {
                Delegate = this
            };
            request.OnSuccess += (apiRequest, response) =>
            {
                if (response.Success && response.Response is CancelBookingResponseData responseData)
                {
                    callbackAction?.Invoke(true, responseData.Message);
                    if (responseData.BookingStatus != null)
                    {
                        ApplyBookingStatus(booking, responseData.BookingStatus);
                    }
                }
                else
                {
                    callbackAction?.Invoke(false, ErrorText(response));
                }
            };
            request.OnFailed += (apiRequest) => callbackAction?.Invoke(false, ErrorText(null));
            request.Execute(true);
        }

        /// <summary>
        /// Changes the tip or the driver's remark of a live booking (null leaves it as it is); once
        /// the server takes it, the booking holds the change. The callback gets whether it was
        /// taken, and the server's message or the error text.
        /// </summary>
        public void UpdateBooking(Booking booking, TipInfo tip, NameIdentifierPair remark, Action<bool, string> callbackAction)
        {
            var request = new UpdateRequest(booking.Identifier?.IsRoaming == true ? RequestType.HostRoaming : RequestType.HostHome,
                new UpdateBookingRequestData { Identifier = booking.Identifier, Tip = tip, Remark = remark })
            {
                Delegate = this
            };
            request.OnSuccess += (apiRequest, response) =>
            {
                if (response.Success && response.Response is UpdateBookingResponseData responseData)
                {
                    booking.Tip = tip ?? booking.Tip;
                    if (remark != null && booking.Pickup != null)
                    {
                        booking.Pickup.Remark = remark;
                    }
                    callbackAction?.Invoke(true, responseData.Message);
                    if (responseData.BookingStatus != null)
                    {
                        ApplyBookingStatus(booking, responseData.BookingStatus);
                    }
                }
                else
                {
                    callbackAction?.Invoke(false, ErrorText(response));
                }
            };
            request.OnFailed += (apiRequest) => callbackAction?.Invoke(false, ErrorText(null));
            request.Execute(true);
        }

        /// <summary>
        /// Tells the server the passenger is in the taxi; its status for the booking is taken on.
        /// The callback gets null on success, else the error text.
        /// </summary>
        public void NotifyUserPickedUp(Booking booking, Action<string> callbackAction)
        {
            var request = new NotifyUserPickedUpStatusRequest(booking.Identifier?.IsRoaming == true ? RequestType.HostRoaming : RequestType.HostHome,
                new NotifyUserPickedUpStatusRequestData { Identifier = booking.Identifier })
            {
                Delegate = this
            };
            request.OnSuccess += (apiRequest, response) =>
            {
                if (response.Success && response.Response is BookingStatus status)
                {
                    ApplyBookingStatus(booking, status);
                    callbackAction?.Invoke(null);
                }
                else
                {
                    callbackAction?.Invoke(ErrorText(response));
                }
            };
            request.OnFailed += (apiRequest) => callbackAction?.Invoke(ErrorText(null));
            request.Execute(true);
        }

        /// <summary>
        /// Lets more contacts follow a live booking under one PIN; once the server takes them, the
        /// booking keeps them with its trackers. The callback gets the server's message, or the
        /// error text.
        /// </summary>
        public void AddTrackMyTaxiLiveBookingContacts(Booking booking, List<string> mobileNumbers, string pin, Action<bool, string> callbackAction)
        {
            var request = new TrackMyTaxiLiveBookingPhoneNumbersRequest(booking.Identifier?.IsRoaming == true ? RequestType.HostRoaming : RequestType.HostHome,
                new TrackMyTaxiLiveBookingPhoneNumberRequestData { Identifier = booking.Identifier, Mobiles = mobileNumbers, PIN = pin })
            {
                Delegate = this
            };
            request.OnSuccess += (apiRequest, response) =>
            {
                if (response.Success)
                {
                    var contacts = booking.TrackingContacts;
                    contacts.AddRange(mobileNumbers.Select(mobile => new TrackMyTaxiData { Mobile = mobile }));
                    var contactsJson = Newtonsoft.Json.JsonConvert.SerializeObject(contacts);
                    lock (_bookingHistoryLock)
                    {
                        var storedBooking = _customerRealm?.All<Booking>().FirstOrDefault(b => b.BkIdentifier == booking.BkIdentifier);
                        _customerRealm?.Write(() =>
                        {
                            booking.TrackingContactsJson = contactsJson;
                            if (storedBooking != null)
                            {
                                storedBooking.TrackingContactsJson = contactsJson;
                                storedBooking.FrozenBooking = Newtonsoft.Json.JsonConvert.SerializeObject(new FrozenBooking(booking));
                            }
                        });
                    }
                    callbackAction?.Invoke(true, (response.Response as MessageResponse)?.Message);
                }
                else
                {
                    callbackAction?.Invoke(false, ErrorText(response));
                }
            };
            request.OnFailed += (apiRequest) => callbackAction?.Invoke(false, ErrorText(null));
            request.Execute(true);
        }

        /// <summary>
        /// The customer accepts the terms and conditions the app holds (by their stamp). The message
        /// is null on success.
        /// </summary>
        public void AcceptTermsAndConditions(Action<bool, string> callbackAction)
        {
            var request = new AcceptTermsAndConditionsRequest(RequestType.HostHome, new AcceptTAndCRequestData { DataStamp = AppConfiguration?.TermsAndConditionsDataStamp })
            {
                Delegate = this
            };
            request.OnSuccess += (apiRequest, response) => callbackAction?.Invoke(response.Success, response.Success ? null : ErrorText(response));
            request.OnFailed += (apiRequest) => callbackAction?.Invoke(false, ErrorText(null));
            request.Execute(true);
        }

        /// <summary>
        /// Sends the customer's rating of the app, with comments if any. The callback gets the
        /// server's message, or the error text.
        /// </summary>
        public void RateApp(int rating, string comments, Action<bool, string> callbackAction)
        {
            var request = new RateAppRequest(RequestType.HostHome, new CreateAppRatingRequestData { Rating = rating, Comments = comments })
            {
                Delegate = this
            };
            request.OnSuccess += (apiRequest, response) =>
                callbackAction?.Invoke(response.Success, response.Success ? (response.Response as MessageResponse)?.Message : ErrorText(response));
            request.OnFailed += (apiRequest) => callbackAction?.Invoke(false, ErrorText(null));
            request.Execute(true);
        }

        /// <summary>
        /// Invites these mobiles to share the fare of the customer's live booking (a rejected
        /// invitation is sent again); the booking then keeps the server's status and split list.
        /// The callback gets whether the server took them, and the error text if not.
        /// </summary>
        public void RequestSplitPayments(Booking booking, List<string> mobileNumbers, Action<bool, string> callbackAction)
        {
            var request = new SplitPaymentsRequest(booking.Identifier?.IsRoaming == true ? RequestType.HostRoaming : RequestType.HostHome,
                new SplitPaymentRequestData { Identifier = booking.Identifier, Mobiles = mobileNumbers })
            {
                Delegate = this
            };
            request.OnSuccess += (apiRequest, response) =>
            {
                if (response.Success && response.Response is BookingStatus status)
                {
                    var splitPaymentsJson = Newtonsoft.Json.JsonConvert.SerializeObject(status.SplitPayments ?? new List<SplitPayment>());
                    lock (_bookingHistoryLock)
                    {
                        var storedBooking = _customerRealm?.All<Booking>().FirstOrDefault(b => b.BkIdentifier == booking.BkIdentifier);
                        _customerRealm?.Write(() =>
                        {
                            foreach (var splitBooking in new[] { booking, storedBooking }.Where(b => b != null))
                            {
                                splitBooking.IsSplitPayment = true;
                                splitBooking.SplitPaymentsJson = splitPaymentsJson;
                            }
                            if (storedBooking != null)
                            {
                                storedBooking.FrozenBooking = Newtonsoft.Json.JsonConvert.SerializeObject(new FrozenBooking(booking));
                            }
                        });
                    }
                    ApplyBookingStatus(booking, status);
                    callbackAction?.Invoke(true, null);
                }
                else
                {
                    callbackAction?.Invoke(false, ErrorText(response));
                }
            };
            request.OnFailed += (apiRequest) => callbackAction?.Invoke(false, ErrorText(null));
            request.Execute(true);
        }

        /// <summary>
        /// Answers a split-fare invitation; once the server has answered,
        /// OnSplitPaymentBookingComplete tells the screen on show how it went.
        /// </summary>
        public void AnswerSplitPaymentBooking(Booking booking, string token, SplitPaymentRequestStatusType answer)
        {
            UpdateSplitPaymentBooking(booking, token, answer, (success, message, historyBooking) =>
            {
                OnSplitPaymentBookingComplete?.Invoke(this, new SplitPaymentMessage
                {
                    Message = message ?? Android.App.Application.Context.Resources.GetString(answer == SplitPaymentRequestStatusType.Rejected ? Resource.String.declined : Resource.String.accepted)
                });
            });
        }

        /// <summary>
        /// A place the home system knows: its address and the data fields to fill in for it; null
        /// when it cannot be had.
        /// </summary>
        public void GetPlaceByID(string placeID, Action<GetPlaceByIDResponseData> callbackAction)
        {
            var request = new GetPlaceByIDRequest(new GetPlaceByIDRequestData { PlaceID = placeID })
            {
                Delegate = this
            };
            request.OnSuccess += (apiRequest, response) =>
                callbackAction?.Invoke(response.Success ? response.Response as GetPlaceByIDResponseData : null);
            request.OnFailed += (apiRequest) => callbackAction?.Invoke(null);
            request.Execute(true);
        }
    }
}

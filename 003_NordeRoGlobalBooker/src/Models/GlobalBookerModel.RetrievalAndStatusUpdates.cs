/*
 * Sends the model's retrieval requests and runs the poll that tracks the status of active
 * bookings. Each method builds a request with the model as its delegate, attaches success and, in
 * some methods, failure handlers, and executes it. Replies are stored in model properties, and
 * some are also kept in a realm: configuration, share settings and remarks go to _appDataRealm,
 * and booking changes go to _customerRealm. RetrieveAppConfigurations cannot fetch the
 * configuration until HostDetails is known, so it loads the host details first and then calls
 * itself again. RetrieveBookingHistory starts the status poll, CheckForActiveBookingsUpdate
 * re-posts itself on _bookingStatusUpdateHandler, and BookingHistory is read and changed under
 * _bookingHistoryLock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Managers;
using NordeRo.GlobalBooker.Networking;
using NordeRo.GlobalBooker.Networking.AppSession;
using NordeRo.GlobalBooker.Networking.Booking;
using NordeRo.GlobalBooker.Networking.BookingsApp;
using NordeRo.GlobalBooker.Networking.CreditCard;
using NordeRo.GlobalBooker.Networking.Customer;
using NordeRo.GlobalBooker.Networking.CustomerApp;
using NordeRo.GlobalBooker.RequestData;
using NordeRo.GlobalBooker.ResponseData;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// The start-up, retrieval and status-polling requests that the other pieces call.
    /// </summary>
    public partial class GlobalBookerModel : IWebAPIRequest
    {
        /// <summary>
        /// Loads the host details (the home and roaming URLs) when they are not known yet, then the
        /// app configuration. The callback gets the configuration, or null on failure.
        /// </summary>
        public void RetrieveAppConfigurations(Action<AppConfiguration> callbackAction)
        {
            // Without host details neither host URL is known, so the host lookup is sent first,
            // even when logged out, with SystemGroup and the last known location.
            if (HostDetails == null)
            {
                var hostRequest = new HostRequest(RequestType.Default, new HostRequestData
                {
                    SystemGroup = SystemGroup,
                    Location = new GEOLocation { Latitude = LastLocation.Latitude, Longitude = LastLocation.Longitude }
                })
                { Delegate = this, SendWhenLoggedOut = true };

                // A successful reply with details stores them and calls this method again, which
                // now takes the configuration branch. Along either route the callback runs once.
                hostRequest.OnSuccess += (apiRequest, response) =>
                {
                    if (response.Success && response.Response is HostResponseData responseData && responseData.HostDetails != null)
                    {
                        HostDetails = responseData.HostDetails;
                        RetrieveAppConfigurations(callbackAction);
                    }
                    else
                    {
                        callbackAction?.Invoke(null);
                    }
                };
                // A host failure passes null and never reaches the configuration request. The
                // configuration failure below passes the current AppConfiguration instead.
                hostRequest.OnFailed += (apiRequest) => callbackAction?.Invoke(null);
                hostRequest.Execute(true);
                // Returning here keeps the configuration request from going out before HostDetails
                // is set; the recursive call sends it.
                return;
            }

            // The stamps of the stored configuration go out, so unchanged parts are not sent again.
            var storedConfiguration = _appDataRealm.All<AppConfiguration>().FirstOrDefault();
            var request = new AppConfigurationRequest(RequestType.Default, new ConfigurationRequestData
            {
                DisclaimerDataStamp = storedConfiguration?.DisclaimerDataStamp,
                TermsAndConditionsDataStamp = storedConfiguration?.TermsAndConditionsDataStamp,
                BookingFeaturesDataStamp = storedConfiguration?.BookingFeaturesDataStamp,
                DriverRatingFeedbackOptionsDataStamp = storedConfiguration?.DriverRatingFeedbackOptionsDataStamp,
                RidePayDisplayTextDataStamp = storedConfiguration?.RidePayDisplayTextDataStamp
            })
            { Delegate = this, SendWhenLoggedOut = true };

            request.OnSuccess += (apiRequest, response) =>
            {
                if (response.Success && response.Response is ConfigurationResponseData responseData)
                {
                    // On the first run there is no stored row, so one is built from the reply and
                    // added in a write transaction. Later runs pass the reply and realm to Update
                    // on the existing row.
                    if (storedConfiguration == null)
                    {
                        storedConfiguration = new AppConfiguration(responseData);
                        _appDataRealm.Write(() => _appDataRealm.Add(storedConfiguration));
                    }
                    else
                    {
                        storedConfiguration.Update(responseData, _appDataRealm);
                    }
                    // AppConfiguration is replaced, and OnStartupConfigLoaded raised, only for a
                    // successful configuration reply.
                    AppConfiguration = storedConfiguration;
                    OnStartupConfigLoaded?.Invoke(this, AppConfiguration);
                }
                // This runs for unsuccessful replies too, so the callback then gets whatever
                // AppConfiguration held before, possibly null.
                callbackAction?.Invoke(AppConfiguration);
            };
            request.OnFailed += (apiRequest) => callbackAction?.Invoke(AppConfiguration);
            request.Execute(true);
        }

        /// <summary>
        /// Public form with no completion callback.
        /// </summary>
        public void RetrieveBookingDefaults(bool isHome)
        {
            RetrieveBookingDefaults(isHome, null);
        }

        /// <summary>
        /// Loads the home booking defaults; the callback tells whether the payment method chosen at
        /// registration is still to be saved to them.
        /// </summary>
        public void RetrieveBookingDefaults(Action<bool> callbackAction)
        {
            // UpdateDefaultPaymentMethodAfterRegister is read only when the request has finished,
            // whether it succeeded or failed, so the callback sees its value at that moment.
            RetrieveBookingDefaults(true, () => callbackAction?.Invoke(UpdateDefaultPaymentMethodAfterRegister));
        }

        /// <summary>
        /// isHome picks both the host the request goes to and the property that receives the
        /// defaults. The callback runs after a success, an unsuccessful reply or a failure; the
        /// defaults change only on success.
        /// </summary>
        private void RetrieveBookingDefaults(bool isHome, Action callbackAction)
        {
            var request = new GetDefaultsRequest(isHome ? RequestType.HostHome : RequestType.HostRoaming) { Delegate = this };
            request.OnSuccess += (apiRequest, response) =>
            {
                if (response.Success && response.Response is GetCustomerDefaultsResponseData responseData)
                {
                    if (isHome)
                    {
                        HomeBookingDefaults = responseData.Defaults;
                    }
                    else
                    {
                        RoamingBookingDefaults = responseData.Defaults;
                    }
                }
                callbackAction?.Invoke();
            };
            request.OnFailed += (apiRequest) => callbackAction?.Invoke();
            request.Execute(true);
        }

        /// <summary>
        /// The last known location goes with the request. There is no failure handler, so a failed
        /// request leaves ServiceProviderDetails as it was and raises no event.
        /// </summary>
        public void GetServiceProviderDetails(bool isHome)
        {
            var request = new GetServiceProviderDetailsRequest(isHome ? RequestType.HostHome : RequestType.HostRoaming, new GetServiceProviderDetailsRequestData
            {
                Location = new GEOLocation { Latitude = LastLocation.Latitude, Longitude = LastLocation.Longitude }
            })
            { Delegate = this };
            request.OnSuccess += (apiRequest, response) =>
            {
                if (response.Success && response.Response is ServiceProviderDetail responseData)
                {
                    ServiceProviderDetails = responseData;
                    OnServiceProviderUpdated?.Invoke(this, ServiceProviderDetail);
                }
            };
            request.Execute(true);
        }

        public void RetrieveShareDetails()
        {
            // The stamp of the settings held now goes out; it is null when nothing has been loaded
            // yet.
            var request = new GetShareAppDetailsRequest(RequestType.HostHome, new ShareAppSettingsRequestData { DataStamp = ShareSettings?.DataStamp })
            {
                Delegate = this
            };
            request.OnSuccess += (apiRequest, response) =>
            {
                // A reply without settings means the stored ones are still current.
                if (response.Success && response.Response is ShareAppSettings shareSettings)
                {
                    // The old row is removed and the new one added in the same write transaction,
                    // so the replaced settings do not stay stored beside the new ones.
                    _appDataRealm.Write(() =>
                    {
                        if (ShareSettings != null)
                        {
                            _appDataRealm.Remove(ShareSettings);
                        }
                        _appDataRealm.Add(shareSettings);
                    });
                    ShareSettings = shareSettings;
                }
            };
            request.Execute(true);
        }

        /// <summary>
        /// Loads the bookings changed since the last retrieval into the history, then polls the
        /// active ones.
        /// </summary>
        public void RetrieveBookingHistory(bool isHome)
        {
            // The time is taken before the request is sent rather than when the reply comes, and
            // it is this time that UpdateHistory receives.
            var requestTime = DateTime.UtcNow;
            var request = new GetHistoryRequest(isHome ? RequestType.HostHome : RequestType.HostRoaming, new GetHistoryRequestData
            {
                LastRetrievalTimeUTC = isHome ? BookingHistory?.HomeHistoryRetrievalTime : BookingHistory?.RoamingHistoryRetrievalTime
            })
            { Delegate = this };
            request.OnSuccess += (apiRequest, response) =>
            {
                // Without a customer realm the reply is dropped, nothing is stored and no poll
                // starts.
                if (response.Success && response.Response is List<Booking> bookings && _customerRealm != null)
                {
                    // The lock is needed because the poll and the status handler read and change
                    // the same history from their own callbacks.
                    lock (_bookingHistoryLock)
                    {
                        BookingHistory?.UpdateHistory(bookings, _customerRealm, isHome, requestTime);
                    }
                    // Polling starts right after the history update, so newly active bookings are
                    // checked at once.
                    CheckForActiveBookingsUpdate();
                }
            };
            request.Execute(true);
        }

        /// <summary>
        /// Asks for the status of every active booking, home and roaming apart, and schedules the
        /// next check while any booking is active.
        /// </summary>
        public void CheckForActiveBookingsUpdate()
        {
            // Cancelling the pending run first leaves at most one scheduled check, even though
            // this method is called from the history reply, from BookingStatusUpdate and from the
            // runnable.
            _bookingStatusUpdateHandler?.RemoveCallbacks(_bookingStatusUpdateRunnable);

            List<Booking> activeBookings;
            lock (_bookingHistoryLock)
            {
                // The list is copied under the lock so it can be walked safely while the status
                // handler removes finished bookings.
                activeBookings = BookingHistory?.ActiveBookings?.ToList() ?? new List<Booking>();
            }
            // With no active bookings the method returns without re-posting, so polling stops
            // until something calls it again.
            if (activeBookings.Count == 0)
            {
                return;
            }

            // A booking with a null Identifier counts as home, and its null identifier goes into
            // the home list. For example, three active bookings with one roaming give a home
            // request with two identifiers and a roaming request with one.
            var homeIdentifiers = activeBookings.Where(b => !(b.Identifier?.IsRoaming ?? false)).Select(b => b.Identifier).ToList();
            var roamingIdentifiers = activeBookings.Where(b => b.Identifier?.IsRoaming ?? false).Select(b => b.Identifier).ToList();
            if (homeIdentifiers.Count > 0)
            {
                // Each call replaces this field. A request sent earlier still runs, and its reply
                // is still applied by OnStatusUpdateForBookings.
                _homeStatusUpdateForBookingsRequest = new GetStatusUpdateForBookingsRequest(RequestType.HostHome, homeIdentifiers) { Delegate = this };
                _homeStatusUpdateForBookingsRequest.OnSuccess += OnStatusUpdateForBookings;
                _homeStatusUpdateForBookingsRequest.Execute(true);
            }
            if (roamingIdentifiers.Count > 0)
            {
                _roamingStatusUpdateForBookingsRequest = new GetStatusUpdateForBookingsRequest(RequestType.HostRoaming, roamingIdentifiers) { Delegate = this };
                _roamingStatusUpdateForBookingsRequest.OnSuccess += OnStatusUpdateForBookings;
                _roamingStatusUpdateForBookingsRequest.Execute(true);
            }

            // A missing RemoteSettings or an interval of zero or less gives 15 seconds, because
            // the lifted comparison with null is false. An interval of 20 gives a 20000 ms delay.
            var interval = RemoteSettings?.ForegroundStatusUpdateIntervalSeconds > 0 ? RemoteSettings.ForegroundStatusUpdateIntervalSeconds : 15;
            // The next check is posted without waiting for the replies, so the poll runs at a
            // fixed rate whatever the server does.
            _bookingStatusUpdateHandler?.PostDelayed(_bookingStatusUpdateRunnable, interval * 1000);
        }

        private void OnStatusUpdateForBookings(WebAPIRequest apiRequest, WebAPIResponse response)
        {
            // Each status is matched to an active booking by identifier equality; statuses for
            // bookings no longer on the active list are ignored.
            if (response.Success && response.Response is List<BookingStatus> statuses)
            {
                foreach (var status in statuses)
                {
                    var booking = BookingHistory?.ActiveBookings?.FirstOrDefault(b => b.Identifier != null && b.Identifier.Equals(status.Identifier));
                    if (booking != null)
                    {
                        ApplyBookingStatus(booking, status);
                    }
                }
            }
        }

        /// <summary>
        /// The status poll's runnable.
        /// </summary>
        private void ScheduleNextUpdate()
        {
            CheckForActiveBookingsUpdate();
        }

        /// <summary>
        /// Refreshes one booking's status; scheduleUpdates also restarts the poll of all active
        /// bookings.
        /// </summary>
        public void BookingStatusUpdate(Booking booking, bool scheduleUpdates = true)
        {
            // The request goes to the roaming host only when IsRoaming is true. A null Identifier
            // sends a home request with a null identifier.
            var request = new StatusRequest(booking.Identifier?.IsRoaming == true ? RequestType.HostRoaming : RequestType.HostHome, booking.Identifier?.Identifier)
            {
                Delegate = this
            };
            request.OnSuccess += (apiRequest, response) =>
            {
                if (response.Success && response.Response is BookingStatus status)
                {
                    ApplyBookingStatus(booking, status);
                }
                // The poll restart also runs after an unsuccessful reply. With no failure handler,
                // a failed request restarts nothing.
                if (scheduleUpdates)
                {
                    CheckForActiveBookingsUpdate();
                }
            };
            request.Execute(true);
        }

        /// <summary>
        /// StatusUpdated is called last so that whatever it triggers already sees the new status
        /// and text.
        /// </summary>
        private void ApplyBookingStatus(Booking booking, BookingStatus status)
        {
            booking.BookingStatus = status;
            booking.Status = status.Status;
            booking.StatusText = status.StatusText;
            booking.StatusUpdated();
        }

        /// <summary>
        /// Keeps the stored copy of a booking in step with its status, and takes a finished booking
        /// off the active list.
        /// </summary>
        private void onStatusUpdateEventHandler(object sender, Booking booking)
        {
            lock (_bookingHistoryLock)
            {
                // The stored copy is found by BkIdentifier. It is written only when it is a
                // different instance from the booking passed in; if they are the same object there
                // is no separate copy to bring in step.
                var storedBooking = _customerRealm?.All<Booking>().FirstOrDefault(b => b.BkIdentifier == booking.BkIdentifier);
                if (storedBooking != null && !ReferenceEquals(storedBooking, booking))
                {
                    _customerRealm.Write(() =>
                    {
                        storedBooking.Status = booking.Status;
                        // The stored row keeps a JSON snapshot of the booking as it is now,
                        // alongside its status.
                        storedBooking.FrozenBooking = Newtonsoft.Json.JsonConvert.SerializeObject(new FrozenBooking(booking));
                    });
                }
                // A finished booking is dropped from the active list and both change notifications
                // are raised. Once the list is empty, the next poll returns without scheduling
                // another.
                if (!booking.IsActive)
                {
                    BookingHistory?.ActiveBookings?.Remove(booking);
                    BookingHistory?.ActiveBookingsUpdated();
                    BookingHistory?.HistoryUpdated();
                }
            }
        }

        public void RetrieveRemarks(bool isHome)
        {
            var remarks = isHome ? HomeRemarks : RoamingRemarks;
            // When no remarks for this side are cached, the row stored for the same side is used,
            // so its stamp can go out.
            remarks ??= _appDataRealm.All<Remarks>().FirstOrDefault(r => r.IsHome == isHome);
            var request = new GetRemarksRequest(isHome ? RequestType.HostHome : RequestType.HostRoaming, new RemarksRequestData { DataStamp = remarks?.RemarksDataStamp })
            {
                Delegate = this
            };
            request.OnSuccess += (apiRequest, response) =>
            {
                if (response.Success && response.Response is RemarksResponseData responseData)
                {
                    // The first reply creates a row marked with the side. Later replies update the
                    // existing row inside a write transaction.
                    if (remarks == null)
                    {
                        remarks = new Remarks(responseData) { IsHome = isHome };
                        _appDataRealm.Write(() => _appDataRealm.Add(remarks));
                    }
                    else
                    {
                        _appDataRealm.Write(() => remarks.Update(responseData, _appDataRealm));
                    }
                }
                // The property is set even when the reply was unsuccessful, so the copy loaded
                // from the realm, or null, becomes the cached value.
                if (isHome)
                {
                    HomeRemarks = remarks;
                }
                else
                {
                    RoamingRemarks = remarks;
                }
            };
            request.Execute(true);
        }

        public void RetrieveFavorites(bool isHome)
        {
            // Favourites are read from storage only while the property is null. The stamp sent
            // belongs to the requested side.
            FavoriteLocations ??= LORRIRIAStorageManager.Instance.Get<FavoriteLocations>(StorageKeys.FavoriteLocations);
            var request = new GetFavouritesRequest(isHome ? RequestType.HostHome : RequestType.HostRoaming, new GetFavouritesRequestData
            {
                DataStamp = isHome ? FavoriteLocations?.HomeDataStamp : FavoriteLocations?.RoamingDataStamp
            })
            { Delegate = this };
            request.OnSuccess += (apiRequest, response) =>
            {
                if (response.Success && response.Response is DataStampedResponse<List<FavoriteLocation>> favorites)
                {
                    ProcessFavorites(favorites, isHome);
                }
            };
            request.Execute(true);
        }

        public void RetrieveTrackMyTaxiContacts()
        {
            // The contacts are read from storage only while the property is null, so their stamp
            // can go out with the request.
            TrackMyTaxiContacts ??= LORRIRIAStorageManager.Instance.Get<TrackMyTaxiContacts>(StorageKeys.TrackMyTaxiNumbers);
            var request = new TrackMyTaxiRetrievePhoneNumbersRequest(RequestType.HostHome, new TrackMyTaxiRetrievePhoneNumberRequestData
            {
                DataStamp = TrackMyTaxiContacts?.DataStamp
            })
            { Delegate = this };
            request.OnSuccess += (apiRequest, response) =>
            {
                if (response.Success && response.Response is DataStampedResponse<List<TrackMyTaxiData>> contacts)
                {
                    ProcessTrackMyTaxiContacts(contacts);
                }
            };
            request.Execute(true);
        }

        public void RetrieveCards(bool isHome)
        {
            // No stamp is sent, so each call asks for the whole card list of that side.
            var request = new GetRequest(isHome ? RequestType.HostHome : RequestType.HostRoaming) { Delegate = this };
            request.OnSuccess += (apiRequest, response) =>
            {
                if (response.Success && response.Response is GetCreditCardsResponseData cards)
                {
                    ProcessCards(cards, isHome);
                }
            };
            request.Execute(true);
        }

        /// <summary>
        /// Saves the customer's billing account; once the server takes it, it is the model's account.
        /// </summary>
        public void UpdateAccountDetails(AccountDetails accountDetails)
        {
            var request = new ChangeAccountDetailsRequest(RequestType.HostHome, new ChangeAccountDetailsRequestData { Account = accountDetails })
            {
                Delegate = this
            };
            request.OnSuccess += (apiRequest, response) =>
            {
                if (response.Success)
                {
                    // The object passed in becomes the model's account only after the server
                    // accepts it; an unsuccessful reply or a failure leaves the old account and
                    // raises no event.
                    AccountDetails = accountDetails;
                    AccountDetailsChanged?.Invoke(this, EventArgs.Empty);
                }
            };
            request.Execute(true);
        }

        /// <summary>
        /// The LORRIRIA place search: the callback gets the addresses found, an empty list on failure.
        /// </summary>
        public void RetrieveAddress(string searchText, LocationType locationType, Action<List<Address>> callbackAction)
        {
            var request = new AddressLookupRequest(RequestType.HostHome, new AddressLookupRequestData
            {
                SearchText = searchText,
                LocationType = locationType,
                Location = new GEOLocation { Latitude = LastLocation.Latitude, Longitude = LastLocation.Longitude }
            })
            { Delegate = this };
            // An unsuccessful reply, another response type or null Addresses all give an empty
            // list, so the callback never receives null.
            request.OnSuccess += (apiRequest, response) =>
                callbackAction?.Invoke((response.Success ? (response.Response as AddressLookupResponseData)?.Addresses : null) ?? new List<Address>());
            request.OnFailed += (apiRequest) => callbackAction?.Invoke(new List<Address>());
            request.Execute(true);
        }

        /// <summary>
        /// The push notifications' channel; its id is the channel name, as the messaging service
        /// posts them.
        /// </summary>
        private void CreateNotificationChannel()
        {
            // Notification channels exist only from Android 8.0 (API 26); on earlier versions
            // nothing is created.
            if (Build.VERSION.SdkInt < BuildVersionCodes.O)
            {
                return;
            }
            var channelName = Application.Context.Resources.GetString(Resource.String.channel_name);
            // The same resource string serves as channel id and display name. High importance lets
            // these notifications make a sound and show on screen.
            var channel = new NotificationChannel(channelName, channelName, NotificationImportance.High);
            var notificationManager = (NotificationManager)Application.Context.GetSystemService(Context.NotificationService);
            notificationManager.CreateNotificationChannel(channel);
        }
    }
}

/*
 * Holds the app-wide booking state as a lazily created singleton, restores saved settings from a
 * local Realm database on construction and starts a chain of account, booking and configuration
 * requests once login succeeds. The private constructor opens the shared database, migrates it to
 * the current schema, loads the single saved rows of each settings type and prepares a handler for
 * booking status updates. Setting LoginState is the control point: each real change clears account
 * details, raises the registration or login events and, on LoggedIn, sends home requests followed
 * by roaming ones. Location properties decide home versus roaming by testing the last position
 * against the home service area polygon with a winding-number test.
 */
using Android.Locations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using Android.Util;
using Android.Gms.Maps.Utils;
using System.Diagnostics;
using NordeRo.GlobalBooker.Exceptions;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Managers;
using NordeRo.GlobalBooker.Networking;
using NordeRo.GlobalBooker.Networking.Booking;
using NordeRo.GlobalBooker.Networking.GeocodeService;
using NordeRo.GlobalBooker.Networking.GeocodeService.Google;
using NordeRo.GlobalBooker.Networking.GeocodeService.LORRIRIA;
using NordeRo.GlobalBooker.Networking.RoutingService;
using NordeRo.GlobalBooker.Networking.RoutingService.Google;
using NordeRo.GlobalBooker.Services;
using NordeRo.GlobalBooker.Utils;
using Firebase.Messaging;
using Realms;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Singleton Model used for all application data
    /// </summary>
    public partial class GlobalBookerModel : IWebAPIRequest
    {
        /// <summary>
        /// Raised by code that loads the startup configuration; the payload type is left open as
        /// object.
        /// </summary>
        public event EventHandler<object> OnStartupConfigLoaded;

        /// <summary>
        /// Raised from the LoginState setter when the state moves from InRegistration or Signup to
        /// LoggedIn, with a null payload.
        /// </summary>
        public event EventHandler<object> OnRegistrationComplete;
        /// <summary>
        /// Raised from the LoginState setter only on the LoggingIn to LoggedIn transition;
        /// registration transitions raise OnRegistrationComplete instead.
        /// </summary>
        public event EventHandler<object> OnLoggedIn;

        public event EventHandler AccountAuthenticationRequired;
        public event EventHandler AccountDetailsChanged;
        public event EventHandler<FavoriteLocations> FavoritesChanged;
        /// <summary>
        /// Called from base background service when split pay booking is only confirmed and not assigned. 
        /// Confirm from app to proceed with SplitPayRequest and BookingRequest.
        /// </summary>
        public event EventHandler<string> OnPromptForSplitPaymentBooking;//Only for Ack flow
        public event EventHandler<string> OnLogonPromptForSplitPaymentBooking;
        public event EventHandler<SplitPaymentMessage> OnSplitPaymentBookingComplete;

        /// <summary>
        /// Backing field for LastLocation; null until the first position is set, and the getter
        /// substitutes a fallback location while it is null.
        /// </summary>
        private Location _lastLocation;
        private StartupConfig _appConfig = null;
        private readonly object _deferredRequestsLock = new object();
        private readonly object _bookingHistoryLock = new object();
        /// <summary>
        /// Guards the lazy construction of HomeSystemBoundaries in IsHomeLocation so concurrent
        /// callers do not build the list twice.
        /// </summary>
        private readonly object _homeBoundariesLock = new object();
        private readonly List<WebAPIRequest> _loginDeferredRequests = new List<WebAPIRequest>();

        /// <summary>
        /// Handler and runnable are created together in the constructor; the runnable wraps
        /// ScheduleNextUpdate so that method can be posted to the handler's thread.
        /// </summary>
        private readonly Handler _bookingStatusUpdateHandler;
        private readonly Java.Lang.Runnable _bookingStatusUpdateRunnable;

        private GetStatusUpdateForBookingsRequest _homeStatusUpdateForBookingsRequest;
        private GetStatusUpdateForBookingsRequest _roamingStatusUpdateForBookingsRequest;

        /// <summary>
        /// Stored by UpdatedPaymentMethodAfterRegister together with the
        /// UpdateDefaultPaymentMethodAfterRegister flag, so the choice made during registration is
        /// kept until it is applied.
        /// </summary>
        private BookingPaymentMethod UpdateToNewPaymentMethod; // BookingPaymentMethod with the latest selected card and tip choice
        private LoginState _loginState;
        private bool _inSessionError;
        /// <summary>
        /// Shared database for device-wide data such as local settings, customer, company and app
        /// configuration; opened once in the constructor and never replaced.
        /// </summary>
        private readonly global::Realms.Realm _appDataRealm;
        /// <summary>
        /// Per-customer database opened by InitializeCustomerRealm, so each customer ID gets its
        /// own file.
        /// </summary>
        private global::Realms.Realm _customerRealm;

        private GlobalBookerModel()
        {
            // Twelve digits with no separators: day, month, four-digit year, hour and minute of
            // construction, giving one log event name per app start to the minute.
            LogEventName = $"{DateTime.Now:ddMMyyyyHHmm}";

            CreateNotificationChannel();

            // Going through the property rather than the field means the setter's change handling
            // applies if the stored default differs from LoggedOut.
            LoginState = LoginState.LoggedOut; // start up in logged out state

            ResumeFromNotification = false;

            // Both request times start at DateTime.MinValue, the earliest representable time,
            // before any service request sets them.
            HomeServiceRequestTime = DateTime.MinValue;
            RoamingServiceRequestTime = DateTime.MinValue;

            // The shared database file lives in the personal documents folder next to the
            // per-customer files created by InitializeCustomerRealm.
            var documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string appDataDbPath = System.IO.Path.Combine(documentsPath, "appdata.realm");
            var appDataRealmConfiguration = new global::Realms.RealmConfiguration().ConfigWithPath(appDataDbPath);
            // Raising SchemaVersion makes Realm run the callback below with the stored version;
            // each step in it is gated by oldVersion so only steps newer than the file run, e.g. a
            // file at version 4 gets the <5, <6 and <7 blocks but not the <2 block.
            appDataRealmConfiguration.SchemaVersion = 7;
            appDataRealmConfiguration.MigrationCallback = (migration, oldVersion) =>
            {
                // Queries run against NewRealm so the objects already carry the new properties
                // that the callback fills with defaults.
                var bookingModel = migration.NewRealm.All<Booking>();
                var newAppConfig = migration.NewRealm.All<AppConfiguration>();
                // Count is re-evaluated each pass; with no bookings the loop body never runs.
                for (int index = 0; index < bookingModel?.Count(); index++)
                {
                    var newModel = bookingModel.ElementAt(index);
                    if (oldVersion < 2)
                    {
                        newModel.BookingOwner = false;
                        newModel.IsSplitPayment = false;
                        newModel.SplitPaymentsJson = string.Empty;
                    }

                    if (oldVersion < 3)
                    {
                        newModel.TrackingContactsJson = string.Empty;
                    }
                }

                // App configuration is migrated only when exactly one row exists; zero or several
                // rows are left as they are.
                if (newAppConfig != null && newAppConfig.Count() == 1)
                {
                    var appConfig = newAppConfig.First();
                    if (oldVersion < 2)
                    {
                        appConfig.SplitPayEnabled = false;
                        appConfig.TrackMyTaxiEnabled = false;
                    }

                    if (oldVersion < 4)
                    {
                        appConfig.DataFieldsEnabled = false;
                    }

                    if (oldVersion < 5)
                    {
                        appConfig.AndroidMinVersion = null;
                        appConfig.ForcedAppUpdateMessage = string.Empty;
                        appConfig.NewAppUpdateMessage = string.Empty;
                        appConfig.PoorGPSServiceRequestMessage = string.Empty;
                    }

                    if (oldVersion < 6)
                    {
                        appConfig.ParentTrackerPrivacyPolicyEnabled = false;
                        appConfig.ParentTrackerPrivacyPolicyMessage = string.Empty;
                    }

                    if (oldVersion < 7)
                    {
                        appConfig.MandatedPassengerVerificationCodeEnabled = false;
                    }
                }
            };

            try
            {
                // Opening the realm is where the migration callback actually runs, so a migration
                // failure surfaces from this call and is rethrown to the caller of the
                // constructor.
                _appDataRealm = global::Realms.Realm.GetInstance(appDataRealmConfiguration);

                var savedLocalSettings = _appDataRealm.All<LocalSettings>();
                // Only a single saved row is accepted; with none or more than one, LocalSettings
                // stays null and the block below creates a fresh one.
                if (savedLocalSettings != null && savedLocalSettings.Count() == 1)
                {
                    LocalSettings = savedLocalSettings.First();
                }
                if (LocalSettings == null)
                {
                    LocalSettings = new LocalSettings();
                    // Realm requires added objects to be written inside a write transaction; after
                    // this the instance is managed and later changes to it also need a write.
                    _appDataRealm.Write(() =>
                    {
                        _appDataRealm.Add(LocalSettings); //Persist new local settings
                    });
                }

                // Runs after the realm is open because it reads the saved customer, company and
                // settings rows from it.
                UnfreezeModelState();

                // The parameterless Handler binds to the looper of the thread that constructs the
                // singleton, so the first Instance access must happen on a thread with a looper.
                _bookingStatusUpdateHandler = new Handler();
                _bookingStatusUpdateRunnable = new Java.Lang.Runnable(ScheduleNextUpdate); //Create runnable for status update
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Opens a per-customer database named after the customer ID, e.g. ID 42 gives the file
        /// "customer42" in the documents folder.
        /// </summary>
        private void InitializeCustomerRealm(string customerID)
        {
            var documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            string customerDbPath = System.IO.Path.Combine(documentsPath, "customer" + customerID);
            var realmConfiguration = new global::Realms.RealmConfiguration().ConfigWithPath(customerDbPath);
            // ObjectClasses limits this realm's schema to the listed types, keeping device-wide
            // types such as Customer and LocalSettings out of the per-customer file.
            realmConfiguration.ObjectClasses = new[] { typeof(Booking), typeof(BookingAccount), typeof(NameIdentifierPair), typeof(BookingHistory), typeof(TimeZone), typeof(BookingLocation), typeof(AlternateAccount), typeof(BookingOptions), typeof(BookingPrice), typeof(Driver), typeof(BookingIdentifier), typeof(ServiceProvider), typeof(BookingFare), typeof(Address), typeof(GEOLocation), typeof(ActiveBookingPromoCodes), typeof(CustomerPromoCodes), typeof(PaybackCredit), typeof(PromotionCampaign) };
            // Independent of the shared database's version 7; this file has its own history and
            // only the booking fields added in versions 2 and 3 need defaults.
            realmConfiguration.SchemaVersion = 3;
            realmConfiguration.MigrationCallback = (migration, oldVersion) =>
            {
                var bookingModel = migration.NewRealm.All<Booking>();
                for (int index = 0; index < bookingModel?.Count(); index++)
                {
                    var newModel = bookingModel.ElementAt(index);
                    if (oldVersion < 2)
                    {
                        newModel.BookingOwner = false;
                        newModel.IsSplitPayment = false;
                        newModel.SplitPaymentsJson = string.Empty;
                    }
                    if (oldVersion < 3)
                    {
                        newModel.TrackingContactsJson = string.Empty;
                    }
                }
            };

            try
            {
                _customerRealm = global::Realms.Realm.GetInstance(realmConfiguration);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Restores the customer, taxi company, remote settings and share settings from the shared
        /// database, each only when exactly one row is stored; otherwise the property keeps its
        /// current value.
        /// </summary>
        private void UnfreezeModelState()
        {
            var savedCustomer = _appDataRealm.All<Customer>();
            if (savedCustomer != null && savedCustomer.Count() == 1)
            {
                Customer = savedCustomer.First();
            }

            var savedTaxiCompanyDetails = _appDataRealm.All<TaxiCompanyDetails>();
            if (savedTaxiCompanyDetails != null && savedTaxiCompanyDetails.Count() == 1)
            {
                TaxiCompany = savedTaxiCompanyDetails.First();
            }

            var savedDefaultSettings = _appDataRealm.All<DefaultAppSettings>();
            if (savedDefaultSettings != null && savedDefaultSettings.Count() == 1)
            {
                RemoteSettings = savedDefaultSettings.First();
            }

            var savedShareSettings = _appDataRealm.All<ShareAppSettings>();
            if (savedShareSettings != null && savedShareSettings.Count() == 1)
            {
                ShareSettings = savedShareSettings.First();
            }
        }

        /// <summary>
        /// The constructor is private, so this property is the only way to reach the model;
        /// construction happens on first access.
        /// </summary>
        public static GlobalBookerModel Instance => Lazy.Value;

        public Location LastLocation
        {
            get
            {
                // A stored location is returned as is; otherwise a new fallback Location is built
                // on every call from AppConfig, which must already be loaded.
                if (_lastLocation != null)
                {
                    return _lastLocation;
                }

                //Default location to Bad GPS Token used by LORRIRIA Server

                return new Location("LORRIRIALocationProvider")
                {
                    Longitude = AppConfig.BadGPSLocation.Longitude,
                    Latitude = AppConfig.BadGPSLocation.Latitude,
                    Accuracy = 100
                };
            }
            set
            {
                // The time zone lookup is treated as needed on the first non-null value and again
                // after any jump of more than 10 km.
                var isFirstTimeSet = _lastLocation == null && value != null;

                // Comparing against the previous position needs both to be non-null, which this
                // condition guarantees because a null previous value makes isFirstTimeSet true.
                if (!isFirstTimeSet && value != null)
                {
                    //Has it changed from the last one significantly?
                    var distance = SphericalUtil.ComputeDistanceBetween(new Android.Gms.Maps.Model.LatLng(value.Latitude, value.Longitude), new Android.Gms.Maps.Model.LatLng(_lastLocation.Latitude, _lastLocation.Longitude));
                    // ComputeDistanceBetween returns metres, so 10000 is 10 km: a move of 12 km
                    // recomputes the time zone, a move of 3 km keeps the old one.
                    if (distance > 10000)
                    {
                        isFirstTimeSet = true;
                    }
                }
                // Setting null clears the stored position without touching LastLocationTimeZone,
                // and the getter then returns the fallback location.
                _lastLocation = value;
                if (isFirstTimeSet)
                {
                    LastLocationTimeZone = Utils.Utils.Instance.GetTimeZone(new GEOLocation { Latitude = _lastLocation.Latitude, Longitude = _lastLocation.Longitude });
                }

            }
        }
        /// <summary>
        /// Refreshed only by the LastLocation setter on first set or a large move, so small moves
        /// never pay for a new time zone lookup.
        /// </summary>
        public TimeZoneInfo LastLocationTimeZone { get; private set; }

        public bool IsLocationAvailable { get; set; }

        public bool BookAnotherRideDialogIsAlreadyShown { get; set; }

        /// <summary>
        /// Both host URLs are read through HostDetails and are null until host details have been
        /// loaded.
        /// </summary>
        public string HostRoamingURL => HostDetails?.RoamingURL;

        public string HostHomeURL => HostDetails?.HomeURL;

        public string ServiceHomeURL { get; set; }

        public string ServiceRoamingURL { get; set; }

        public string FirebaseToken { get; set; }

        public string DefaultURL => AppConfig?.DefaultUrl;

        /// <summary>
        /// True when application is transitioning to sleeping state and any web request that comes in while in sleep mode should throw
        /// a request aborted exception and not invoked the web API methods
        /// </summary>
        public bool GoingToSleepMode { get; set; }

        public string DeviceID { get; set; }

        public string AppVersion { get; set;}

        public string AppTag { get; set; }

        public string LoginSessionToken { get; set; }

        public string SystemGroup => AppConfig?.SystemGroup;

        public DefaultAppSettings RemoteSettings { get; set; }

        public BookingHistory BookingHistory { get; private set; }

        /// <summary>
        /// Array of bounding boxes for home location. Defined from ConfigurationRequest
        /// </summary>
        public List<GEOLocation> HomeSystemBoundaries { get; private set; }

        public CustomerBookingDefaults HomeBookingDefaults { get; set; }

        public CustomerBookingDefaults RoamingBookingDefaults { get; set; }

        public ServiceProviderDetail ServiceProviderDetails { get; set; }

        public bool AccountReValidationRequired { get; private set; }

        public string SplitPaymentToken { get; set; }

        public string LogEventName { get; private set; }

        /// <summary>
        /// Month of the current local time as a number, e.g. a date in March formats as "03" and
        /// yields 3, so the value cycles 1 to 12.
        /// </summary>
        public int KeyVersion => Convert.ToInt32(DateTime.Now.ToString("MM"));

        /// <summary>
        /// Picks the roaming provider list when the current position falls outside the home service
        /// area, including while home boundaries are not yet loaded, and the home list otherwise.
        /// </summary>
        public IList<ServiceProviderDetails> ServiceProviderDetail
        {
            get
            {

                GEOLocation currentLocation = new GEOLocation();
                currentLocation.Latitude = (double)(LastLocation?.Latitude);
                currentLocation.Longitude = (double)(LastLocation?.Longitude);

                var isCurrentLocationDetected = IsHomeLocation(currentLocation);


                if (!isCurrentLocationDetected)
                {
                    return ServiceProviderDetails?.RoamingServiceProviders;
                }
                return ServiceProviderDetails?.HomeServiceProviders;


            }
        }

        public RegisteredCards RegisteredCards { get; set; }

        public ServiceDetails HomeServiceDetails { get; set; }

        public ServiceDetails RoamingServiceDetails { get; set; }

        public AccountDetails AccountDetails { get; set; }

        private DateTime HomeServiceRequestTime { get; set; }

        private DateTime RoamingServiceRequestTime { get; set; }

        public TaxiCompanyDetails TaxiCompany { get; private set; }

        /// <summary>
        /// Records the tip chosen during registration and raises the same pending flag used for the
        /// payment method, so both are applied together after registration.
        /// </summary>
        public void UpdatedTipAfterRegister(string TipId)
        {
            UpdateDefaultPaymentMethodAfterRegister = true;
            RegistrationDefaultTip = TipId;
        }

        public void UpdatedPaymentMethodAfterRegister(BookingPaymentMethod paymentMethod)
        {
            UpdateDefaultPaymentMethodAfterRegister = true;
            UpdateToNewPaymentMethod = paymentMethod;
        }

        private bool UpdateDefaultPaymentMethodAfterRegister { get; set; }

        private string RegistrationDefaultTip { get; set; }

        /// <summary>
        /// Set when updated disclaimer is available from app configuration
        /// </summary>
        public string DisclaimerData
        {
            get
            {
                // Compares the stored disclaimer's stamp with the configured one: a match returns
                // null, meaning nothing new to show, while a different or missing stamp returns
                // the configured text.
                var disclaimerContents = LORRIRIAStorageManager.Instance.Get<Disclaimer>(StorageKeys.Disclaimer);
                if (disclaimerContents != null)
                {
                    // CompareOrdinal treats two null stamps as equal, so a stored disclaimer with
                    // no stamp and a configuration with no stamp also return null.
                    return (string.CompareOrdinal(AppConfiguration?.DisclaimerDataStamp, disclaimerContents.DataStamp) == 0 ?
                        null : AppConfiguration?.Disclaimer);
                }
                else
                {
                    return AppConfiguration?.Disclaimer;
                }
            }
        }

        public StartupConfig AppConfig
        {
            get => _appConfig;
            set => _appConfig = value;
        }

        /// <summary>
        /// A new service object is created on every read; the choice is made from AppConfiguration
        /// when it is loaded and from the startup config class name before that.
        /// </summary>
        public IGeocodeService HomeGeocodeService
        {
            get
            {
                if (AppConfiguration == null)
                {
                    // The class name comes from the startup config. Any type other than the
                    // LORRIRIA service, including an unknown name, falls back to Google.
                    Type service = Type.GetType(AppConfig.HomeGeocodeServiceClass);

                    if (service == typeof(LORRIRIAGeocodeAddressService))
                    {
                        return new LORRIRIAGeocodeAddressService();
                    }
                    else
                    {
                        return new GoogleGeocodeAddressService();
                    }
                }
                else
                {
                    if (AppConfiguration.DefaultHomePlacesProvider == PlacesProvider.Lorriria)
                    {
                        return new LORRIRIAGeocodeAddressService();
                    }
                    else
                    {
                        return new GoogleGeocodeAddressService();
                    }
                }
            }
        }

        /// <summary>
        /// Roaming geocoding and routing always use the Google implementations, each read returning
        /// a new instance.
        /// </summary>
        public IGeocodeService RoamingGeocodeService => new GoogleGeocodeAddressService();

        public IRoutingService RoutingService => new GoogleRoutingService();

        public LoginState LoginState
        {
            get => _loginState;
            set
            {
                // Assigning the current state again does nothing, so events and the login request
                // chain fire only on a real change.
                if (_loginState != value)
                {
                    AccountDetails = null; //Always send account details changed event

                    // The previous state is captured before assignment because the event checks
                    // below depend on the transition, not only the new state.
                    var lastState = _loginState;
                    _loginState = value;
                    if ((lastState == LoginState.InRegistration || lastState == LoginState.Signup) && _loginState == LoginState.LoggedIn)
                    {
                        OnRegistrationComplete?.Invoke(this, null);
                    }
                    if (lastState == LoginState.LoggingIn && _loginState == LoginState.LoggedIn)
                    {
                        OnLoggedIn?.Invoke(this, null);
                    }
                    // Unlisted states reach the default branch and throw
                    // ArgumentOutOfRangeException after the new state has already been stored and
                    // events raised.
                    switch (_loginState)
                    {
                        case LoginState.LoggedOut:
                            break;
                        case LoginState.LoggingIn:
                            break;
                        case LoginState.LoggingOut:
                            break;
                        case LoginState.OpenAuthLoggingIn:
                            break;
                        case LoginState.InvalidUserNamePassword:
                            break;
                        case LoginState.LoginFailed:
                        case LoginState.CheckForSignUpFailed:
                            break;
                        case LoginState.OpenAuthRegistrationRequired:

                            break;
                        case LoginState.Signup: //Successful new user registration
                            break;
                        case LoginState.LoggedIn:
                            //Add extra stuff after successful login

                            RetrievePushToken(token => //Enable push notification 
                            {
                                // Runs on a background thread from RetrievePushToken once the
                                // Firebase token is available, and reads RemoteSettings at that
                                // moment.
                                PushNotificationsManager.Instance.ConfigurePushNotificationsOnBase(token, RemoteSettings.PushNotificationEnabled);
                            });

                            LogMessage("Login Success", LogType.Information);
                            // Restores cards saved at the last login so they are available before
                            // the fresh card request below returns.
                            RegisteredCards = LORRIRIAStorageManager.Instance.Get<RegisteredCards>(StorageKeys.RegisteredCards);//Load into model if available from last login

                            // Home requests go first with true and roaming repeats follow with
                            // false only when roaming is enabled, so an app without roaming sends
                            // just the home set.
                            RetrieveBookingDefaults(true);
                            if (AppConfiguration.RoamingEnabled)
                            {
                                //Force two request_id to be used so you will get each as it arrives async (for better response time)
                                RetrieveBookingDefaults(false);
                            }
                            GetServiceProviderDetails(true);
                            if (AppConfiguration.RoamingEnabled)
                            {
                                //Load inactive systems early

                                GEOLocation currentLocation = new GEOLocation();
                                currentLocation.Latitude = (double)(LastLocation?.Latitude);
                                currentLocation.Longitude = (double)(LastLocation?.Longitude);

                                var isCurrentLocationDetected = IsHomeLocation(currentLocation);


                                if (!isCurrentLocationDetected)
                                {
                                    GetServiceProviderDetails(true);
                                }
                            }

                            RetrieveShareDetails();
                            if (AppConfiguration.RoamingEnabled)
                            {
                                //Force two request_id to be used so you will get each as it arrives async (for better response time)
                                RetrieveBookingHistory(false);
                            }
                            RetrieveBookingHistory(true);

                            CheckForActiveBookingsUpdate(); //This one may be required even if account details are not, as all verification is done on storage owner
                            // Home service details supply ServiceAreaBoundaries, which
                            // IsHomeLocation needs before any home or roaming decision can
                            // succeed.
                            GetServiceDetails(AppConfig.HomeCityCentre, true, null);//This one is required for checking boundaries
                            RetrieveRemarks(true);

                            RetrieveHostConfiguration(true);
                            RetrieveFavorites(true);
                            RetrieveTrackMyTaxiContacts();
                            RetrieveCards(true);
                            
                            if (AppConfiguration.RoamingEnabled)
                            {
                                //Force two request_id to be used so you will get each as it arrives async (for better response time)
                                RetrieveHostConfiguration(false);
                                RetrieveFavorites(false);
                                RetrieveCards(false);
                            }

                            // The ignore flag is one-shot: when set, this login requests account
                            // details with false and then clears the flag so the next login uses
                            // true again.
                            if(!(IgnoreAccountAuthenticationOnLogin))
                            {
                                GetAccountDetails(true); //trigger authentication assuming the account is unverified
                            }
                            else
                            {
                                GetAccountDetails(false);
                                IgnoreAccountAuthenticationOnLogin = false; //set the flag to false
                            }

                            break;

                        case LoginState.InRegistration: //Customer started new account registration
                            // A registering customer gets only the home service details, which are
                            // needed for boundary checks during sign-up.
                            GetServiceDetails(AppConfig.HomeCityCentre, true, null);
                            break;

                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                }


            }
        }

        /// <summary>
        /// Fetches the Firebase token on a thread-pool thread and hands it to the callback there,
        /// so the callback must not touch UI objects directly.
        /// </summary>
        private async void RetrievePushToken(Action<string> callbackAction)
        {
            await Task.Run(() =>
            {
                try
                {
                    Task<string> firebaseTask;
                    // The inner task is waited on synchronously, so this worker thread blocks
                    // until the token property returns or throws.
                    firebaseTask = Task.Run(() => { return (string)FirebaseMessaging.Instance.Token; });
                    firebaseTask.Wait();
                    string token = (string)firebaseTask.Result;
                    Log.Debug("Token ", "Recieved firebase token");
                    // The token is stored before the callback runs, so code triggered by the
                    // callback can already read FirebaseToken.
                    FirebaseToken = token;
                    callbackAction?.Invoke(token);
                }
                catch (GlobalBookerException e)
                {
                    Log.Debug("Firebase", "Firebase token error");
                    // GlobalBookerException has its own logging extension; any other exception
                    // only writes the debug line in the next handler.
                    e.Log($"GlobalBookerModel.RetrievePushToken");
                }
                catch (Exception)
                {
                    // A failed token fetch (no network, no Play services) must not escape this
                    // async void method.
                    Log.Debug("Firebase", "Firebase token error");
                }
            });
        }
        public HostDetails HostDetails { get; private set; }

        public AppConfiguration AppConfiguration { get; private set; }

        public LocalSettings LocalSettings { get; private set; }

        public HostConfiguration HostConfigurationHome { get; private set; }

        public HostConfiguration HostConfigurationRoaming { get; private set; }

        /// <summary>
        /// Home favourites without the entries named HOME or WORK, compared case-insensitively,
        /// since those two are exposed separately through HomeFavorite and WorkFavorite.
        /// </summary>
        public IList<FavoriteLocation> FavoriteHomeLocations
        {
            get =>
                FavoriteLocations?.HomeFavorites?
                    .Where((fav) => string.Compare(fav.Name, "HOME", StringComparison.OrdinalIgnoreCase) != 0)
                    .Where((fav) => string.Compare(fav.Name, "WORK", StringComparison.OrdinalIgnoreCase) != 0)
                    .ToList();
        }

        public IList<FavoriteLocation> FavoriteRoamingLocations
        {
            get => FavoriteLocations?.RoamingFavorites?
                .Where((fav) => string.Compare(fav.Name, "HOME", StringComparison.OrdinalIgnoreCase) != 0)
                .Where((fav) => string.Compare(fav.Name, "WORK", StringComparison.OrdinalIgnoreCase) != 0)
                .ToList();
        }

        /// <summary>
        /// Looks for a HOME entry in the home list first and falls back to the roaming list; the
        /// result is null when neither list has one.
        /// </summary>
        public FavoriteLocation HomeFavorite => FavoriteLocations?.HomeFavorites?.FirstOrDefault((fav) => string.Compare(fav.Name, "HOME", StringComparison.OrdinalIgnoreCase) == 0) ??
                                                FavoriteLocations?.RoamingFavorites?.FirstOrDefault((fav) => string.Compare(fav.Name, "HOME", StringComparison.OrdinalIgnoreCase) == 0);

        public FavoriteLocation WorkFavorite => FavoriteLocations?.HomeFavorites?.FirstOrDefault((fav) => string.Compare(fav.Name, "WORK", StringComparison.OrdinalIgnoreCase) == 0) ??
                                                FavoriteLocations?.RoamingFavorites?.FirstOrDefault((fav) => string.Compare(fav.Name, "WORK", StringComparison.OrdinalIgnoreCase) == 0);

        public Customer Customer { get; private set; }

        public Remarks HomeRemarks { get; private set; }

        public Remarks RoamingRemarks { get; private set; }

        public FavoriteLocations FavoriteLocations { get; private set; }

        public TrackMyTaxiContacts TrackMyTaxiContacts { get; private set; }

        public ActiveBookingPromoCodes ActiveBookingPromoCodes { get; private set; }

        public CustomerPromoCodes CustomerPromoCodes { get; private set; }

        public PaybackCredit PaybackCredit { get; private set; }

        public PromotionCampaign PromotionCampaign { get; private set; }

        public bool ShowParentTrackerPrivacyPolicy()
        {
            // True only when at least one tracking contact exists and the configuration enables
            // the parent tracker policy; a missing configuration counts as disabled.
            return TrackMyTaxiContacts?.Contacts != null && TrackMyTaxiContacts?.Contacts.Count > 0 && (AppConfiguration?.ParentTrackerPrivacyPolicyEnabled ?? false);
        }

        public ShareAppSettings ShareSettings { get; private set; }

        /// <summary>
        /// Flag to Ignore account authentication on login for webv2 loginRequest
        /// </summary>
        public bool IgnoreAccountAuthenticationOnLogin { get; private set; }

        /// <summary>
        /// Flag to set for background service if need to resume from notification
        /// </summary>
        public bool ResumeFromNotification { get; set; }


        /// <summary>
        /// service request from Services.BookingPlacedService.BookingPlacedViewModel.ServiceRequest(Booking booking)
        /// </summary>
        public Booking SplitBooking { get; set; }
        public Booking FinishedBooking { get; set; }

        /// <summary>
        /// Invoked when either service provider details is already retrieved or updated details has been received
        /// </summary>
        public event EventHandler<IList<ServiceProviderDetails>> OnServiceProviderUpdated;

        #region Service Request Methods

        /// <summary>
        /// Tests the current position through LastLocation, which returns the fallback location
        /// when no position has been set.
        /// </summary>
        public bool IsUserInHomeLocation()
        {
            if (LastLocation == null)
            {
                return false;
            }
            return IsHomeLocation(new GEOLocation { Latitude = LastLocation.Latitude, Longitude = LastLocation.Longitude });
        }

        public bool IsHomeLocation(GEOLocation location)
        {
            // Invalid or missing points are never treated as home, which also keeps the polygon
            // test away from unusable coordinates.
            if (location == null || !location.IsValidLocation())
            {
                //We always need a location
                return false;
            }
            lock (_homeBoundariesLock)
            {
                // The boundary list is built only while it is null and home service details carry
                // at least one vertex, so until then every point is reported as not home.
                if (HomeSystemBoundaries == null && HomeServiceDetails?.ServiceAreaBoundaries != null && HomeServiceDetails?.ServiceAreaBoundaries?.Count > 0)
                {
                    HomeSystemBoundaries = new List<GEOLocation>();
                    foreach (GEOLocation geoLocation in HomeServiceDetails?.ServiceAreaBoundaries)
                    {
                        if (geoLocation.IsValidLocation())
                        {
                            // Each valid vertex is cloned so later changes to HomeServiceDetails
                            // objects do not alter the polygon; invalid vertices are dropped.
                            HomeSystemBoundaries.Add(geoLocation?.Clone() as GEOLocation);
                        }
                    }
                    // The winding test walks edges from V[i] to V[i+1] and needs the last vertex
                    // equal to the first; a list whose ends differ in either coordinate gets the
                    // first vertex appended.
                    if (HomeSystemBoundaries?.Count > 1 && (Math.Abs(HomeSystemBoundaries[HomeSystemBoundaries.Count - 1].Latitude - HomeSystemBoundaries[0].Latitude) > 0 ||
                                                            Math.Abs(HomeSystemBoundaries[HomeSystemBoundaries.Count - 1].Longitude - HomeSystemBoundaries[0].Longitude) > 0))
                    {
                        //Close loop if not already done
                        HomeSystemBoundaries.Add(HomeSystemBoundaries[0]);
                    }

                }
            }

            // The list is read outside the lock; once built it is only replaced by assignment, so
            // this read sees either null or a complete list.
            return HomeSystemBoundaries != null && IsLocationInsidePolygon(location, HomeSystemBoundaries);
        }
        private bool IsLocationInsidePolygon(GEOLocation location, IList<GEOLocation> vertices)
        {
            // Any non-zero winding number counts as inside, so polygons drawn clockwise (-1) or
            // counter-clockwise (+1) both work.
            return (windingNumber_PnPoly(location, vertices) != 0);
        }

        // left(): tests if a point is Left|On|Right of an infinite line.
        //    Input:  three points P0, P1, and P2
        //    Return: >0 for P2 left of the line through P0 and P1
        //            =0 for P2 on the line
        //            <0 for P2 right of the line
        //    See: Algorithm 1 on Area of Triangles
        private static double isLeft(GEOLocation P0, GEOLocation P1, GEOLocation P2)
        {
            // Two-dimensional cross product with longitude as x and latitude as y; coordinates are
            // used as flat degrees with no spherical correction.
            return (P1.Longitude - P0.Longitude) * (P2.Latitude - P0.Latitude)
                    - (P2.Longitude - P0.Longitude) * (P1.Latitude - P0.Latitude);
        }

        // wn_PnPoly(): winding number test for a point in a polygon
        //      Input:   P = a point,
        //               V[] = vertex points of a polygon V[n+1] with V[n]=V[0]
        //      Return:  wn = the winding number (=0 only if P is outside V[])
        private static int windingNumber_PnPoly(GEOLocation P, IList<GEOLocation> V)
        {
            // Square from (lat 0, lon 0) through (0,1), (1,1), (1,0) back to (0,0) with P at
            // (0.5,0.5): edge (0,1)-(1,1) crosses upward with isLeft 0.5, adding one; edge
            // (1,0)-(0,0) crosses downward with isLeft 0.5, not negative; the result 1 means
            // inside.
            int wn = 0;    // the  winding number counter

            // loop through all edges of the polygon
            for (int i = 0; i < V.Count - 1; i++)
            {   // edge from V[i] to V[i+1]
                // Only edges that cross P's latitude count, and the <= on one end with > on the
                // other keeps a vertex exactly at P's latitude from being counted twice.
                if (V[i].Latitude <= P.Latitude)
                {         // start y <= P.y
                    if (V[i + 1].Latitude > P.Latitude)     // an upward crossing
                            if (isLeft(V[i], V[i + 1], P) > 0)  // P left of edge
                            ++wn;            // have a valid up intersect
                }
                else
                {                       // start y > P.y (no test needed)
                    // A downward crossing counts only when P is strictly right of the edge; a
                    // point exactly on the edge gives isLeft 0 and changes nothing.
                    if (V[i + 1].Latitude <= P.Latitude)    // a downward crossing
                        if (isLeft(V[i], V[i + 1], P) < 0)  // P right of edge
                            --wn;            // have a valid down intersect
                }
            }
            return wn;
        }

        private bool RayCastIntersect(GEOLocation location, GEOLocation vertA, GEOLocation vertB)
        {
            var vertY0 = vertA.Latitude;
            var vertY1 = vertB.Latitude;
            var vertX0 = vertA.Longitude;
            var vertX1 = vertB.Longitude;
            var testY = location.Latitude;
            var testX = location.Longitude;
            if ((vertY0 > testY && vertY1 > testY) || (vertY0 < testY && vertY1 < testY) || (vertX0 < testX && vertX1 < testX))
            {
                return false;
            }

            var m = (vertY0 - vertY1) / (vertX0 - vertX1);
            var b = (-vertX0 * m) + vertY0;
            var y = (testY - b) / m;

            return y > testX;
        }
        #endregion

    }
}

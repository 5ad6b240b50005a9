/*
 * Builds the customer's settings screen from up to three lists: the home defaults, the roaming
 * defaults (only when roaming is enabled) and the notification switches. Each adapter is given a
 * function that returns this fragment, so its rows read their values through the public getters
 * here, and those getters read GlobalBookerModel.Instance. A tap on a default row opens a picker
 * dialog or pushes another screen; a picked value goes through ChangeDefaults, which saves an
 * altered object to the model and refreshes every list when the reply arrives. A tap on a
 * notification row flips one flag and saves it through ChangeDetails. The AccountDetailsChanged
 * subscription made in OnCreateView is removed in OnDestroyView, so the two calls must stay
 * paired.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.Adapters;
using NordeRo.GlobalBooker.Fragments.DialogFragments;
using NordeRo.GlobalBooker.Managers;
using NordeRo.GlobalBooker.Models;
using Fragment = AndroidX.Fragment.App.Fragment;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace NordeRo.GlobalBooker.Fragments
{
    /// <summary>
    /// The customer's booking defaults, home and roaming (payment, car type, tip, account, cards,
    /// ride PIN), and the notification settings. The lists read each row's value from here.
    /// </summary>
    public class SettingsFragment : Fragment
    {
        /// <summary>
        /// Set in every OnCreateView, unlike the roaming adapter, which stays null when roaming is
        /// off; that is why BindSettings reaches the roaming adapter through ?. and the other two
        /// directly.
        /// </summary>
        private SettingsListAdapter _homeSettingsListAdapter;
        private SettingsListAdapter _roamingSettingsListAdapter;
        private NotificationSettingsListAdapter _notificationSettingsListAdapter;
        /// <summary>
        /// Shown when a save is sent and hidden in that save's reply callback.
        /// </summary>
        private ProgressBar _progressBar;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.SettingsFragment, null);

            var toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);
            toolbar.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.toolbarColor)));
            ((AppCompatActivity)Activity).SetSupportActionBar(toolbar);
            ((AppCompatActivity)Activity).SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            _progressBar = view.FindViewById<ProgressBar>(Resource.Id.progressBar);
            var model = GlobalBookerModel.Instance;

            // Home rows in order: Payment, CarType, Tip, then Account only if any home fleet
            // accepts account payment, then Card, then RidePin only when the configuration
            // mandates a verification code. With neither condition met the list has 4 rows; with
            // both it has 6.
            var homeSettings = new List<SettingType> { SettingType.Payment, SettingType.CarType, SettingType.Tip };
            // Comparing with true turns a missing service, a missing fleet list or a missing
            // payment method list into "no account row".
            if (model.HomeServiceDetails?.FleetSettings?.Any(fs => fs.PaymentMethods?.Contains(BookingPaymentMethod.Account) == true) == true)
            {
                homeSettings.Add(SettingType.Account);
            }
            homeSettings.Add(SettingType.Card);
            if (model.AppConfiguration?.MandatedPassengerVerificationCodeEnabled == true)
            {
                homeSettings.Add(SettingType.RidePin);
            }
            // The true flag marks this as the home list, and the click lambda passes the same flag
            // on so the edits land in the home defaults.
            _homeSettingsListAdapter = new SettingsListAdapter(homeSettings, true, () => this, setting => OnSettingClicked(setting, true));
            SetUpList(view, Resource.Id.rvHomeSettings, _homeSettingsListAdapter);

            // The roaming defaults are there only where roaming is on.
            if (model.AppConfiguration?.RoamingEnabled == true)
            {
                // The roaming list has only three rows: no tip, account or ride PIN.
                _roamingSettingsListAdapter = new SettingsListAdapter(new List<SettingType> { SettingType.Payment, SettingType.CarType, SettingType.Card }, false, () => this, setting => OnSettingClicked(setting, false));
                SetUpList(view, Resource.Id.rvRoamingSettings, _roamingSettingsListAdapter);
            }
            else
            {
                // The heading and the list are hidden together so no empty section remains.
                view.FindViewById<TextView>(Resource.Id.lblRoamingSettings).Visibility = ViewStates.Gone;
                view.FindViewById<RecyclerView>(Resource.Id.rvRoamingSettings).Visibility = ViewStates.Gone;
            }

            // The two header entries are rows too; IsNotificationEnabled gives false for them and
            // OnNotificationSettingClicked returns early, so tapping a header saves nothing.
            var notificationSettings = new List<NotificationSettingsType>
            {
                NotificationSettingsType.OnApproachHeader,
                NotificationSettingsType.EmailOnApproach,
                NotificationSettingsType.MessageOnApproach,
                NotificationSettingsType.SoundNotificationHeader,
                NotificationSettingsType.BookingAccept,
                NotificationSettingsType.CarOnApproach
            };
            _notificationSettingsListAdapter = new NotificationSettingsListAdapter(notificationSettings, () => this, OnNotificationSettingClicked);
            SetUpList(view, Resource.Id.rvNotificationSettings, _notificationSettingsListAdapter);
            // Subscribed each time the view is made; OnDestroyView removes it, so the model does
            // not keep calling into a view that is gone.
            model.AccountDetailsChanged += OnAccountDetailsChanged;
            return view;
        }

        public override void OnDestroyView()
        {
            GlobalBookerModel.Instance.AccountDetailsChanged -= OnAccountDetailsChanged;
            base.OnDestroyView();
        }

        /// <summary>
        /// The account row shows the account saved on the account screen above this one.
        /// </summary>
        private void OnAccountDetailsChanged(object sender, EventArgs args) => Activity?.RunOnUiThread(BindSettings);

        private void SetUpList(View view, int id, RecyclerView.Adapter adapter)
        {
            var recyclerView = view.FindViewById<RecyclerView>(id);
            // Vertical and not reversed, so rows appear in the order of the lists built above.
            recyclerView.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            recyclerView.SetAdapter(adapter);
        }

        /// <summary>
        /// Makes every row read its value again from the getters below; called after each save
        /// reply and after account details change.
        /// </summary>
        private void BindSettings()
        {
            _homeSettingsListAdapter.NotifyDataSetChanged();
            _roamingSettingsListAdapter?.NotifyDataSetChanged();
            _notificationSettingsListAdapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// Null when the area has no stored defaults, which every caller allows for.
        /// </summary>
        private static CustomerBookingDefaults Defaults(bool isHome) =>
            isHome ? GlobalBookerModel.Instance.HomeBookingDefaults : GlobalBookerModel.Instance.RoamingBookingDefaults;

        private static ServiceDetails Service(bool isHome) =>
            isHome ? GlobalBookerModel.Instance.HomeServiceDetails : GlobalBookerModel.Instance.RoamingServiceDetails;

        /// <summary>
        /// The fleet whose Identifier equals the defaults' FleetID in an ordinal, case-sensitive
        /// comparison; null when nothing matches. string.CompareOrdinal treats two nulls as equal,
        /// so with no FleetID a fleet whose Identifier is null would match.
        /// </summary>
        private static FleetServiceSettings DefaultFleetSettings(bool isHome) =>
            Service(isHome)?.FleetSettings?.FirstOrDefault(fs => string.CompareOrdinal(fs.Identifier, Defaults(isHome)?.FleetID) == 0);

        public BookingPaymentMethod? DefaultPaymentMethod(bool isHome) => Defaults(isHome)?.PaymentMethod;

        public string PaymentMethodDescription(bool isHome, BookingPaymentMethod paymentMethod) =>
            DefaultFleetSettings(isHome)?.PaymentMethodDescription(paymentMethod);

        /// <summary>
        /// Looks up the default fleet in the home or roaming host configuration, not in the service
        /// details used by DefaultFleetSettings.
        /// </summary>
        public FleetDetails DefaultFleet(bool isHome) =>
            (isHome ? GlobalBookerModel.Instance.HostConfigurationHome : GlobalBookerModel.Instance.HostConfigurationRoaming)?.GetFleet(Defaults(isHome)?.FleetID);

        /// <summary>
        /// Null when no fleet is given or the fleet has no car type with the stored CarTypeID.
        /// </summary>
        public CarType DefaultCarType(FleetDetails fleet, bool isHome) => fleet?.FindCarType(Defaults(isHome)?.CarTypeID);

        /// <summary>
        /// Same ordinal matching as DefaultFleetSettings, here against the service's tip list and
        /// the stored TipID.
        /// </summary>
        public TipInfo DefaultTip(bool isHome) =>
            Service(isHome)?.Tips?.FirstOrDefault(t => string.CompareOrdinal(t.Identifier, Defaults(isHome)?.TipID) == 0);

        /// <summary>
        /// The booking defaults carry no preferred driver, so the lists have no row for one.
        /// </summary>
        public string PreferredDriver(bool isHome) => null;

        /// <summary>
        /// One account number serves both lists; isHome does not change the result.
        /// </summary>
        public string AccountDetails(bool isHome) => GlobalBookerModel.Instance.AccountDetails?.AccountNumber;

        /// <summary>
        /// The default card's name, or "Card" when there is none.
        /// </summary>
        public string CardTitle(bool isHome)
        {
            var cards = isHome ? GlobalBookerModel.Instance.RegisteredCards?.HomeCards : GlobalBookerModel.Instance.RegisteredCards?.RoamingCards;
            // Takes the first card flagged as default. The resource text is used when there is no
            // card list, no default card, or the default card has no name.
            return cards?.FirstOrDefault(c => c.IsDefault)?.CardName ?? Resources.GetString(Resource.String.card);
        }

        public bool IsNotificationEnabled(NotificationSettingsType notificationSettingsType)
        {
            // With no customer or no settings, every row reads as off.
            var settings = GlobalBookerModel.Instance.Customer?.Settings;
            switch (notificationSettingsType)
            {
                case NotificationSettingsType.EmailOnApproach:
                    return settings?.EmailOnApproach == true;
                case NotificationSettingsType.MessageOnApproach:
                    return settings?.SMSOnApproach == true;
                case NotificationSettingsType.BookingAccept:
                    return settings?.SoundOnAccept == true;
                case NotificationSettingsType.CarOnApproach:
                    return settings?.SoundOnApproach == true;
                // Reached by the header rows, which have no switch.
                default:
                    return false;
            }
        }

        private void OnSettingClicked(SettingType setting, bool isHome)
        {
            // The cast is needed because FragmentsManager takes an AppCompatActivity.
            var activity = (AppCompatActivity)Activity;
            switch (setting)
            {
                case SettingType.Payment:
                    // May be null; the dialog and its facilities argument then get null.
                    var fleetSettings = DefaultFleetSettings(isHome);
                    // With no stored defaults the dialog starts from None. The chosen method is
                    // saved through ChangeDefaults for the same area.
                    new PaymentSelectionDialogFragment(fleetSettings, Defaults(isHome)?.PaymentMethod ?? BookingPaymentMethod.None, false, fleetSettings?.BookingPaymentFacilities,
                        paymentMethod => ChangeDefaults(isHome, defaults => defaults.PaymentMethod = paymentMethod)).Show(ParentFragmentManager, "Select Payment Type");
                    break;
                case SettingType.CarType:
                    var fleet = DefaultFleet(isHome);
                    // The area's host fleets, narrowed by the service to the fleets active in its
                    // area before they are offered.
                    var hostFleets = (isHome ? GlobalBookerModel.Instance.HostConfigurationHome : GlobalBookerModel.Instance.HostConfigurationRoaming)?.Fleets;
                    new CarTypeSelectionDialogFragment(Service(isHome)?.GetActiveFleetsForArea(hostFleets), fleet, DefaultCarType(fleet, isHome), (selectedFleet, carType) =>
                        ChangeDefaults(isHome, defaults =>
                        {
                            // Fleet and car type are saved together in one change, so the stored
                            // car type always belongs to the stored fleet; a null pick stores a
                            // null ID.
                            defaults.FleetID = selectedFleet?.Identifier;
                            defaults.CarTypeID = carType?.Identifier;
                        })).Show(ParentFragmentManager, Resources.GetString(Resource.String.select_car_type));
                    break;
                case SettingType.Tip:
                    // The dialog reports null for Cancel and for a picker never turned: nothing to save.
                    new DefaultTipSelectionDialogFragment(tip =>
                    {
                        if (tip != null)
                        {
                            ChangeDefaults(isHome, defaults => defaults.TipID = tip.Identifier);
                        }
                    }).Show(ParentFragmentManager, "Select Tip");
                    break;
                case SettingType.Account:
                    // No save here: when the account screen changes the details,
                    // AccountDetailsChanged triggers the refresh.
                    FragmentsManager.Instance.AddFragment(activity, Resource.Id.frameContainer, new AccountFragment(), true);
                    break;
                case SettingType.Card:
                    // The card list screen opens for the same area as the row that was tapped.
                    FragmentsManager.Instance.AddFragment(activity, Resource.Id.frameContainer, new RegisteredCardsFragment(isHome, null, null), true);
                    break;
                case SettingType.RidePin:
                    // RidePin exists only in the home list, which is why the callback below reads
                    // and writes the home defaults.
                    FragmentsManager.Instance.AddFragment(activity, Resource.Id.frameContainer, new RidePINFragment((enabled, fragment) =>
                    {
                        // The PIN screen is removed before anything is saved. A save is sent only
                        // when the value changed; with no stored defaults the current value counts
                        // as false, so choosing "off" then sends nothing.
                        FragmentsManager.Instance.RemoveFragment(activity, fragment);
                        if (enabled != (Defaults(true)?.MandatedPassengerVerificationCodeEnabled ?? false))
                        {
                            ChangeDefaults(true, defaults => defaults.MandatedPassengerVerificationCodeEnabled = enabled);
                        }
                    }), true);
                    break;
            }
        }

        /// <summary>
        /// Saves a changed copy of the area's booking defaults; a message from the server is shown.
        /// </summary>
        private void ChangeDefaults(bool isHome, Action<CustomerBookingDefaults> change)
        {
            // The change is made to the object Clone returns, not to the stored defaults. When
            // there are no defaults, or Clone does not return CustomerBookingDefaults, it starts
            // from a new, empty object.
            var defaults = Defaults(isHome)?.Clone() as CustomerBookingDefaults ?? new CustomerBookingDefaults();
            change(defaults);
            _progressBar.Visibility = ViewStates.Visible;
            // The reply may come off the UI thread, so it is moved onto it. If the fragment has
            // lost its activity by then, the whole reply is dropped.
            GlobalBookerModel.Instance.ChangeDefaults(defaults, null, isHome, message => Activity?.RunOnUiThread(() =>
            {
                _progressBar.Visibility = ViewStates.Gone;
                if (!string.IsNullOrWhiteSpace(message))
                {
                    new LORRIRIAAlertDialogFragment(Resources.GetString(Resource.String.settings), message).Show(ParentFragmentManager, "Change Defaults");
                }
                // The lists refresh whether or not a message came back, so they show whatever the
                // model now holds.
                BindSettings();
            }));
        }

        /// <summary>
        /// A tapped notification setting is turned over and saved with the customer's details.
        /// </summary>
        private void OnNotificationSettingClicked(NotificationSettingsType notificationSettingsType)
        {
            var customer = GlobalBookerModel.Instance.Customer;
            // Works on a copy, or on new settings with every flag at its default, and hands that
            // copy to the model.
            var settings = customer?.Settings?.Clone() as CustomerSettings ?? new CustomerSettings();
            // Each case flips one flag; for example EmailOnApproach true becomes false.
            switch (notificationSettingsType)
            {
                case NotificationSettingsType.EmailOnApproach:
                    settings.EmailOnApproach = !settings.EmailOnApproach;
                    break;
                case NotificationSettingsType.MessageOnApproach:
                    settings.SMSOnApproach = !settings.SMSOnApproach;
                    break;
                case NotificationSettingsType.BookingAccept:
                    settings.SoundOnAccept = !settings.SoundOnAccept;
                    break;
                case NotificationSettingsType.CarOnApproach:
                    settings.SoundOnApproach = !settings.SoundOnApproach;
                    break;
                // Headers leave before the progress bar is shown or anything is sent.
                default:
                    return;
            }

            _progressBar.Visibility = ViewStates.Visible;
            // The customer's main details are sent back as they are, with only the settings
            // changed. The success flag is not read: only a non-blank error message is shown, and
            // the lists refresh either way.
            GlobalBookerModel.Instance.ChangeDetails(customer?.CustomerDetailsMain, settings, (success, errorMessage) => Activity?.RunOnUiThread(() =>
            {
                _progressBar.Visibility = ViewStates.Gone;
                if (!string.IsNullOrWhiteSpace(errorMessage))
                {
                    new LORRIRIAAlertDialogFragment(Resources.GetString(Resource.String.profile_update_failed), errorMessage).Show(ParentFragmentManager, "Change Details");
                }
                BindSettings();
            }));
        }
    }
}

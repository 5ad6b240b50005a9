/*
 * Shows a booking's split-payment invitations and sends new ones. BindSplitPayments builds a fresh
 * adapter from three lists. Sent invitations are refilled from the booking on each bind. Picked
 * contacts and typed numbers stay in memory until a send succeeds. Status changes arrive through
 * the booking's OnStatusUpdate event, subscribed in OnCreateView and removed in OnDestroyView.
 * Every send, whether from the Send button or a row tap, goes through Invite.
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
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Managers;
using NordeRo.GlobalBooker.Models;
using TGSLorririaHelpers;
using Fragment = AndroidX.Fragment.App.Fragment;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace NordeRo.GlobalBooker.Fragments
{
    /// <summary>
    /// The riders a live booking's fare is split with: the invitations sent, with their answers as
    /// the booking's status brings them (tapping a declined one sends it again), then the contacts
    /// picked and the numbers typed, which Send invites.
    /// </summary>
    public class SplitPaymentsFragment : Fragment, IBackButton
    {
        private readonly Booking _booking;
        private readonly bool _contactPermissionGranted;
        /// <summary>
        /// Readonly and refilled in place on each bind, so every new adapter is handed the same
        /// list object.
        /// </summary>
        private readonly List<SplitPayment> _sentInvitations = new List<SplitPayment>();
        /// <summary>
        /// Contacts chosen in the picker; each pick replaces this list whole.
        /// </summary>
        private readonly List<SplitPayment> _newInvitations = new List<SplitPayment>();
        /// <summary>
        /// Rows for typed numbers; a SplitPayment with a blank Mobile is a row not filled in yet.
        /// </summary>
        private readonly List<SplitPayment> _manualInvitations = new List<SplitPayment>();
        private RecyclerView _rvSplitPayments;
        private ProgressBar _progressBar;

        /// <summary>
        /// Without the contacts permission, Add goes straight to a typed number.
        /// </summary>
        public SplitPaymentsFragment(Booking booking, bool contactPermissionGranted)
        {
            _booking = booking;
            _contactPermissionGranted = contactPermissionGranted;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.SplitPaymentsFragment, null);

            var toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);
            toolbar.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.toolbarColor)));
            ((AppCompatActivity)Activity).SetSupportActionBar(toolbar);
            ((AppCompatActivity)Activity).SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            toolbar.NavigationClick += (sender, args) => OnBackButtonClick();

            _progressBar = view.FindViewById<ProgressBar>(Resource.Id.progressBar);
            _rvSplitPayments = view.FindViewById<RecyclerView>(Resource.Id.rvSplitPayments);
            _rvSplitPayments.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            view.FindViewById<Button>(Resource.Id.btnAdd).Click += (sender, args) => Add();
            // Numbers are cut to digits before Distinct, so "(01) 234-56" and "0123456" both
            // become "0123456" and are sent once; blank rows become empty strings and are dropped.
            view.FindViewById<Button>(Resource.Id.btnSend).Click += (sender, args) =>
                Invite(_newInvitations.Concat(_manualInvitations).Select(s => ValidationHelper.GetNumbersOnly(s.Mobile)).Where(m => !string.IsNullOrEmpty(m)).Distinct().ToList());
            // Binds what the booking already holds, then subscribes, then asks for a status
            // refresh so newer split payments come back through OnStatusUpdate.
            BindSplitPayments();
            _booking.OnStatusUpdate += OnStatusUpdate;
            GlobalBookerModel.Instance.BookingStatusUpdate(_booking, false);
            return view;
        }

        public override void OnDestroyView()
        {
            // Without this the booking's event keeps a reference to this fragment and calls back
            // after its views are gone.
            _booking.OnStatusUpdate -= OnStatusUpdate;
            base.OnDestroyView();
        }

        private void OnStatusUpdate(object sender, Booking booking)
        {
            // RunOnUiThread moves the rebind onto the UI thread; when the fragment has no
            // Activity, the update is dropped.
            Activity?.RunOnUiThread(BindSplitPayments);
        }

        /// <summary>
        /// The adapter's view types are row positions, so a changed list gets a new adapter.
        /// </summary>
        private void BindSplitPayments()
        {
            _sentInvitations.Clear();
            // Until a status has arrived BookingStatus is null, and the booking's own list is
            // shown instead.
            _sentInvitations.AddRange(_booking.BookingStatus?.SplitPayments ?? _booking.SplitPaymentsList);
            // The row callback resends to that row's stored Mobile as given, without cutting it to
            // digits.
            _rvSplitPayments.SetAdapter(new SplitPaymentsListAdapter(_booking.CurrencySymbol, _sentInvitations, _newInvitations, _manualInvitations, true, false,
                splitPayment => Invite(new List<string> { splitPayment.Mobile })));
        }

        private void Add()
        {
            if (!_contactPermissionGranted)
            {
                AddManually();
                return;
            }
            new SplitPaymentAddDialogFragment(PickContacts, AddManually).Show(ParentFragmentManager, "Add Split Payment Dialog");
        }

        /// <summary>
        /// The phone's contacts that are not invited yet, those picked before ticked; the picker's
        /// selection replaces the picked ones.
        /// </summary>
        private void PickContacts()
        {
            // Sent numbers are wrapped in a Contact so they pass through the same
            // MatchingPhoneNumberEx as the phone's contacts before being compared.
            var invited = _sentInvitations.Select(s => new Contact { PhoneNumber = s.Mobile }.MatchingPhoneNumberEx).ToList();
            var contacts = ContactsManager.Instance.ContactsList.Where(c => !invited.Contains(c.MatchingPhoneNumberEx)).Select(c => (Contact)c.Clone()).ToList();
            contacts.ForEach(c => c.IsSelected = _newInvitations.Any(s => new Contact { PhoneNumber = s.Mobile }.MatchingPhoneNumberEx == c.MatchingPhoneNumberEx));
            // Captured now so the picker's callback removes the fragment from this same activity.
            var activity = (AppCompatActivity)Activity;
            FragmentsManager.Instance.AddFragment(activity, Resource.Id.frameContainer, new ContactsFragment(contacts, (selectedContacts, fragment) =>
            {
                FragmentsManager.Instance.RemoveFragment(activity, fragment);
                _newInvitations.Clear();
                _newInvitations.AddRange(selectedContacts.Select(c => new SplitPayment { Mobile = c.PhoneNumber, UserName = c.Name }));
                BindSplitPayments();
            }));
        }

        /// <summary>
        /// A row to type a number in, unless a blank one is there already.
        /// </summary>
        private void AddManually()
        {
            // With no rows, All is true and the first row is added; with one row still blank, All
            // is false and nothing changes.
            if (_manualInvitations.All(s => !string.IsNullOrWhiteSpace(s.Mobile)))
            {
                _manualInvitations.Add(new SplitPayment());
                BindSplitPayments();
            }
        }

        /// <summary>
        /// With no number there is nothing to send. Once the server has the invitations, the list
        /// shows them as sent.
        /// </summary>
        private void Invite(List<string> mobiles)
        {
            if (mobiles.Count == 0)
            {
                return;
            }
            // Stays visible until the request's callback runs on the UI thread.
            _progressBar.Visibility = ViewStates.Visible;
            GlobalBookerModel.Instance.RequestSplitPayments(_booking, mobiles, (success, message) => Activity?.RunOnUiThread(() =>
            {
                _progressBar.Visibility = ViewStates.Gone;
                if (success)
                {
                    // Pending rows are cleared only on success; the rebind then reads the sent
                    // list from the booking as it stands.
                    _newInvitations.Clear();
                    _manualInvitations.Clear();
                    BindSplitPayments();
                }
                else
                {
                    // On failure the picked and typed rows are kept so Send can be pressed again;
                    // the message comes from the request's callback.
                    new LORRIRIAAlertDialogFragment(Resources.GetString(Resource.String.split_payments), message).Show(ParentFragmentManager, "Split Payment Error");
                }
            }));
        }

        public void OnBackButtonClick()
        {
            FragmentsManager.Instance.RemoveFragment((AppCompatActivity)Activity, this);
        }
    }
}

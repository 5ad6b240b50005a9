/*
 * Shows and edits the list of phone contacts that can track the user's taxi, kept in three lists:
 * entries already saved in GlobalBookerModel, entries picked from device contacts, and numbers
 * typed by hand. BindTrackerContacts reloads the saved entries from the model, labels them with
 * names from the cached device contacts, and refreshes the RecyclerView adapter built in
 * OnCreateView. Save gathers the unsaved numbers and either passes them to the add action given to
 * the constructor or, after a PIN dialog and an optional privacy-policy dialog, sends them to the
 * model and rebinds. Removal and PIN resending follow the same pattern: the progress bar is shown,
 * the model is called, and the result is handled on the UI thread. OnCreateView must run before
 * BindTrackerContacts, GetContacts or RemoveTrackingContact, because they use the touch helper,
 * adapter, list view and progress bar it creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.Adapters;
using NordeRo.GlobalBooker.CustomControl;
using NordeRo.GlobalBooker.Fragments.DialogFragments;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Managers;
using NordeRo.GlobalBooker.Models;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace NordeRo.GlobalBooker.Fragments {
    /// <summary>
    /// Implements IBackButton so the host can route the back button to OnBackButtonClick, whose
    /// action depends on whether an add action was supplied.
    /// </summary>
    public class TrackingDetailsFragment : AndroidX.Fragment.App.Fragment, IBackButton {
        #region fields
        /// <summary>
        /// Root layout of the inflated view. This file only assigns it.
        /// </summary>
        private RelativeLayout _rootLayout;
        /// <summary>
        /// Entries already saved in the model. BindTrackerContacts clears and refills this same
        /// list object rather than replacing it.
        /// </summary>
        private readonly List<TrackMyTaxiData> _addedContacts;
        /// <summary>
        /// Contacts picked from the device address book but not yet saved. Each pick from
        /// ContactsFragment replaces the whole set.
        /// </summary>
        private readonly List<TrackMyTaxiData> _newContacts = new List<TrackMyTaxiData>();
        /// <summary>
        /// Manually entered rows, which may still be blank while the user types. Save skips blank
        /// numbers.
        /// </summary>
        private readonly List<TrackMyTaxiData> _manualAddedContacts = new List<TrackMyTaxiData>();
        /// <summary>
        /// When set, Save passes the collected numbers and this fragment to it instead of calling
        /// the model, and back removes only this fragment.
        /// </summary>
        private readonly Action<List<string>, TrackingDetailsFragment> _addAction;
        /// <summary>
        /// Controls whether the add button and the save button row are visible.
        /// </summary>
        private readonly bool _canAddParentTrackerContact;
        /// <summary>
        /// Decides whether Add opens the contact picker or goes straight to manual entry.
        /// GetContacts updates it.
        /// </summary>
        private bool _contactPermissionGranted;
        /// <summary>
        /// True only when adding is allowed and no add action was given, meaning the fragment saves
        /// through the model itself.
        /// </summary>
        private bool _canRemoveContacts;
        private RecyclerView _rvParentTrackerContacts;
        private ProgressBar _progressBar;

        private ParentTrackerListAdapter _parentTrackerListAdapter;
        /// <summary>
        /// Created in OnCreateView and attached again by each BindTrackerContacts call.
        /// </summary>
        private ItemTouchHelper _parentTrackerItemTouchHelper;

        /// <summary>
        /// Clones of the device contacts, filled by GetContacts. They are used to name saved
        /// entries and to build the picker list.
        /// </summary>
        private readonly List<Contact> _contactsList;
        #endregion


        #region constructor
        /// <summary>
        /// Stores the saved entries and flags. The add action and the remove permission are set
        /// only when canAddParentTrackerContact is true; otherwise the action stays null and
        /// removal stays off.
        /// </summary>
        public TrackingDetailsFragment(List<TrackMyTaxiData> addedContacts, bool canAddParentTrackerContact, bool contactPermissionGranted, Action<List<string>, TrackingDetailsFragment> addAction) {
            this._addedContacts = addedContacts;
            this._canAddParentTrackerContact = canAddParentTrackerContact;
            this._contactPermissionGranted = contactPermissionGranted;
            this._contactsList = new List<Contact>();

            // Replaces the field-initialised list with a fresh one. This is legal because readonly
            // fields may be assigned in the constructor.
            if (canAddParentTrackerContact) {
                this._newContacts = new List<TrackMyTaxiData>();
                this._addAction = addAction;
                this._canRemoveContacts = this._addAction == null;
            }
        }
        #endregion

        #region override Methods

        /// <summary>
        /// Builds the toolbar, buttons and list, wires the Save logic, binds the current entries
        /// and loads device contacts if permission was granted.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            var rootView = inflater.Inflate(Resource.Layout.TrackingDetailsFragment, null);

            this._rootLayout = rootView.FindViewById<RelativeLayout>(Resource.Id.rootLayout);
            var toolbar = rootView.FindViewById<Toolbar>(Resource.Id.toolbar);

            if (toolbar != null) {
                toolbar.SetBackgroundColor(new Color(ContextCompat.GetColor(Activity, Resource.Color.toolbarColor)));
            }

            ((AppCompatActivity)this.Activity).SetSupportActionBar(toolbar);
            var actionBar = ((AppCompatActivity)this.Activity).SupportActionBar;
            actionBar.SetDisplayHomeAsUpEnabled(true);

            // Without an add action the home icon shows a drawn menu image. With one, tapping
            // navigation goes back through OnBackButtonClick.
            if (this._addAction == null) {
                var img = AppStyle.ImageOfHomeMenuIcon(new RectF(0, 0, 75, 75), Color.ParseColor(Resources.GetString(Resource.String.menuIconColor)));
                actionBar.SetHomeAsUpIndicator(new BitmapDrawable(base.Resources, img));
            } else
                toolbar.NavigationClick += (sender, args) => this.OnBackButtonClick();

            var btnAdd = rootView.FindViewById<Button>(Resource.Id.btnAdd);
            btnAdd.Click += (sender, args) => this.AddTrackerClicked();
            // The add button and the save button row appear only when contacts may be added.
            btnAdd.Visibility = (this._canAddParentTrackerContact ? ViewStates.Visible : ViewStates.Gone);
            this._rvParentTrackerContacts = rootView.FindViewById<RecyclerView>(Resource.Id.rvParentTrackerContacts);
            var llButtonView = rootView.FindViewById<RelativeLayout>(Resource.Id.rlButtonView);
            llButtonView.Visibility = this._canAddParentTrackerContact ? ViewStates.Visible : ViewStates.Gone;
            var btnSave = rootView.FindViewById<Button>(Resource.Id.btnSave);
            // Save collects every number from picked contacts, plus non-blank manual numbers, and
            // submits only those the model does not already hold.
            btnSave.Click += (sender, args) => {
                this.HideKeyboard();

                var trackingContacts = new List<String>();

                // Picked contacts are added without a blank check, so a null number here becomes a
                // null entry in the list.
                foreach (var t in _newContacts) {
                    trackingContacts.Add(t?.MatchingPhoneNumber?.Clone() as String);
                }

                // Blank manual rows are skipped, such as the empty row that
                // AddPhoneNumbersManually adds before the user types.
                foreach (var t in _manualAddedContacts) {
                    if (!string.IsNullOrWhiteSpace(t?.MatchingPhoneNumber))
                        trackingContacts.Add(t?.MatchingPhoneNumber?.Clone() as String);
                }

                // With nothing collected, Save does nothing, not even a rebind.
                if (trackingContacts.Count > 0) {
                    // In the add-action mode, Save hands off the numbers and stops; duplicate
                    // filtering and the PIN are left to the action.
                    if (this._addAction != null) {
                        _addAction?.Invoke(trackingContacts, this);
                        return;
                    }

                    // Numbers the model already holds are dropped, compared ordinally with each
                    // saved entry's MatchingPhoneNumber. For example, collected ["7123456",
                    // "7999999"] with a saved "7123456" leaves only "7999999".
                    var addedContacts = new List<TrackMyTaxiData>();

                    if (GlobalBookerModel.Instance.TrackMyTaxiContacts != null && GlobalBookerModel.Instance.TrackMyTaxiContacts.Contacts != null) {
                        foreach (var c in GlobalBookerModel.Instance.TrackMyTaxiContacts?.Contacts) {
                            addedContacts.Add(c?.Clone() as TrackMyTaxiData);
                        }
                    }

                    if (addedContacts?.Count > 0) {
                        foreach (var trackingContact in addedContacts) {
                            // FindAll followed by Remove clears every copy of a duplicated number,
                            // not just the first.
                            var foundTrackingContact = trackingContacts?.FindAll(t => String.CompareOrdinal(t, trackingContact?.MatchingPhoneNumber) == 0);

                            if (foundTrackingContact?.Count > 0) {
                                foreach (var f in foundTrackingContact) {
                                    trackingContacts.Remove(f);
                                }
                            }
                        }
                    }

                    // If new numbers remain, they are sent after the user enters a PIN, and
                    // cancelling only hides the keyboard. If all were duplicates, the else branch
                    // does a full rebind, which discards the unsaved rows.
                    if (trackingContacts?.Count > 0) {
                        new PinInfoDialog(

                                pin => {
                                    // A missing configuration counts as disabled, so the contacts
                                    // are added directly.
                                    var showParentPrivacyPolicy = GlobalBookerModel.Instance.AppConfiguration?.ParentTrackerPrivacyPolicyEnabled ?? false;

                                    if (showParentPrivacyPolicy) {
                                        this.ShowParentPrivacyPolicyAndAddContacts(trackingContacts, pin.ToString());
                                    } else {
                                        // RunOnUiThread is used because the PIN callback may not
                                        // run on the UI thread.
                                        this.Activity?.RunOnUiThread(() => this._progressBar.Visibility = ViewStates.Visible);

                                        GlobalBookerModel.Instance.AddTrackMyTaxiContacts(trackingContacts, pin.ToString(), (success, message) => {
                                            this.Activity?.RunOnUiThread(() => {
                                                this.HideKeyboard();

                                                // A full rebind runs on success and on failure,
                                                // reloading saved entries from the model and
                                                // clearing the picked and manual rows.
                                                this.BindTrackerContacts(true, true);
                                                this._progressBar.Visibility = ViewStates.Gone;
                                                if (!success && !string.IsNullOrWhiteSpace(message)) {
                                                    var alertDialog = new LORRIRIAAlertDialogFragment(null, message);
                                                    alertDialog.Show(this.ParentFragmentManager, "Add tracker failed");
                                                }
                                            });
                                        });
                                    }
                                },
                                () => this.HideKeyboard())
                            .Show(this.ParentFragmentManager, "Pin Info Dialog");
                    } else
                        this.BindTrackerContacts(true, true);
                }
            };

            // The adapter receives all three lists plus the add and remove flags. Later changes
            // are made in place on these lists, followed by a notify.
            this._parentTrackerListAdapter = new ParentTrackerListAdapter(this._addedContacts, this._newContacts, this._manualAddedContacts, this._canAddParentTrackerContact, this._canRemoveContacts);

            var layoutManager = new LinearLayoutManager(this.Activity, LinearLayoutManager.Vertical, false);
            this._rvParentTrackerContacts.SetLayoutManager(layoutManager);
            this._rvParentTrackerContacts.SetAdapter(this._parentTrackerListAdapter);
            this._rvParentTrackerContacts.SetItemAnimator(new DefaultItemAnimator());

            var dividerItemDecoration = new DividerItemDecoration(this._rvParentTrackerContacts.Context, layoutManager.Orientation);
            _rvParentTrackerContacts.AddItemDecoration(dividerItemDecoration);

            // The swipe callback gets the adapter, the root view and this fragment.
            // BindTrackerContacts attaches it to the list, so the helper must exist before the
            // first bind.
            var parentTrackerItemTouchHelperCallback = new ParentTrackerItemTouchHelperCallback(this._parentTrackerListAdapter, rootView, this);
            this._parentTrackerItemTouchHelper = new ItemTouchHelper(parentTrackerItemTouchHelperCallback);


            // A plain bind only re-notifies the adapter with the lists passed to the constructor;
            // nothing is reloaded from the model.
            this.BindTrackerContacts();

            if (this._contactPermissionGranted)
                this.GetContacts();

            // Looked up last, but it is used only in callbacks that run after Save or a removal,
            // when it is already set.
            this._progressBar = rootView.FindViewById<ProgressBar>(Resource.Id.progressBar);

            return rootView;
        }

        /// <summary>
        /// Shows the privacy policy before adding. Agree runs the same add-and-rebind flow as the
        /// direct path, and disagree does nothing.
        /// </summary>
        private void ShowParentPrivacyPolicyAndAddContacts(List<string> trackingContacts, string pin) {
            // A configured message takes priority over the built-in string resource.
            var parentTrackerPrivacyPolicyMessage = GlobalBookerModel.Instance.AppConfiguration?.ParentTrackerPrivacyPolicyMessage?.Clone() as String;

            if (string.IsNullOrWhiteSpace(parentTrackerPrivacyPolicyMessage))
                parentTrackerPrivacyPolicyMessage = this.Resources.GetString(Resource.String.parentTrackerPrivacyPolicyMessage);

            var parentTrackerPrivacy = new LORRIRIAAlertDialogWithTwoButtons(this.Resources.GetString(Resource.String.parent_tracker_privacy), parentTrackerPrivacyPolicyMessage, this.Resources.GetString(Resource.String.agree),
                                                                        this.Resources.GetString(Resource.String.disagree),
                                                                        () => {
                                                                            this.Activity?.RunOnUiThread(() => this._progressBar.Visibility = ViewStates.Visible);

                                                                            GlobalBookerModel.Instance.AddTrackMyTaxiContacts(trackingContacts, pin, (success, message) => {
                                                                                this.Activity?.RunOnUiThread(() => {
                                                                                    this.HideKeyboard();

                                                                                    this.BindTrackerContacts(true, true);
                                                                                    this._progressBar.Visibility = ViewStates.Gone;
                                                                                    if (!success && !string.IsNullOrWhiteSpace(message)) {
                                                                                        var alertDialog = new LORRIRIAAlertDialogFragment(null, message);
                                                                                        alertDialog.Show(this.ParentFragmentManager, "Add tracker failed");
                                                                                    }
                                                                                });
                                                                            });
                                                                        },
                                                                        () => { },
                                                                        true);

            parentTrackerPrivacy.Show(this.ParentFragmentManager, "ParentPolicyMessage");
        }

        /// <param name="clearRecycleView">False is only BindTrackerContacts(). True is used with updating the recycler view, like notifications.</param>
        /// <param name="clearAllItems">False is only BindTrackerContacts(). True is need when layout is rebuilt and data records can have duplicates</param>
        public void BindTrackerContacts(bool clearRecycleView = false, bool clearAllItems = false, bool clearAddedOnly = false) {             
            // Attaching an ItemTouchHelper to the view it already holds does nothing, so it is
            // detached first. This forces a fresh attach on each bind.
            this._parentTrackerItemTouchHelper.AttachToRecyclerView(null);
            this._parentTrackerItemTouchHelper.AttachToRecyclerView(this._rvParentTrackerContacts);

            // clearAllItems reloads saved entries and drops unsaved ones, clearAddedOnly reloads
            // saved entries and keeps unsaved ones, and neither flag leaves the lists as they are.
            if (clearAllItems) {
                this._addedContacts?.Clear();

                // The model's entries are cloned one by one. A missing model list or missing
                // contacts leave the saved list empty.
                var addedContacts = new List<TrackMyTaxiData>();

                if (GlobalBookerModel.Instance.TrackMyTaxiContacts != null && GlobalBookerModel.Instance.TrackMyTaxiContacts.Contacts != null) {
                    foreach (var c in GlobalBookerModel.Instance.TrackMyTaxiContacts?.Contacts) {
                        addedContacts.Add(c?.Clone() as TrackMyTaxiData);
                    }
                }

                if (addedContacts?.Count > 0)
                    this._addedContacts?.AddRange(addedContacts);

                // After a full reload the picked and manual rows are discarded, so saved numbers
                // are not also shown as pending.
                this._newContacts?.Clear();
                this._manualAddedContacts?.Clear();

                if (this._addedContacts?.Count > 0) {
                    foreach (var addedContact in this._addedContacts) {
                        if (!string.IsNullOrWhiteSpace(addedContact?.Mobile)) {
                            // The number is normalised to find a device-contact name. For example,
                            // "07 123 456" has its spaces removed to give "07123456", then one
                            // leading zero is cut to give "7123456".
                            var matchingNumber = addedContact?.Mobile?.Replace(" ", "");

                            if (matchingNumber.StartsWith("0"))
                                matchingNumber = matchingNumber.Substring(1);

                            // Match by substring, so a device number such as "+447123456" also
                            // matches "7123456". Null contacts and null numbers never match.
                            bool IsMatchingContact (Contact contact) {
                                if (contact == null)
                                    return false;

                                return contact.MatchingPhoneNumber?.Contains(matchingNumber) == true;
                            }

                            // The first matching device contact supplies the display name. Entries
                            // with no match keep their existing UserName.
                            var matchingContactNumber = this._contactsList?.FirstOrDefault(IsMatchingContact);

                            if (matchingContactNumber != null)
                                addedContact.UserName = matchingContactNumber.Name?.Clone() as String;
                        }
                    }
                }
            } else if (clearAddedOnly) {
                // Same reload and naming as the full path, but the picked and manual rows survive,
                // for example after removing one saved entry.
                this._addedContacts?.Clear();

                var addedContacts = new List<TrackMyTaxiData>();

                if (GlobalBookerModel.Instance.TrackMyTaxiContacts != null && GlobalBookerModel.Instance.TrackMyTaxiContacts.Contacts != null) {
                    foreach (var c in GlobalBookerModel.Instance.TrackMyTaxiContacts?.Contacts) {
                        addedContacts.Add(c?.Clone() as TrackMyTaxiData);
                    }
                }

                if (addedContacts?.Count > 0)
                    this._addedContacts?.AddRange(addedContacts);

                if (this._addedContacts?.Count > 0) {
                    foreach (var addedContact in this._addedContacts) {
                        if (!string.IsNullOrWhiteSpace(addedContact?.Mobile)) {
                            var matchingNumber = addedContact?.Mobile?.Replace(" ", "");

                            if (matchingNumber.StartsWith("0"))
                                matchingNumber = matchingNumber.Substring(1);

                            bool IsMatchingAddedContact (Contact contact) {
                                if (contact == null)
                                    return false;

                                return contact.MatchingPhoneNumber?.Contains(matchingNumber) == true;
                            }

                            var matchingContactNumber = this._contactsList?.FirstOrDefault(IsMatchingAddedContact);

                            if (matchingContactNumber != null)
                                addedContact.UserName = matchingContactNumber.Name?.Clone() as String;
                        }
                    }
                }
            }

            // Indexes are updated before notifying, so the adapter can rebuild its rows from the
            // current lists.
            this._parentTrackerListAdapter.UpdateAllIndex();

            if (clearRecycleView) {
                // When requested, existing row views are removed from the layout before the
                // data-set-changed notification.
                this.Activity?.RunOnUiThread(() => this._rvParentTrackerContacts.RemoveAllViewsInLayout());
            }

            // The adapter is notified in every mode, including a plain bind with no reload.
            this._parentTrackerListAdapter.NotifyDataSetChanged();
        }

        #region IBackButton
        /// <summary>
        /// Without an add action the fragment is the main screen, so back clears the whole back
        /// stack. Otherwise back removes only this fragment, with the same flags used when
        /// ContactsFragment closes.
        /// </summary>
        public void OnBackButtonClick() {
            if (this._addAction == null)
                FragmentsManager.Instance.ClearBackStack((AppCompatActivity)this.Activity);
            else
                FragmentsManager.Instance.RemoveFragment((AppCompatActivity)this.Activity, this, true, true);
        }
        #endregion
        #endregion

        #region Events
        /// <summary>
        /// Without contact permission, Add opens a manual row directly. With permission, it offers
        /// a choice between picking from device contacts and manual entry.
        /// </summary>
        private void AddTrackerClicked() {
            if (!this._contactPermissionGranted) {
                AddPhoneNumbersManually();
                return;
            }

            // This dialog will take the contacts. List is populated in GetContacts()
            var addDialog = new SplitPaymentAddDialogFragment(() => {
                                                                  // With no cached device contacts the pick option
                                                                  // does nothing.
                                                                  if (this._contactsList?.Count > 0) {
                                                                      var availableContacts = new List<Contact>();

                                                                      // Device contacts whose MatchingPhoneNumberEx equals
                                                                      // a saved entry's, by ordinal comparison, are left
                                                                      // out so saved numbers cannot be picked again.
                                                                      foreach (var contact in this._contactsList) {
                                                                          var selectedContact = this._addedContacts.FirstOrDefault(sp => string.CompareOrdinal(sp.MatchingPhoneNumberEx, contact?.MatchingPhoneNumberEx) == 0);

                                                                          if (selectedContact == null)
                                                                              availableContacts.Add(contact?.Clone() as Contact);
                                                                      }

                                                                      // Contacts already picked or typed in manually start
                                                                      // out selected, so reopening the picker shows the
                                                                      // current choice.
                                                                      foreach (var availableContact in availableContacts) {
                                                                          var isNewContact = this._newContacts.FirstOrDefault(ni => String.CompareOrdinal(ni.MatchingPhoneNumberEx, availableContact?.MatchingPhoneNumberEx) == 0) != null;

                                                                          if (!isNewContact) {
                                                                              if (this._manualAddedContacts.FirstOrDefault(mi => String.CompareOrdinal(mi.MatchingPhoneNumberEx, availableContact?.MatchingPhoneNumberEx) == 0) != null)

                                                                                  isNewContact = true;
                                                                          }

                                                                          if (isNewContact)
                                                                              availableContact.IsSelected = true;
                                                                      }


                                                                       // On confirmation the picker's selection becomes the
                                                                       // new picked set, the picker is closed, and the list
                                                                       // is rebound without reloading from the model.
                                                                       FragmentsManager.Instance.AddFragment((AppCompatActivity)this.Activity, Resource.Id.frameContainer, new ContactsFragment(availableContacts, (selectedContacts, fragment) => {
                                                                           // Cleared first, so deselecting a contact in the
                                                                           // picker removes it from the pending numbers.
                                                                           this._newContacts?.Clear();

                                                                           foreach (var selectedContact in selectedContacts) {
                                                                               // A manually entered number that was then chosen from the device contacts is replaced by the device contact.
                                                                               var removingManualItem = this._manualAddedContacts.FirstOrDefault(mi => String.CompareOrdinal(mi.MatchingPhoneNumberEx, selectedContact?.MatchingPhoneNumberEx) == 0);

                                                                               if (removingManualItem != null)
                                                                                   this._manualAddedContacts.Remove(removingManualItem);

                                                                               // Only the phone number and name are copied into the
                                                                               // new entry. Save later reads its
                                                                               // MatchingPhoneNumber.
                                                                               this._newContacts?.Add(new TrackMyTaxiData {
                                                                                                                              Mobile = selectedContact?.PhoneNumber?.Clone() as String,
                                                                                                                              UserName = selectedContact?.Name?.Clone() as String
                                                                                                                          });
                                                                           }


                                                                           // Does close ContactsFragment layout
                                                                           FragmentsManager.Instance.RemoveFragment((AppCompatActivity)this.Activity, fragment, true, true);

                                                                           // The rebind clears the row views but keeps all
                                                                           // three lists.
                                                                           this.Activity?.RunOnUiThread(() => this.BindTrackerContacts(true));
                                                                       }),
                                                                       false, null, false);
                                                                  }
                                                              },

                                                              AddPhoneNumbersManually);

            addDialog.Show(this.ParentFragmentManager, "Add Tracker Contact Dialog");
        }

        private void AddPhoneNumbersManually() {
            // A new blank row is added only if no manual row has a blank Mobile, so at most one
            // empty row is added at a time.
            var lastManualItem = this._manualAddedContacts?.LastOrDefault(msp => string.IsNullOrWhiteSpace(msp.Mobile));

            if (lastManualItem == null)
                this._manualAddedContacts?.Add(new TrackMyTaxiData());

            this.BindTrackerContacts(true);
        }


        /// <summary>
        /// Caches device contacts and names the saved entries. The argument is stored as the
        /// permission flag that AddTrackerClicked checks; it defaults to true and is also called
        /// from OnCreateView when permission was granted at construction.
        /// </summary>
        public void GetContacts(bool permissionGranted = true) {
            this._contactPermissionGranted = permissionGranted;
            this._contactsList.Clear();

            // The shared ContactsManager instance is used when it already holds contacts.
            // Otherwise a new ContactsManager is created and its list is copied.
            if (ContactsManager.Instance.ContactsList.Count == 0) {
                var contactsManager = new ContactsManager();

                foreach (var c in contactsManager.ContactsList) {
                    this._contactsList.Add(c?.Clone() as Contact);
                }
            } else {
                foreach (var c in ContactsManager.Instance.ContactsList) {
                    this._contactsList.Add(c?.Clone() as Contact);
                }
            }

            // With no saved entries there is nothing to name, and the method returns before
            // rebinding.
            if (!(this._addedContacts?.Count > 0))
                return;

            foreach (var addedContact in this._addedContacts) {
                if (!string.IsNullOrWhiteSpace(addedContact?.Mobile)) {
                    var matchingNumber = addedContact?.Mobile?.Replace(" ", "");
                    // A temporary Contact wraps the space-stripped number so its
                    // MatchingPhoneNumberEx can be compared with the device contacts' values. This
                    // is an exact ordinal match, unlike the substring match in
                    // BindTrackerContacts.
                    var matchingContactNumber = new Contact {PhoneNumber = matchingNumber};

                    var foundContact = this._contactsList?.FirstOrDefault(contact => string.CompareOrdinal(contact?.MatchingPhoneNumberEx, matchingContactNumber?.MatchingPhoneNumberEx) == 0);

                    if (foundContact != null)
                        addedContact.UserName = foundContact.Name?.Clone() as String;
                }
            }

            // A plain bind, so the names just set are shown without reloading from the model.
            this.BindTrackerContacts();
        }

        /// <summary>
        /// Removes one saved entry after PIN entry. onDone receives false when the user cancels or
        /// the removal fails; the success branch does not invoke it.
        /// </summary>
        public void RemoveTrackingContact(TrackMyTaxiData trackMyTaxi, Action<bool> onDone) {
            new PinInfoDialog(pin => {
                                  this.Activity?.RunOnUiThread(() => { this._progressBar.Visibility = ViewStates.Visible; });
                                  // The entry's Mobile, ID and the entered PIN are sent. The
                                  // result callback switches back to the UI thread before touching
                                  // views.
                                  GlobalBookerModel.Instance.RemoveTrackMyTaxiContacts(trackMyTaxi?.Mobile, trackMyTaxi.ID, pin.ToString(), (success, errorMessage) => {
                                                                                                                                                                      this.Activity?.RunOnUiThread(() => {
                                                                                                                                                                                                       this._progressBar.Visibility = ViewStates.Gone;

                                                                                                                                                                                                       // On success the saved list is reloaded from the
                                                                                                                                                                                                       // model while unsaved picked and manual rows are
                                                                                                                                                                                                       // kept.
                                                                                                                                                                                                       if (success)
                                                                                                                                                                                                           this.BindTrackerContacts(true, clearAddedOnly: true);
                                                                                                                                                                                                       else {
                                                                                                                                                                                                           // On failure the list is only re-notified, so the
                                                                                                                                                                                                           // entry stays shown.
                                                                                                                                                                                                           this.BindTrackerContacts();
                                                                                                                                                                                                           onDone?.Invoke(false);

                                                                                                                                                                                                           if (!string.IsNullOrWhiteSpace(errorMessage)) {
                                                                                                                                                                                                               // A wrong PIN offers to send the PIN to the contact's mobile.
                                                                                                                                                                                                               if (pin != trackMyTaxi?.PIN) {
                                                                                                                                                                                                                   var headline = this.Resources.GetString(Resource.String.invalid_pin);
                                                                                                                                                                                                                   var bodyMessage = this.Resources.GetString(Resource.String.send_pin_to_mobile);
                                                                                                                                                                                                                   var okButtonText = this.Resources.GetString(Resource.String.ok);
                                                                                                                                                                                                                   var cancelButtonText = this.Resources.GetString(Resource.String.cancel);

                                                                                                                                                                                                                   // OK sends the PIN for this entry through SendPin,
                                                                                                                                                                                                                   // and Cancel does nothing.
                                                                                                                                                                                                                   var alertDialog = new LORRIRIAAlertDialogWithTwoButtons(headline, bodyMessage, okButtonText, cancelButtonText, () => this.SendPin(trackMyTaxi), () => { }, false);
                                                                                                                                                                                                                   alertDialog.Show(this.ParentFragmentManager, "Send Pin Message Dialog");
                                                                                                                                                                                                               } else {
                                                                                                                                                                                                                   // When the PIN matched, the server's error message
                                                                                                                                                                                                                   // is shown as it is.
                                                                                                                                                                                                                   var alertDialog = new LORRIRIAAlertDialogFragment(null, errorMessage);
                                                                                                                                                                                                                   alertDialog.Show(this.ParentFragmentManager, "Remove tracker failed");
                                                                                                                                                                                                               }
                                                                                                                                                                                                           }
                                                                                                                                                                                                       }
                                                                                                                                                                                                   });
                                                                  });
                              },
                              () => {
                                  // Cancelling the PIN dialog re-notifies the list, leaving the
                                  // entry in place, and reports false.
                                  this.BindTrackerContacts();
                                  onDone?.Invoke(false);
                              })
                .Show(this.ParentFragmentManager, "Pin Info Dialog");
        }
        #endregion

        #region Methods
        /// <summary>
        /// Clears focus from the active view and hides the soft keyboard using the window token of
        /// the fragment's root view, so it needs the fragment's view to exist.
        /// </summary>
        private void HideKeyboard() {
            var inputMethodManager = (InputMethodManager)this.Activity?.GetSystemService(Context.InputMethodService);
            this.Activity?.CurrentFocus?.ClearFocus();
            inputMethodManager.HideSoftInputFromWindow(this.View.RootView.WindowToken, HideSoftInputFlags.None);
        }
        #endregion

        /// <summary>
        /// Asks the model to send the PIN for this entry's ID. Any non-blank reply message is shown
        /// in a dialog after the progress bar is hidden.
        /// </summary>
        private void SendPin(TrackMyTaxiData trackMyTaxi) {
            this.Activity?.RunOnUiThread(() => { this._progressBar.Visibility = ViewStates.Visible; });

            GlobalBookerModel.Instance.SendPinForTrackMyTaxiNumber(trackMyTaxi.ID, sendPinMessage => {
                                                                                       this.Activity?.RunOnUiThread(() => {
                                                                                                                        this._progressBar.Visibility = ViewStates.Gone;

                                                                                                                        if (!string.IsNullOrWhiteSpace(sendPinMessage)) {
                                                                                                                            var alertDialog = new LORRIRIAAlertDialogFragment(null, sendPinMessage);
                                                                                                                            alertDialog.Show(this.ParentFragmentManager, "Send pin message");
                                                                                                                        }
                                                                                                                    });
                                                                                   });
        }
    }
}

/*
 * Lets the user refine a pickup or destination address by adding a house number, a building name
 * and, for pickups only, a free-form remark. Edits are made on the object returned by cloning the
 * passed location, which is handed to the caller through the callback when Save is pressed. Focus
 * changes on the input fields set two flags that UpdateAddressDetails reads to highlight the
 * matching part of the displayed address. On Save, UpdateAddress writes the trimmed fields into
 * the address and splices the number into its full text before the remark and callback are
 * handled.
 */
namespace NordeRo.GlobalBooker.Fragments {
    using System;
    using System.Text;
    using Android.OS;
    using Android.Text;
    using Android.Text.Style;
    using Android.Views;
    using Android.Views.InputMethods;
    using Android.Widget;
    using AndroidX.Core.Content;
    using Android.Gms.Maps.Model;
    using Android.Graphics;
    using Android.Gms.Location.Places;
    using Microsoft.AppCenter.Analytics;
    using Android.Locations;
    using Java.Util;
    using Android.Util;
    using Android.Net;
    using Android.Content;
    using AndroidX.Core.App;
    using AndroidX.AppCompat.Widget;
    using Android.Content.PM;
    using System.Linq;
    using AndroidX.AppCompat.App;
    using Android.Media;
    using Realms;
    using NordeRo.GlobalBooker.Managers;
    using NordeRo.GlobalBooker.Models;
    using NordeRo.GlobalBooker.Objects;
    using NordeRo.GlobalBooker.Helpers;

    public class AddressDetailsFragment : AndroidX.Fragment.App.Fragment, Interfaces.IBackButton {
        private readonly BookingLocation _location;
        private readonly LocationType _locationType;
        /// <summary>
        /// Copy of the remark shown when the view opened. Save compares the remarks text against
        /// its Name to decide whether to replace the remark. It stays null when the remarks box is
        /// hidden or the location had no named remark.
        /// </summary>
        private NameIdentifierPair _locationRemark = null;
        private readonly Action<BookingLocation, AddressDetailsFragment> _callbackAction = null;

        private EditText _txtNumber;
        private EditText _txtBuildingName;
        private TextView _lblAddress;

        /// <summary>
        /// At most one of these two flags is true at a time. When both are false,
        /// UpdateAddressDetails shows the address with no highlight.
        /// </summary>
        private bool _numberFocused = false;
        private bool _placeFocused = false;

        public AddressDetailsFragment(BookingLocation location, LocationType locationType, Action<BookingLocation, AddressDetailsFragment> callbackAction) : base() {
            // All later reads and writes go to this clone rather than to the location argument.
            _location = location?.Clone() as BookingLocation;
            _locationType = locationType;
            _callbackAction = callbackAction;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            InputMethodManager inputManager = (InputMethodManager)Activity.GetSystemService(Android.Content.Context.InputMethodService);

            View view = inflater.Inflate(Resource.Layout.AddressDetailsFragment, null);

            AndroidX.AppCompat.Widget.Toolbar toolbar = view.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            toolbar?.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.toolbarColor)));

            ((AppCompatActivity)Activity).SetSupportActionBar(toolbar);
            ActionBar actionBar = ((AppCompatActivity)Activity).SupportActionBar;
            
            actionBar.SetDisplayHomeAsUpEnabled(true);
            // The toolbar's up arrow takes the same path as the hardware back button, so it hides
            // the keyboard and removes the fragment without calling the callback.
            toolbar.NavigationClick += (sender, args) => {
                OnBackButtonClick();
            };
            
            TextView lblTitle = view.FindViewById<TextView>(Resource.Id.lblTitle);
            lblTitle.Text = Resources.GetString(_locationType == LocationType.Pickup ? Resource.String.pickup_address : Resource.String.destination_address);

            Button btnSave = view.FindViewById<Button>(Resource.Id.btnSave);

            _txtNumber = view.FindViewById<EditText>(Resource.Id.txtNumber);
            // Gaining focus marks the number as the active field and redraws the address so the
            // current number is highlighted.
            _txtNumber.FocusChange += (sender, args) => {
                if (args.HasFocus) {
                    _numberFocused = true;
                    _placeFocused = false;
                    UpdateAddressDetails();
                }
            };

            _txtBuildingName = view.FindViewById<EditText>(Resource.Id.txtBuildingName);
            _txtBuildingName.FocusChange += (sender, args) => {
                if (args.HasFocus) {
                    _numberFocused = false;
                    _placeFocused = true;
                    UpdateAddressDetails();
                }
            };

            _lblAddress = view.FindViewById<TextView>(Resource.Id.lblAddress);
            
            // Only non-blank stored values are copied in, so an empty field shows its hint instead
            // of whitespace.
            if (!string.IsNullOrWhiteSpace(_location?.Address?.Number)) {
                _txtNumber.Text = _location.Address.Number;
            }

            if (!string.IsNullOrWhiteSpace(_location?.Address?.Place)) {
                _txtBuildingName.Text = _location.Address.Place;
            }

            View remarksSeparator = view.FindViewById<View>(Resource.Id.remarksSeparator);

            // The remarks box is shown only for pickups, and is then hidden if the matching
            // defaults disallow free-form remarks. The defaults are the home set when the address
            // is the home location and the roaming set otherwise. The comparison with false means
            // that null defaults leave the box visible.
            bool showRemarksEditbox = _locationType == LocationType.Pickup;

            if (showRemarksEditbox == true) {
                bool atHome = GlobalBookerModel.Instance.IsHomeLocation(_location?.Address?.GEOLocation);
                CustomerBookingDefaults bookingDefaults = atHome == true ? GlobalBookerModel.Instance.HomeBookingDefaults : GlobalBookerModel.Instance.RoamingBookingDefaults;

                if (bookingDefaults?.AllowFreeFormRemarks == false) {
                    showRemarksEditbox = false;
                }
            }

            EditText txtRemarks = view.FindViewById<EditText>(Resource.Id.txtRemarks);
            // Click is handled as well as FocusChange because tapping a remarks field that already
            // has focus raises no focus change. Either way the highlight is cleared.
            txtRemarks.Click += (sender, args) => {
                _numberFocused = false;
                _placeFocused = false;
                UpdateAddressDetails();
            };
            txtRemarks.FocusChange += (sender, args) => {
                if (args.HasFocus) {
                    _numberFocused = false;
                    _placeFocused = false;
                    UpdateAddressDetails();
                }
            };

            if (showRemarksEditbox == false) {
                remarksSeparator.Visibility = ViewStates.Gone;
                txtRemarks.Visibility = ViewStates.Gone;
            }
            else {
                if (!string.IsNullOrWhiteSpace(_location?.Remark?.Name)) {
                    // The opening remark is kept so that Save can tell whether the user actually
                    // changed the text.
                    _locationRemark = _location?.Remark?.Clone() as NameIdentifierPair;
                    txtRemarks.Text = _location?.Remark?.Name;
                }
            }

            // HideKeyboard runs first and clears focus, then the fields are written back. A remark
            // is replaced only when the text is non-blank and differs ordinally from the opening
            // one. For example, an unchanged "Gate B" keeps its original pair and identifier,
            // while "Gate C" becomes a new pair. Blank text leaves any existing remark untouched.
            btnSave.Click += (sender, args) => {
                HideKeyboard();
                UpdateAddress();

                if (!string.IsNullOrWhiteSpace(txtRemarks.Text)) {
                    if (string.CompareOrdinal(txtRemarks.Text, _locationRemark?.Name) != 0) {
                        _location.Remark = new NameIdentifierPair() {Name = txtRemarks.Text, Identifier = ""};
                    }
                }

                _callbackAction?.Invoke(_location, this);
            };

            // Initial focus goes to the number if it has text, otherwise to the building name. In
            // both cases the focus-change handler draws the highlighted address. When both fields
            // are empty, nothing takes focus, so the address is drawn directly.
            if (!string.IsNullOrWhiteSpace(_txtNumber.Text)) {
                _txtNumber.RequestFocus();
                inputManager?.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.None);
            }
            else if(!string.IsNullOrWhiteSpace(_txtBuildingName.Text)) {
                _txtBuildingName.RequestFocus();
                inputManager?.ToggleSoftInput(ShowFlags.Forced, HideSoftInputFlags.None);
            }
            else {
                UpdateAddressDetails();
            }

            return view;
        }

        /// <summary>
        /// Rebuilds the address label from the stored address lines, not from what is being typed.
        /// It highlights the stored number or place according to which field has focus.
        /// </summary>
        public void UpdateAddressDetails() {
            StringBuilder stringBuilder = new StringBuilder();
            SpannableStringBuilder spannableStringBuilder = null;

            // Setup the full Text Address
            if (string.IsNullOrWhiteSpace(_location?.Address?.AddressLine1) || string.IsNullOrWhiteSpace(_location?.Address?.AddressLine2)) {
                // When either line is blank, the two lines are joined with no separator and no
                // size span is applied.
                stringBuilder.Append(_location?.Address?.AddressLine1 + _location?.Address?.AddressLine2);

                spannableStringBuilder = new SpannableStringBuilder(stringBuilder.ToString());
            }
            else {
                stringBuilder.Append(_location?.Address?.AddressLine1 + "\n" + _location?.Address?.AddressLine2);

                spannableStringBuilder = new SpannableStringBuilder(stringBuilder.ToString());
                // With both lines present, the first line is enlarged by 1.2x. For example, "12
                // High St" and "London" give "12 High St\nLondon", with the span covering 0 to 10.
                spannableStringBuilder.SetSpan(new Android.Text.Style.RelativeSizeSpan(1.2f), 0, _location.Address.AddressLine1.Length, SpanTypes.ExclusiveExclusive);
            }

            if (_placeFocused) {
                if (!string.IsNullOrWhiteSpace(_location?.Address?.Place)) {
                    // Only the first ordinal occurrence of the place is highlighted. If the place
                    // text does not appear in the address lines, nothing is highlighted.
                    int index1 = stringBuilder.ToString().IndexOf(_location?.Address?.Place, StringComparison.Ordinal);
                    int? place1Length = _location?.Address?.Place?.Length;

                    Color backColor = Color.ParseColor(Resources.GetString(Resource.String.addressDetailsSelectedBackgroundTextColor));
                    Color foreColor = Color.ParseColor(Resources.GetString(Resource.String.addressDetailsSelectedForeTextColor));

                    if (index1 >= 0) {
                        spannableStringBuilder.SetSpan(new ForegroundColorSpan(foreColor), index1, index1 + place1Length ?? 0, SpanTypes.ExclusiveExclusive);
                        spannableStringBuilder.SetSpan(new BackgroundColorSpan(backColor), index1, index1 + place1Length ?? 0, SpanTypes.ExclusiveExclusive);
                    }
                }
            }
            else if (_numberFocused) {
                if (!string.IsNullOrWhiteSpace(_location?.Address?.Number)) {
                    // With number "12" in "12 High St\nLondon", the index is 0 and both colour
                    // spans cover 0 to 2.
                    int index2 = stringBuilder.ToString().IndexOf(_location?.Address?.Number, StringComparison.Ordinal);
                    int? number1Length = _location?.Address?.Number?.Length;

                    Color backColor = Color.ParseColor(Resources.GetString(Resource.String.addressDetailsSelectedBackgroundTextColor));
                    Color foreColor = Color.ParseColor(Resources.GetString(Resource.String.addressDetailsSelectedForeTextColor));

                    if (index2 >= 0) {
                        spannableStringBuilder.SetSpan(new ForegroundColorSpan(foreColor), index2, index2 + number1Length ?? 0, SpanTypes.ExclusiveExclusive);
                        spannableStringBuilder.SetSpan(new BackgroundColorSpan(backColor), index2, index2 + number1Length ?? 0, SpanTypes.ExclusiveExclusive);
                    }
                }
            }

            // The Spannable buffer type keeps the size and colour spans on the label.
            _lblAddress.SetText(spannableStringBuilder, TextView.BufferType.Spannable);
        }

        /// <summary>
        /// Writes the trimmed field values into the address. Place is overwritten even when empty.
        /// The full text address is adjusted using the old number, which is why Number is assigned
        /// last.
        /// </summary>
        private void UpdateAddress() {
            string place = _txtBuildingName.Text.Trim();
            string number = _txtNumber.Text.Trim();

            _location.Address.Place = place;

            if (number.Length > 0) {
                if (!string.IsNullOrWhiteSpace(_location?.Address?.Number)) {
                    if (_location?.Address?.FullTextAddress?.Contains(_location?.Address?.Number) == true) {
                        // Replace swaps every occurrence of the old number. For example, "12 High
                        // St" with old "12" and new "14" becomes "14 High St". If the old number
                        // is not in the full text, the full text stays as it is but Number is
                        // still updated.
                        string fullTextAddress = _location.Address.FullTextAddress.Replace(_location?.Address?.Number, number);
                        _location.Address.FullTextAddress = fullTextAddress;
                    }
                }
                else {
                    // With no previous number, the new one is prefixed with a space. For example,
                    // "High St" becomes "14 High St".
                    _location.Address.FullTextAddress = number + " " + _location.Address.FullTextAddress;
                }
            }
            else {
                if (!string.IsNullOrWhiteSpace(_location?.Address?.Number)) {
                    if (_location?.Address?.FullTextAddress?.Contains(_location?.Address?.Number) == true) {
                        // Clearing the number field removes the old number text from the full
                        // address.
                        string fullTextAddress = _location.Address.FullTextAddress.Replace(_location?.Address?.Number, "");
                        _location.Address.FullTextAddress = fullTextAddress;
                    }
                }
            }

            _location.Address.Number = number;
        }

        private void HideKeyboard() {
            var inputManager = (InputMethodManager)Activity.GetSystemService(Android.Content.Context.InputMethodService);
            
            //hide the soft keypad
            View currentFocusView = Activity?.CurrentFocus;
            // Focus is cleared before hiding the keyboard so that no field keeps the caret or asks
            // for the keyboard again.
            currentFocusView?.ClearFocus();
            // The window token comes from this fragment's root view, so this only works while the
            // view is attached.
            inputManager.HideSoftInputFromWindow(View.RootView.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
        }

        #region IBackButton
        public void OnBackButtonClick() {
            HideKeyboard();

            // Removes the fragment without invoking the callback, so edits made here are not
            // passed back to the caller.
            FragmentsManager.Instance.RemoveFragment((AppCompatActivity)Activity, this, true, true);
        }
        #endregion
    }
}

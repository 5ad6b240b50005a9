/*
 * Lets the user pick one car type from those offered across several fleets, and returns the chosen
 * car type together with a fleet that offers it. The constructor flattens every fleet's car types
 * into one list sorted by trimmed, upper-cased name, and the NumberPicker's positions index
 * straight into that list. The wheel's ValueChanged handler, BindCarTypes and the Select button
 * share _bookingCarType and _bookingFleet. These start from the Clone() results of the caller's
 * values and are replaced as the wheel moves. Select calls the callback and Cancel does not;
 * outside touches and back-press are ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using NordeRo.GlobalBooker.Models;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;

namespace NordeRo.GlobalBooker.Fragments.DialogFragments
{
    public class CarTypeSelectionDialogFragment : DialogFragment
    {
        private readonly Action<FleetDetails, CarType> _callbackAction;
        private TextView _txtCarTypeDescription;
        private Button _btnMoreInfo;
        private NumberPicker _npCarTypes;
        private Button _selectButton;
        private Button _cancelButton;
        private FleetDetails _bookingFleet;
        private CarType _bookingCarType;
        private readonly IList<FleetDetails> _fleets;
        /// <summary>
        /// Flat, sorted list of every fleet's car types; picker position N refers to _carTypes[N].
        /// </summary>
        private readonly List<CarType> _carTypes;

        public CarTypeSelectionDialogFragment(IList<FleetDetails> fleets, FleetDetails bookingFleet, CarType bookingCarType, Action<FleetDetails, CarType> callbackAction)
        {
            _fleets = fleets;
            _bookingFleet = bookingFleet?.Clone() as FleetDetails;
            _bookingCarType = bookingCarType?.Clone() as CarType;
            _callbackAction = callbackAction;
            _carTypes = new List<CarType>();
            foreach (var fleet in fleets)
            {
                _carTypes.AddRange(fleet.CarTypes);
            }

            // Sorting is ordinal on trimmed, upper-cased names, so " sedan" and "SEDAN" compare
            // equal and letter case does not affect the order.
            _carTypes.Sort((a, b) => { return String.CompareOrdinal(a.Name?.Trim().ToUpper(), b.Name?.Trim().ToUpper()); });
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.CarTypeTypePicker, container, false);
            var txtTitle = view.FindViewById<TextView>(Resource.Id.lblTitle);
            txtTitle.Text = Application.Context.Resources.GetString(Resource.String.select_car_type);

            _txtCarTypeDescription = view.FindViewById<TextView>(Resource.Id.txtCarTypeDescription);
            _txtCarTypeDescription.SetMovementMethod(new ScrollingMovementMethod());
            _txtCarTypeDescription.ScrollBarFadeDuration = 0; // disable fade animation to keep content scrolled at 0 for the next text fitting the TextView

            _btnMoreInfo = view.FindViewById<Button>(Resource.Id.btnMoreInfo);
            _btnMoreInfo.Click += (sender, args) =>
            {
                // Opens an alert titled with the current car type's name that repeats the full
                // description text, with a callback that does nothing.
                var fragment = new LORRIRIAAlertDialogFragment(_bookingCarType.Name, _txtCarTypeDescription.Text, () => { });
                fragment.Show(ParentFragmentManager, "CarTypeDescription");
            };
            // Hidden at first; it reappears only after a wheel change whose description takes more
            // than three lines.
            _btnMoreInfo.Visibility = ViewStates.Gone;

            _npCarTypes = view.FindViewById<NumberPicker>(Resource.Id.npCarTypes);
            _npCarTypes.ValueChanged += (sender, args) =>
            {
                // NewVal is a position in the sorted list, so it maps straight to a car type. The
                // fleet then becomes the first entry of _fleets with a car type of the same
                // Identifier; when none matches, the previous fleet is kept.
                _bookingCarType = _carTypes[args.NewVal];
                foreach (var fleet in _fleets)
                {
                    var carType = fleet.CarTypes?.FirstOrDefault(ct => String.CompareOrdinal(ct.Identifier, _bookingCarType.Identifier) == 0);
                    if (carType != null)
                    {
                        _bookingFleet = fleet;
                        break;
                    }
                }
                UpdateCarTypeDescription(_bookingCarType);
                // When the description needs more than three lines, More info is shown so the full
                // text can be read in a separate dialog.
                if (_txtCarTypeDescription.LineCount > 3) _btnMoreInfo.Visibility = ViewStates.Visible;
                else _btnMoreInfo.Visibility = ViewStates.Gone;
            };

            _selectButton = view.FindViewById<Button>(Resource.Id.btnSelect);
            _selectButton.Click += (sender, args) =>
            {
                // Returns the fleet and car type last set by the wheel or by BindCarTypes. Without
                // any wheel movement, these are the starting values or the first-entry fallback.
                _callbackAction.Invoke(_bookingFleet, _bookingCarType);
                Dismiss();
            };

            _cancelButton = view.FindViewById<Button>(Resource.Id.btnCancel);
            _cancelButton.Click += (sender, args) => { Dismiss(); };

            // The starting car type's description is shown before binding, and BindCarTypes
            // replaces it when the starting type is not in the list.
            UpdateCarTypeDescription(_bookingCarType);
            BindCarTypes();

            return view;
        }

        private void UpdateCarTypeDescription(CarType selectedCarType)
        {
            if (selectedCarType != null)
                _txtCarTypeDescription.Text = selectedCarType.NMsg;
        }

        private void BindCarTypes()
        {
            BindNumberPicker(_npCarTypes, _carTypes.Select(ct => ct.Name).ToArray());
            // A match needs the same Identifier and a Name equal ignoring case. For example, with
            // sorted names Comfort, Estate, Van and a starting Estate, the wheel opens at 1. With
            // an unlisted starting type, it opens at 0, and the selection switches to Comfort and
            // the first fleet offering its Identifier, or keeps the old fleet if none does.
            var carTypeIndex = _carTypes.FindIndex(c => c.Identifier == _bookingCarType?.Identifier && c.Name.Equals(_bookingCarType?.Name, StringComparison.OrdinalIgnoreCase));
            _npCarTypes.Value = carTypeIndex >= 0 ? carTypeIndex : 0;
            if (carTypeIndex < 0 && _carTypes.Count > 0)
            {
                _bookingCarType = _carTypes[0];
                _bookingFleet = _fleets.FirstOrDefault(f => f.CarTypes?.Any(ct => String.CompareOrdinal(ct.Identifier, _bookingCarType.Identifier) == 0) == true) ?? _bookingFleet;
                UpdateCarTypeDescription(_bookingCarType);
            }
        }

        private void BindNumberPicker(NumberPicker np, string[] items)
        {
            // With no items, the picker is left unconfigured.
            if (!items.Any()) return;
            np.SetDisplayedValues(items);
            np.MinValue = 0;
            np.MaxValue = items.Length - 1;
            // Wrapping is off, so the wheel stops at its first and last entries.
            np.WrapSelectorWheel = false;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            dialog.SetCancelable(false);
            Cancelable = false;
            dialog.SetCanceledOnTouchOutside(false);
            return dialog;
        }
    }
}
